// The start: does Unity's part for level 4. It builds the level's scene in the stand-in as the Unity
// scene holds it, plays the intro, drives, rams the robber until its bar is empty and runs on until
// MainScript's win screen shows, printing each step as it happens.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Set before MainScript is added, because its Awake runs inside AddComponent.
// StaticVariables.reset leaves LevelCounter as it is, as the reset test in LevelTests checks.
StaticVariables.LevelCounter = 4;

GameObject camera = new GameObject("Main Camera");
camera.AddComponent<AudioListener>();
camera.AddComponent<AudioScript>();

MainScript main = new GameObject("MainScript").AddComponent<MainScript>();
main.MainCamera = camera;
// Starts hidden so the first Until can see MainScript.Update switch it on once no cutscene runs;
// if it started visible, that wait would end at once.
main.CanvasButtons = Hidden("CanvasButtons");
main.controls = Hidden("controls");
main.minimap = new GameObject("Minimap").AddComponent<Camera>();
main.Objective = Hidden("Objective");
main.WinScreen = Hidden("WinScreen");
main.FailScreen = Hidden("FailScreen");

GameObject car = new GameObject("PoliceCar") { tag = "Player" };
car.AddComponent<Rigidbody>();
car.AddComponent<VehicleControl>();
Gameplay play = car.AddComponent<Gameplay>();
TruckControls truck = car.AddComponent<TruckControls>();
play._mainscript = main;
play.truck = truck;
play.thiefhealthbaar = new GameObject("RobberHealth").AddComponent<Image>();
play.busted = Hidden("Busted");
play.fire4 = Hidden("Fire4");
play.level4robbercamera = new GameObject("Level4RobberCamera");
play.soundcamera4 = new GameObject("SoundCamera4");

GameObject robber = new GameObject("RobberCar") { tag = "Robber" };
robber.transform.position = new Vector3(0f, 0f, 30f);
robber.AddComponent<Rigidbody>();
robber.AddComponent<AIDriverController>();
robber.AddComponent<AIDriverMotor>();
robber.AddComponent<AIRespawnController>();
// Each hit sends a Collision built from this collider, so the receiving script sees the robber as
// the other body.
Collider body = robber.AddComponent<BoxCollider>();
GameObject holder = new GameObject("Wheels");
holder.AddComponent<ChildrenofWheels>();
holder.transform.SetParent(robber.transform);
// Four wheels under one holder. Later, any wheel whose parent is null counts as detached.
Transform[] wheels = Enumerable.Range(0, 4).Select(i => new GameObject("Wheel" + i).transform).ToArray();
Array.ForEach(wheels, w => w.SetParent(holder.transform));

Until(() => main.CanvasButtons.activeSelf && main.Objective.activeSelf, "intro over: the HUD and the objective are back");
truck.OnButtonDownPressed();
Engine.Run(1f);
Console.WriteLine($"{Time.time,5:F1} s  accelerating: the car has moved to {car.transform.position}");
while (play.thiefhealthbaar.fillAmount > 0f)
{
	car.SendMessage("OnCollisionEnter", new Collision(body));
	Console.WriteLine($"{Time.time,5:F1} s  hit: the robber's bar is at {play.thiefhealthbaar.fillAmount:F2}");
	// Half a real second of frames between hits. Once a hit lowers timeScale, Time.time advances
	// less than that.
	Engine.Run(0.5f);
}
Until(() => play.fire4.activeSelf, "wrecked: the robber's fire shows");
Console.WriteLine($"{Time.time,5:F1} s  {wheels.Count(w => w.parent == null)} of 4 wheels detached, the robber's AI {(robber.GetComponent<AIDriverController>().enabled ? "on" : "off")}");
Until(() => play.busted.activeSelf, "busted");
Until(() => main.WinScreen.activeSelf, "the win screen");

static GameObject Hidden(string name)
{
	GameObject go = new GameObject(name);
	go.SetActive(false);
	return go;
}

// Allows at most 5000 frames of 0.02 real seconds, which is 100 real seconds. The printed time is
// the scaled Time.time.
static void Until(Func<bool> done, string step)
{
	for (int frame = 0; !done(); frame++)
	{
		if (frame == 5000) throw new TimeoutException("never came: " + step);
		Engine.Frame(0.02f);
	}
	Console.WriteLine($"{Time.time,5:F1} s  {step}");
}
