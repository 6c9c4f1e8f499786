using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
	/// <summary>
	/// seconds is the length of each level's intro. Half a second before it ends, the camera is
	/// still on and the HUD hidden; half a second after, everything is back. For level 4 the checks
	/// fall at 6.5 s and 7.5 s.
	/// </summary>
	[Theory]
	[InlineData(1, 14f, "cameraa")]
	[InlineData(2, 13f, "leveltwocamera")]
	[InlineData(3, 11f, "levelthreecamera")]
	[InlineData(4, 7f, "level4robbercamera")]
	[InlineData(5, 24f, "levelfivecamera")]
	[InlineData(6, 8f, "levelsixrobbercamera")]
	[InlineData(7, 9f, "levelsevenrobbercamera")]
	[InlineData(8, 9f, "leveleightrobbercamera")]
	[InlineData(9, 10f, "levelninerobbercamera")]
	[InlineData(10, 9f, "leveltenrobbercamera")]
	public void Intro_switches_cameras_then_shows_the_objective_and_gives_the_HUD_back(int level, float seconds, string camera)
	{
		MainScript main = Level(level);
		Gameplay play = Car<Gameplay>(main);
		// Levels 4 and 6 to 10 start with their camera already on. For 1, 2, 3 and 5 it starts
		// off, so the first assert shows the intro switching it on.
		Field(play, camera).SetActive(level == 4 || level > 5);
		AudioListener listener = main.MainCamera.GetComponent<AudioListener>();
		Engine.Run(seconds - 0.5f);
		Assert.True(Field(play, camera).activeSelf);
		Assert.False(listener.enabled || main.Objective.activeSelf || main.CanvasButtons.activeSelf || main.minimap.enabled);
		Engine.Run(1f);
		Assert.False(Field(play, camera).activeSelf);
		// paused is set by MainScript.Update once no cutscene runs and the level is still on.
		Assert.True(listener.enabled && main.Objective.activeSelf && main.CanvasButtons.activeSelf && main.controls.activeSelf && main.minimap.enabled && StaticVariables.paused);
	}

	[Fact]
	public void Level1_prisoner_hit_leaves_a_ragdoll_in_slow_motion_then_the_win()
	{
		MainScript main = Level(1);
		Gameplay play = Car<Gameplay>(main);
		// The original body is kinematic, so a clone that is not kinematic shows the hit switched
		// it.
		play.ragdoll.AddComponent<Rigidbody>().isKinematic = true;
		play.ragdoll.SetActive(true);
		GameObject prisoner = Obj("Prisoner", "Prisoner", 0f, 5f);
		// One frame first, so every Start has run before the hit.
		Engine.Frame(0.02f);
		Hit(play, prisoner);
		GameObject copy = GameObject.Find("ragdoll(Clone)");
		Assert.False(prisoner.activeSelf);
		Assert.Equal(5f, copy.transform.position.z);
		Assert.False(copy.GetComponent<Rigidbody>().isKinematic);
		Assert.True(play.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(Until(() => main.WinScreen.activeSelf, 12f));
		Assert.True(StaticVariables.GameSuccess && StaticVariables.LevelEnd && !copy.activeInHierarchy);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// The rider is a separate object, found later by its bikeplayer tag. hoMove walks the bike
	/// toward z 100 at its default 5 units per second.
	/// </summary>
	static GameObject Bike()
	{
		GameObject bike = Obj("Bike", "bike");
		bike.AddComponent<hoMove>().waypoints = new[] { Obj("Waypoint", "Untagged", 0f, 100f).transform };
		GameObject rider = Obj("Rider", "bikeplayer");
		rider.AddComponent<Animation>();
		rider.AddComponent<BikeAnimation>().hitclip = "hit";
		return bike;
	}

	[Theory]
	[InlineData(2, "green", "leveltwoarrow")]
	[InlineData(3, "green3", "levelthree")]
	public void Bike_hit_stops_the_bike_plays_the_hit_then_busted_and_win(int level, string green, string arrow)
	{
		MainScript main = Level(level);
		Gameplay play = Car<Gameplay>(main);
		GameObject bike = Bike();
		Field(play, green).SetActive(true);
		Field(play, arrow).SetActive(true);
		Engine.Run(1f);
		Hit(play, bike);
		// z is above 0 after a second of walking and unchanged a second later, which shows the hit
		// stopped the bike.
		float z = bike.transform.position.z;
		Engine.Run(1f);
		Assert.True(z > 0f && z == bike.transform.position.z);
		Assert.True(GameObject.FindWithTag("bikeplayer").GetComponent<Animation>().IsPlaying("hit"));
		Assert.False(Field(play, green).activeSelf || Field(play, arrow).activeSelf);
		Assert.True(Until(() => play.busted.activeSelf, 2.1f));
		Assert.False(main.CanvasButtons.activeSelf || main.WinScreen.activeSelf);
		Assert.True(Until(() => main.WinScreen.activeSelf, 3.1f));
	}

	[Fact]
	public void Level5_bike_hit_swaps_in_the_second_biker_then_the_prisoner_hit_wins()
	{
		MainScript main = Level(5);
		Gameplay play = Car<Gameplay>(main);
		GameObject bike = Bike();
		play.biker1.SetActive(true);
		play.motorbike.SetActive(true);
		play.biker1.transform.position = new Vector3(0f, 0f, 30f);
		play.ragdoll5.AddComponent<Rigidbody>();
		play.ragdoll5.SetActive(true);
		Engine.Frame(0.02f);
		Hit(play, bike);
		// A second hit on the same bike still leaves Target at 1.
		Hit(play, bike);
		Assert.True(Until(() => play.Biker2.activeSelf, 3.1f));
		Assert.Equal(1, StaticVariables.Target);
		Assert.Equal(30f, play.Biker2.transform.position.z);
		Assert.False(play.biker1.activeSelf || play.motorbike.activeSelf);
		GameObject prisoner = Obj("Prisoner", "Prisoner");
		Hit(play, prisoner);
		Assert.False(prisoner.activeSelf);
		Assert.NotNull(GameObject.Find("ragdoll5(Clone)"));
		Assert.True(Until(() => main.WinScreen.activeSelf, 3.1f));
	}

	/// <summary>
	/// hits is how many hits empty the bar. Level 4 needs 7, since 6 × 0.15 leaves 0.1 and the
	/// seventh takes it to −0.05, clamped to 0. The other counts are one above 1/step, because 100
	/// or 500 float subtractions still leave a remainder above zero.
	/// </summary>
	[Theory]
	[InlineData(4, 0.15f, 7, "fire4")]
	[InlineData(6, 0.01f, 101, "fire")]
	[InlineData(8, 0.002f, 501, "fire8")]
	[InlineData(9, 0.002f, 501, "fire9")]
	[InlineData(10, 0.002f, 501, "fire10")]
	public void Robber_hits_drain_the_bar_then_the_wreck_busted_and_win(int level, float step, int hits, string fire)
	{
		MainScript main = Level(level);
		Gameplay play = Car<Gameplay>(main);
		GameObject robber = Robber();
		Transform[] wheels = Wheels(robber);
		Engine.Frame(0.02f);
		Hit(play, robber);
		Assert.Equal(1f - step, play.thiefhealthbaar.fillAmount, 4);
		Assert.Equal(0.3f, Time.timeScale);
		int n = 1;
		// n counts every hit including the first, because each pass hits before n++.
		for (; play.thiefhealthbaar.fillAmount > 0f; n++) Hit(play, robber);
		Assert.Equal(hits, n);
		Engine.Frame(0.02f);
		Assert.False(robber.GetComponent<AIDriverController>().enabled || robber.GetComponent<AIDriverMotor>().enabled || robber.GetComponent<AIRespawnController>().enabled);
		AssertOff(wheels);
		Assert.True(Field(play, fire).activeSelf);
		Assert.True(Until(() => play.busted.activeSelf, 10f));
		Assert.False(main.WinScreen.activeSelf);
		Assert.True(Until(() => main.WinScreen.activeSelf, 2.1f));
		Engine.Frame(0.02f);
		Assert.False(main.CanvasButtons.activeSelf);
		Assert.Equal(100000f / 300f, robber.GetComponent<Rigidbody>().velocity.y, 2);
	}

	[Fact]
	public void Level7_robber_hits_drain_the_bar_without_a_wreck()
	{
		Gameplay play = Car<Gameplay>(Level(7));
		GameObject robber = Robber();
		Engine.Frame(0.02f);
		Hit(play, robber);
		Assert.Equal(0.999f, play.thiefhealthbaar.fillAmount, 4);
		Assert.Equal(0.3f, Time.timeScale);
		// The bar is emptied directly. Six seconds later the robber still drives and is still
		// tagged Robber, so on level 7 an empty bar wrecks nothing.
		play.thiefhealthbaar.fillAmount = 0f;
		Engine.Run(6f);
		Assert.True(robber.GetComponent<AIDriverController>().enabled && robber.tag == "Robber");
		Assert.False(play.fire7.activeSelf || play.busted.activeSelf);
	}

	[Fact]
	public void Horn_toggles()
	{
		Gameplay play = Car<Gameplay>(Level(1));
		play.horn();
		Assert.True(StaticVariables.ishornpressed);
		play.horn();
		Assert.False(StaticVariables.ishornpressed);
	}
}
