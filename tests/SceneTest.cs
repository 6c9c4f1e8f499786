using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared scene and StaticVariables.reset(); the helpers build objects as a
/// level's Unity scene holds them.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Clear();
		StaticVariables.reset();
		StaticVariables.soundsEnabled = true;
		StaticVariables.raycasthit = false;
	}

	protected static GameObject Obj(string name, string tag = "Untagged", float x = 0f, float z = 0f)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, 0f, z);
		return go;
	}

	/// <summary>Adds T and fills its empty fields as the Inspector would: a GameObject field with an
	/// inactive object of the field's name, an Image, Text or Camera field with a new one.</summary>
	protected static T Add<T>(GameObject go) where T : Component, new() => Fill(go.AddComponent<T>());

	protected static T Fill<T>(T c) where T : Component
	{
		foreach (FieldInfo f in c.GetType().GetFields())
		{
			if (f.GetValue(c) != null) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Obj(f.Name));
			if (f.FieldType == typeof(Image)) f.SetValue(c, Obj(f.Name).AddComponent<Image>());
			if (f.FieldType == typeof(Text)) f.SetValue(c, Obj(f.Name).AddComponent<Text>());
			if (f.FieldType == typeof(Camera)) f.SetValue(c, Obj(f.Name).AddComponent<Camera>());
			if (f.GetValue(c) is GameObject o) o.SetActive(false);
		}
		return c;
	}

	/// <summary>The Main Camera with AudioListener and AudioScript, and the level's MainScript with its
	/// HUD and one objective group of four hidden stops per level, ten levels or more.</summary>
	protected static MainScript Level(int level)
	{
		StaticVariables.LevelCounter = level;
		GameObject camera = Obj("Main Camera");
		camera.AddComponent<AudioListener>();
		camera.AddComponent<AudioScript>();
		MainScript main = new GameObject("Level").AddComponent<MainScript>();
		main.MainCamera = camera;
		Fill(main);
		main.Objectives = new GameObject[Math.Max(level, 10)];
		for (int i = 0; i < main.Objectives.Length; i++)
		{
			main.Objectives[i] = Obj("Objectives" + i);
			for (int j = 0; j < 4; j++)
			{
				GameObject stop = Obj("stop" + j);
				stop.SetActive(false);
				stop.transform.SetParent(main.Objectives[i].transform);
			}
		}
		return main;
	}

	/// <summary>The player's car, tagged Player, with Rigidbody, VehicleControl, TruckControls and the
	/// level script T wired to the level's MainScript.</summary>
	protected static T Car<T>(MainScript main) where T : Component, new()
	{
		GameObject car = Obj("Car", "Player");
		car.AddComponent<Rigidbody>();
		car.AddComponent<VehicleControl>();
		TruckControls truck = car.AddComponent<TruckControls>();
		T script = car.AddComponent<T>();
		typeof(T).GetField("_mainscript").SetValue(script, main);
		typeof(T).GetField("truck").SetValue(script, truck);
		return Fill(script);
	}

	/// <summary>A robber car with Rigidbody, the AI and a child holding ChildrenofWheels with four wheels.</summary>
	protected static GameObject Robber(string tag = "Robber", float z = 0f)
	{
		GameObject robber = Obj("Robber", tag, 0f, z);
		robber.AddComponent<Rigidbody>();
		robber.AddComponent<AIDriverController>();
		robber.AddComponent<AIDriverMotor>();
		robber.AddComponent<AIRespawnController>();
		GameObject wheels = Obj("Wheels");
		wheels.AddComponent<ChildrenofWheels>();
		wheels.transform.SetParent(robber.transform);
		for (int i = 0; i < 4; i++) Obj("Wheel" + i).transform.SetParent(wheels.transform);
		return robber;
	}

	/// <summary>The wheels under the robber's ChildrenofWheels, and a check that each has come off with
	/// its own body and collider.</summary>
	protected static Transform[] Wheels(GameObject robber)
	{
		Transform holder = robber.GetComponentInChildren<ChildrenofWheels>().transform;
		return Enumerable.Range(0, holder.childCount).Select(holder.GetChild).ToArray();
	}

	protected static void AssertOff(Transform[] wheels) =>
		Assert.All(wheels, w => Assert.True(w.parent == null && w.GetComponent<Rigidbody>().mass == 10f && w.GetComponent<BoxCollider>() != null));

	protected static GameObject Field(object script, string name) => (GameObject)script.GetType().GetField(name).GetValue(script);

	/// <summary>Delivers the host's OnCollisionEnter to self, from other's collider.</summary>
	protected static void Hit(Component self, GameObject other) =>
		self.gameObject.SendMessage("OnCollisionEnter", new Collision(other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>()));

	/// <summary>Runs frames until done holds, for at most the given seconds.</summary>
	protected static bool Until(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 50f && !done(); i++) Engine.Frame(0.02f);
		return done();
	}
}
