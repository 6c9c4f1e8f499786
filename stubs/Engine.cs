// The host's part of the Unity stand-in, which Unity's player loop does in a real build: runs frames
// (Starts, Updates, due coroutines, Invokes and Destroys, LateUpdates) and clears the scene. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float due;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(float due, MonoBehaviour owner, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static readonly List<(float due, Object obj)> destroys = new List<(float, Object)>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frameCount;

		/// <summary>One frame of the given real seconds; Time.timeScale scales what the scripts see.</summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Each(m => { if (!m.started) { m.started = true; m.Call("Start"); } });
			Each(m => m.Call("Update"));
			foreach (Routine r in routines.ToArray())
			{
				routines.Remove(r);
				if (r.owner.gameObject.activeInHierarchy && !r.owner.destroyed)
				{
					if (r.frame < frameCount && r.due <= Time.time) Step(r); else routines.Add(r);
				}
			}
			foreach (var call in invokes.FindAll(i => i.due <= Time.time))
			{
				invokes.Remove(call);
				if (!call.owner.destroyed) call.owner.Call(call.method);
			}
			foreach (var d in destroys.FindAll(i => i.due <= Time.time))
			{
				destroys.Remove(d);
				if (d.obj is GameObject go) go.DestroyNow();
			}
			Each(m => m.Call("LateUpdate"));
		}

		/// <summary>Frames of step seconds for a span of real seconds.</summary>
		public static void Run(float seconds, float step = 0.02f)
		{
			for (int i = (int)MathF.Round(seconds / step); i > 0; i--) Frame(step);
		}

		/// <summary>Empties the scene for the next one: objects, pending calls, Time back to 0, timeScale 1.</summary>
		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			routines.Clear();
			Time.time = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Application.loadedLevelName = null;
		}

		internal static void Step(Routine r)
		{
			if (r.body.MoveNext())
			{
				r.frame = frameCount;
				r.due = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
				routines.Add(r);
			}
		}

		static void Each(Action<MonoBehaviour> act)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour m && m.enabled && !m.destroyed && go.activeInHierarchy) act(m);
				}
			}
		}
	}
}
