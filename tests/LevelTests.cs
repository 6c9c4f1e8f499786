using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void TruckControls_drive_the_vehicle_and_release_the_throttle_when_disabled()
	{
		// TruckControls sits on its own object. The asserts on vehicle.accel show it reaches the
		// VehicleControl of this Player-tagged car.
		GameObject car = Obj("Car", "Player");
		VehicleControl vehicle = car.AddComponent<VehicleControl>();
		GameObject controls = Obj("controls");
		TruckControls truck = controls.AddComponent<TruckControls>();
		// One frame so every Start has run before the first button.
		Engine.Frame(0.02f);
		truck.OnButtonDownPressed();
		Engine.Run(1f);
		Assert.True(car.transform.position.z > 10f && StaticVariables.IsForward);
		// Zeroing accel from outside does not stick: one frame later it is 1 again, so the held
		// forward button reapplies it each frame.
		vehicle.accel = 0f;
		Engine.Frame(0.02f);
		Assert.Equal(1f, vehicle.accel);
		truck.OnLeftButtonDownPressed();
		// Steering takes effect at once, with no frame needed, and LeftRight records the side as
		// −1 or 1.
		Assert.True(vehicle.steer == -1f && StaticVariables.isleft && StaticVariables.LeftRight == -1f);
		truck.OnLeftUpPressed();
		Assert.True(vehicle.steer == 0f && !StaticVariables.isleft);
		truck.OnRightButtonDownPressed();
		Assert.True(vehicle.steer == 1f && StaticVariables.isright && StaticVariables.LeftRight == 1f);
		truck.OnRightUpPressed();
		Assert.True(vehicle.steer == 0f && !StaticVariables.isright);
		// Braking, unlike steering, needs a frame before accel reads −1.
		truck.OnBrakeButtonDownPressed();
		Engine.Frame(0.02f);
		Assert.True(vehicle.accel == -1f && StaticVariables.IsReverse);
		truck.OnBrakeUpPressed();
		Assert.True(vehicle.accel == 0f && !StaticVariables.IsReverse);
		truck.OnButtonDownPressed();
		controls.SetActive(false);
		Assert.False(vehicle.accel != 0f || truck.speed || StaticVariables.IsForward);
	}

	/// <summary>
	/// Puts a level 7 robber at distance z and a distance meter on the car, with its bar preset to
	/// fill.
	/// </summary>
	static Distance Meter(float z, float fill)
	{
		MainScript main = Level(7);
		Robber("Robber", z);
		Distance meter = Add<Distance>(Obj("Car", "Player"));
		meter._mainscript = main;
		meter.distancebaar.fillAmount = fill;
		return meter;
	}

	/// <summary>
	/// Near at z 5, the bar drops 0.006 a frame: from 0.5 that is about 84 frames, 1.7 s, to
	/// busted, then the win. Far at z 60, it rises 0.001 a frame: 500 frames, 10 s, to escaped,
	/// then the fail, and the robber's AI stays on.
	/// </summary>
	[Theory]
	[InlineData(5f, true)]
	[InlineData(60f, false)]
	public void Distance_near_empties_the_meter_to_busted_and_win_far_fills_it_to_escaped_and_fail(float z, bool near)
	{
		Distance meter = Meter(z, 0.5f);
		MainScript main = meter._mainscript;
		Assert.True(Until(() => meter.busted.activeSelf || meter.escaped.activeSelf, 30f));
		Assert.Equal(near, meter.busted.activeSelf);
		Assert.Equal(!near, meter.robber.GetComponent<AIDriverController>().enabled);
		Assert.True(Until(() => main.WinScreen.activeSelf || main.FailScreen.activeSelf, 3.1f));
		Assert.Equal(near, main.WinScreen.activeSelf);
		Assert.Equal(!near, main.FailScreen.activeSelf);
	}

	/// <summary>
	/// The meter's step by distance: 5 gives −0.006, 20 gives −0.002, 45 gives −0.001 and 60 gives
	/// +0.001 per 0.02 s frame.
	/// </summary>
	[Theory]
	[InlineData(5f, -0.006f)]
	[InlineData(20f, -0.002f)]
	[InlineData(45f, -0.001f)]
	[InlineData(60f, 0.001f)]
	public void Distance_meter_steps_near_between_and_far_only_while_no_cutscene_runs(float z, float step)
	{
		Distance meter = Meter(z, 0.5f);
		Engine.Frame(0.02f);
		Assert.Equal(0.5f + step, meter.distancebaar.fillAmount, 4);
		// While a cutscene runs, the meter holds its value.
		StaticVariables.isAnimationActive = true;
		Engine.Frame(0.02f);
		Assert.Equal(0.5f + step, meter.distancebaar.fillAmount, 4);
	}

	[Fact]
	public void Distance_fires_only_one_outcome()
	{
		// Starts one near step from empty, so the win comes quickly. The robber is then moved far
		// with the bar at 0.99. The bar reaches 1 within ten frames, yet neither escaped nor the
		// fail screen shows, so once an outcome has fired the other never follows.
		Distance meter = Meter(5f, 0.01f);
		Assert.True(Until(() => meter._mainscript.WinScreen.activeSelf, 5f));
		meter.robber.transform.position = new Vector3(0f, 0f, 100f);
		meter.distancebaar.fillAmount = 0.99f;
		Engine.Run(5f);
		Assert.Equal(1f, meter.distancebaar.fillAmount);
		Assert.False(meter.escaped.activeSelf || meter._mainscript.FailScreen.activeSelf);
	}

	/// <summary>
	/// Nine objects for the pickups to hide and seven hidden ones for the drop-offs to show, then
	/// one frame for the Starts.
	/// </summary>
	static Gameplaytwo Truck(int level)
	{
		Gameplaytwo two = Car<Gameplaytwo>(Level(level));
		two.OffObjects = Enumerable.Range(0, 9).Select(i => Obj("Off" + i)).ToArray();
		two.OnObjects = Enumerable.Range(0, 7).Select(i => Obj("On" + i)).ToArray();
		Array.ForEach(two.OnObjects, o => o.SetActive(false));
		Engine.Frame(0.02f);
		return two;
	}

	[Fact]
	public void Gameplaytwo_checkpoints_pickups_and_dropoffs_advance_the_stops_with_their_cutscenes()
	{
		Gameplaytwo two = Truck(2);
		GameObject checkpoint = Obj("Checkpoint", "checkpoint");
		// Checkpoints arrive through OnTriggerEnter with the checkpoint's collider, not as a
		// collision. The checkpoint hides and the next RunTimeChilds entry shows.
		two.gameObject.SendMessage("OnTriggerEnter", checkpoint.AddComponent<BoxCollider>());
		Assert.True(!checkpoint.activeSelf && two.RunTimeChilds[1].activeSelf);
		GameObject pickup = Obj("Pickup", "enterpessenger");
		Hit(two, pickup);
		Assert.True(!pickup.activeSelf && two.RunTimeChilds[2].activeSelf && two.enteranim.activeSelf && two.enterfemaleone.activeSelf);
		Assert.False(two.OffObjects[0].activeSelf);
		// During the boarding cutscene the truck's Rigidbody drag is raised to 250000.
		Assert.Equal(250000f, two.GetComponent<Rigidbody>().drag);
		// speed set true is cleared within one frame, and the buttons stay hidden while the
		// cutscene runs.
		two.truck.speed = true;
		Engine.Frame(0.02f);
		Assert.False(two.truck.speed || two._mainscript.CanvasButtons.activeSelf);
		// About six seconds of boarding cutscene ends it and counts one stop in LevelAnims. The
		// drop-off cutscene then needs about seven.
		Engine.Run(6.2f);
		Assert.False(two.enteranim.activeSelf || StaticVariables.isAnimationActive);
		Assert.Equal(1, StaticVariables.LevelAnims);
		Hit(two, Obj("Dropoff", "leavepessenger"));
		Assert.True(two.RunTimeChilds[3].activeSelf && two.LeaveAnim.activeSelf && two.leavefeamelone.activeSelf && two.OnObjects[0].activeSelf);
		Engine.Run(7.2f);
		Assert.False(two.LeaveAnim.activeSelf);
		Assert.Equal(2, StaticVariables.LevelAnims);
	}

	[Theory]
	[InlineData("target", true)]
	[InlineData("Character", false)]
	public void Gameplaytwo_target_wins_and_a_pedestrian_fails(string tag, bool win)
	{
		Gameplaytwo two = Truck(2);
		Hit(two, Obj("Other", tag));
		Assert.Equal(win, two._mainscript.WinScreen.activeSelf);
		Assert.Equal(!win, two._mainscript.FailScreen.activeSelf);
	}

	/// <summary>
	/// Each row gives the level, the stop kind, the value of LevelAnims (which stop this is) and
	/// the index of the one object that stop changes. For example, level 5's second pickup hides
	/// OffObjects[3], and level 9's second drop-off shows OnObjects[5].
	/// </summary>
	[Theory]
	[InlineData(2, "enterpessenger", 0, 0)]
	[InlineData(4, "enterpessenger", 0, 2)]
	[InlineData(5, "enterpessenger", 0, 2)]
	[InlineData(5, "enterpessenger", 1, 3)]
	[InlineData(7, "enterpessenger", 0, 4)]
	[InlineData(8, "enterpessenger", 0, 5)]
	[InlineData(8, "enterpessenger", 1, 6)]
	[InlineData(10, "enterpessenger", 0, 7)]
	[InlineData(10, "enterpessenger", 1, 8)]
	[InlineData(2, "leavepessenger", 0, 0)]
	[InlineData(4, "leavepessenger", 0, 2)]
	[InlineData(6, "leavepessenger", 0, 2)]
	[InlineData(6, "leavepessenger", 1, 3)]
	[InlineData(9, "leavepessenger", 0, 4)]
	[InlineData(9, "leavepessenger", 1, 5)]
	[InlineData(10, "leavepessenger", 0, 6)]
	public void Gameplaytwo_each_stop_hides_or_shows_its_own_level_object(int level, string tag, int stop, int index)
	{
		Gameplaytwo two = Truck(level);
		// Setting LevelAnims directly picks which stop the next hit plays.
		StaticVariables.LevelAnims = stop;
		Hit(two, Obj("Stop", tag));
		bool pickup = tag == "enterpessenger";
		GameObject[] changed = pickup ? two.OffObjects : two.OnObjects;
		// For a pickup, only changed[index] is inactive and all the others stay active. For a
		// drop-off, only changed[index] is active. For example, with pickup true and i == index,
		// activeSelf must be false.
		for (int i = 0; i < changed.Length; i++) Assert.Equal(i == index, changed[i].activeSelf != pickup);
	}

	[Fact]
	public void Gameplaytwo_second_pickup_after_the_first_cutscene_plays_the_second_stop()
	{
		// Level 5's first pickup hides OffObjects[2], and the second, played once LevelAnims is 1,
		// hides OffObjects[3]. Both therefore end up hidden.
		Gameplaytwo two = Truck(5);
		Hit(two, Obj("Pickup1", "enterpessenger"));
		Engine.Run(6.6f);
		Assert.Equal(1, StaticVariables.LevelAnims);
		Assert.False(two.enterfemaleone.activeSelf || two.enternewsreader.activeSelf);
		Hit(two, Obj("Pickup2", "enterpessenger"));
		Assert.True(two.entermale01.activeSelf && two.enterprisoner.activeSelf);
		Assert.False(two.OffObjects[2].activeSelf || two.OffObjects[3].activeSelf);
	}

	/// <summary>
	/// The arrow reads Objectives[level − 1]. With Target 0 it faces child 0 at x 10, so forward.x
	/// is 1. With Target 2 it faces child 1 at z −10, so forward.z is −1.
	/// </summary>
	[Theory]
	[InlineData(3)]
	[InlineData(11)]
	public void Arrow_points_at_the_current_objective_child(int level)
	{
		MainScript main = Level(level);
		main.Objectives[level - 1].transform.GetChild(0).position = new Vector3(10f, 0f, 0f);
		main.Objectives[level - 1].transform.GetChild(1).position = new Vector3(0f, 0f, -10f);
		Arrowindicator arrow = Obj("Arrow").AddComponent<Arrowindicator>();
		arrow._mainscript = main;
		Engine.Frame(0.02f);
		Assert.Equal(1f, arrow.transform.forward.x, 3);
		StaticVariables.Target = 2;
		Engine.Frame(0.02f);
		Assert.Equal(-1f, arrow.transform.forward.z, 3);
	}

	[Fact]
	public void CallCamera_switches_to_the_cutscene_camera_then_ends_it()
	{
		// After nine seconds its own camera is off and cameraa is on. Twelve seconds later cameraa
		// is off too and the cutscene flag is cleared.
		CallCamera call = Add<CallCamera>(Obj("Camera"));
		Engine.Frame(0.02f);
		Assert.True(StaticVariables.isAnimationActive);
		Engine.Run(9f);
		Assert.True(!call.gameObject.activeSelf && call.cameraa.activeSelf);
		Engine.Run(12f);
		Assert.False(call.cameraa.activeSelf || StaticVariables.isAnimationActive);
	}

	[Fact]
	public void Robber_car_first_hit_sets_its_fire_and_slow_motion_and_its_wheels_come_off()
	{
		// The robber root is untagged; the hit lands on its child tagged Robber1. The wreck still
		// reaches the VehicleAlreadyHitCheckScript on the parent.
		GameObject robber = Robber("Untagged");
		VehicleAlreadyHitCheckScript check = Add<VehicleAlreadyHitCheckScript>(robber);
		GameObject body = Obj("Body", "Robber1");
		body.transform.SetParent(robber.transform);
		Transform[] wheels = Wheels(robber);
		HittingInActiveCollsionScript police = Obj("Police").AddComponent<HittingInActiveCollsionScript>();
		Hit(police, body);
		Assert.True(check.CarFire.activeSelf && check.isalreadyhit);
		// Slow motion at 0.4 lasts under 2.6 s. The second hit, after isalreadyhit is set, neither
		// relights the fire nor slows time.
		Assert.Equal(0.4f, Time.timeScale);
		AssertOff(wheels);
		Assert.Equal(300f, robber.GetComponent<Rigidbody>().mass);
		Assert.True(Until(() => Time.timeScale == 1f, 2.6f));
		check.CarFire.SetActive(false);
		Hit(police, body);
		Assert.False(check.CarFire.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Robber_car_cardestroy_takes_its_own_wheels_off()
	{
		GameObject robber = Robber("Untagged");
		robber.AddComponent<VehicleAlreadyHitCheckScript>();
		Transform[] wheels = Wheels(robber);
		// cardestroy called on the robber itself wrecks it as a hit does: the wheels come off and
		// the mass becomes 300.
		robber.AddComponent<HittingInActiveCollsionScript>().cardestroy();
		AssertOff(wheels);
		Assert.Equal(300f, robber.GetComponent<Rigidbody>().mass);
	}

	[Fact]
	public void Bomb_counts_down_from_5_to_0_then_smokes()
	{
		Instantiatebombparticles bomb = Add<Instantiatebombparticles>(Obj("Bomb"));
		Engine.Frame(0.02f);
		Assert.Equal(" 5", bomb.blast.text);
		Engine.Run(0.6f);
		Assert.Equal(" 4", bomb.blast.text);
		Assert.False(bomb.smoke.activeSelf);
		Assert.True(Until(() => bomb.blast.text == " 0", 2.1f));
		Engine.Frame(0.02f);
		GameObject copy = GameObject.Find("smoke(Clone)");
		Assert.True(bomb.smoke.activeSelf && copy != null);
		Engine.Run(1f);
		Assert.False(copy.activeInHierarchy);
		Assert.Equal(" 0", bomb.blast.text);
	}

	[Fact]
	public void Bomb_carrier_stops_plants_walks_on_then_the_blast_and_fire()
	{
		GameObject carrier = Obj("Carrier");
		carrier.AddComponent<hoMove>().waypoints = new[] { Obj("Waypoint", "Untagged", 0f, 100f).transform };
		Animation animation = carrier.AddComponent<Animation>();
		Level8Bombplant plant = Add<Level8Bombplant>(carrier);
		plant.bombhand.SetActive(true);
		plant.smoke.SetActive(true);
		plant.collide1.SetActive(true);
		Engine.Run(1f);
		GameObject spot = Obj("Spot", "bombplant");
		Hit(plant, spot);
		float z = carrier.transform.position.z;
		Assert.True(animation.IsPlaying("Idle_Combat_Neck") && spot.tag == "Untagged");
		Engine.Run(1.6f);
		Assert.True(z > 0f && z == carrier.transform.position.z);
		Assert.True(plant.bombfloor.activeSelf && !plant.bombhand.activeSelf);
		Engine.Run(2f);
		Assert.True(animation.IsPlaying("Run") && carrier.transform.position.z > z);
		// The collide2 contact brings the blast camera and a smoke clone. 2.1 s later the smoke is
		// gone, the fire shows and the carrier no longer moves.
		Hit(plant, Obj("End", "collide2"));
		Engine.Frame(0.02f);
		Assert.True(plant.collide2.activeSelf && plant.blastcamera.activeSelf && !plant.collide1.activeSelf && GameObject.Find("smoke(Clone)") != null);
		z = carrier.transform.position.z;
		Engine.Run(2.1f);
		Assert.False(plant.startblast || plant.smoke.activeSelf);
		Assert.True(plant.fire.activeSelf && z == carrier.transform.position.z);
	}

	/// <summary>
	/// Rate is the gun's least gap between shots. raycasthit is true for frames 0 to 50, that is 51
	/// frames or 1.02 s, so rate 0.1 allows 8 to 10 shots and rate 0.2 allows 4 to 5.
	/// </summary>
	[Theory]
	[InlineData(1, 0.1f)]
	[InlineData(2, 0.2f)]
	public void Gunfire_shoots_at_most_once_per_fire_rate_while_raycasthit(int gun, float rate)
	{
		GameObject camera = Obj("Main Camera");
		camera.AddComponent<AudioScript>();
		GameObject shooter = Obj("Gun");
		// A yaw of 90 points the gun along +x, which is the direction the velocity check reads.
		shooter.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Component script = gun == 1 ? shooter.AddComponent<ShootBullet1>() : shooter.AddComponent<ShootBullet2>();
		Fill(script);
		Field(script, "projectile").AddComponent<Rigidbody>();
		Field(script, "projectile").SetActive(true);
		Field(script, "spawn").transform.position = new Vector3(0f, 0f, 5f);
		StaticVariables.raycasthit = true;
		int shots = 0;
		for (int i = 0; i < 100; i++)
		{
			Engine.Frame(0.02f);
			StaticVariables.raycasthit = i < 50;
			for (GameObject shot; (shot = GameObject.Find("projectile(Clone)")) != null; shots++)
			{
				Assert.True(shot.transform.position.z == 5f && shot.rigidbody.velocity.x > 499f);
				// Renaming each clone lets Find count it only once.
				shot.name = "shot";
			}
		}
		Assert.InRange(shots, (int)(0.8f / rate), (int)(1f / rate));
		Assert.True(camera.GetComponent<AudioSource>().isPlaying);
	}

	/// <summary>
	/// Wraps the yaw difference into −180 to 180. For example, 359.8 against 0 gives (359.8 + 540)
	/// % 360 − 180 = −0.2, which passes.
	/// </summary>
	static void AssertYaw(float expected, Transform t) => Assert.InRange((t.eulerAngles.y - expected + 540f) % 360f - 180f, -0.5f, 0.5f);

	[Fact]
	public void Follow_camera_settles_behind_and_above_its_target_and_looks_at_it()
	{
		// The camera settles 10 behind and 5 above the pivot at (20, 0, 30). Looking along (0, −5,
		// 10), whose length is √125, its forward.y is −5/√125.
		StaticVariables.LevelCounter = 1;
		Obj("Pivot", "Pivot1", 20f, 30f);
		SmoothFollowCS follow = Obj("Follow").AddComponent<SmoothFollowCS>();
		Engine.Run(10f);
		Assert.Equal(20f, follow.transform.position.x, 2);
		Assert.Equal(5f, follow.transform.position.y, 2);
		Assert.Equal(20f, follow.transform.position.z, 2);
		Assert.Equal(-5f / MathF.Sqrt(125f), follow.transform.forward.y, 2);
	}

	/// <summary>
	/// On level 4 the pivot turns to 90° by 2.1 s and 180° by 4.1 s; on level 6 it returns to 0°,
	/// on level 8 it stays at 90°, and on level 1 it never turns.
	/// </summary>
	[Theory]
	[InlineData(4, 2.1f, 90f, 4.1f, 180f)]
	[InlineData(6, 1.1f, 90f, 3.1f, 0f)]
	[InlineData(8, 2.6f, 90f, 5f, 90f)]
	[InlineData(1, 2.6f, 0f, 5f, 0f)]
	public void Follow_camera_turns_its_target_per_level(int level, float first, float yaw1, float then, float yaw2)
	{
		StaticVariables.LevelCounter = level;
		GameObject pivot = Obj("Pivot", "Pivot1");
		Obj("Follow").AddComponent<SmoothFollowCS>();
		Engine.Run(first);
		AssertYaw(yaw1, pivot.transform);
		Engine.Run(then - first);
		AssertYaw(yaw2, pivot.transform);
	}

	[Fact]
	public void Looktoward_faces_its_target()
	{
		looktoward look = Add<looktoward>(Obj("Looker"));
		look.target.transform.position = new Vector3(-10f, 0f, 0f);
		Engine.Frame(0.02f);
		Assert.Equal(-1f, look.transform.forward.x, 3);
	}

	/// <summary>
	/// An empty bar lights the fire at once and shows the success between 4.9 and 5.1 s. On level 3
	/// it raises UnlockedLevels from 3 to 4 but leaves 5 as it is. A half-full bar does nothing.
	/// </summary>
	[Theory]
	[InlineData(0f, 3, 4)]
	[InlineData(0f, 5, 5)]
	[InlineData(0.5f, 3, 3)]
	public void Objective_success_once_the_bar_is_empty_fire_then_the_screen_and_the_next_level(float fill, int saved, int after)
	{
		StaticVariables.LevelCounter = 3;
		PlayerPrefs.SetInt("UnlockedLevels", saved);
		healthbarScript health = Add<healthbarScript>(Obj("Health"));
		health.healthbar.fillAmount = fill;
		Engine.Frame(0.02f);
		Assert.Equal(fill == 0f, health.fire.activeSelf);
		Engine.Run(4.9f);
		Assert.False(health.objsuccess.activeSelf);
		Engine.Run(0.2f);
		Assert.Equal(fill == 0f, health.objsuccess.activeSelf);
		Assert.Equal(after, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	[Fact]
	public void Level_start_resets_the_per_level_state_and_keeps_the_rest()
	{
		// Adding MainScript to an active object runs Awake at once, so the reset shows without a
		// frame. Flags, counters and Speed go back to zero, while carunlocked, CarId, LevelCounter
		// and soundsEnabled are kept.
		StaticVariables.isAnimationActive = StaticVariables.GameSuccess = StaticVariables.LevelEnd = StaticVariables.isbusted = true;
		StaticVariables.paused = StaticVariables.ishornpressed = StaticVariables.IsForward = StaticVariables.carunlocked = true;
		StaticVariables.Counter = StaticVariables.counter = StaticVariables.Target = StaticVariables.LevelAnims = StaticVariables.Score = 3;
		StaticVariables.Speed = 2f;
		StaticVariables.CarId = 4;
		StaticVariables.LevelCounter = 6;
		StaticVariables.soundsEnabled = false;
		new GameObject("Level").AddComponent<MainScript>();
		Assert.False(StaticVariables.isAnimationActive || StaticVariables.GameSuccess || StaticVariables.LevelEnd || StaticVariables.isbusted);
		Assert.False(StaticVariables.paused || StaticVariables.ishornpressed || StaticVariables.IsForward);
		Assert.Equal(0, StaticVariables.Counter + StaticVariables.counter + StaticVariables.Target + StaticVariables.LevelAnims + StaticVariables.Score);
		Assert.Equal(0f, StaticVariables.Speed);
		Assert.True(StaticVariables.carunlocked && StaticVariables.CarId == 4 && StaticVariables.LevelCounter == 6 && !StaticVariables.soundsEnabled);
	}
}
