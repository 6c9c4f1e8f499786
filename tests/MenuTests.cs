/*
 * Tests the menu scripts (car selection, its testing variant, controller selection and the
 * camera's sounds) on the SceneTest harness. Each test puts an AudioScript on "Main Camera", adds
 * the menu component with its empty fields filled by inactive objects, and advances a 0.02 s
 * frame. It then calls the press methods and checks which objects are active, the loaded scene
 * name, the static variables and the audio sources.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>The Main Camera's AudioScript builds the click's source, then the music's.</summary>
	static AudioSource[] Sources()
	{
		GameObject camera = Obj("Main Camera");
		camera.AddComponent<AudioScript>();
		return camera.GetComponents<AudioSource>();
	}

	[Fact]
	public void CarSelection_walks_cars_1_to_5_with_their_locks()
	{
		Sources();
		// Four unlocked levels leave cars 2 to 5 locked, so this walk expects every lock to show
		// in turn.
		PlayerPrefs.SetInt("UnlockedLevels", 4);
		StaticVariables.CarId = 1;
		CarSelection sel = Add<CarSelection>(Obj("Cars"));
		Engine.Frame(0.02f);
		Assert.Equal(4, sel.unlockedlevels);
		Assert.True(sel.car1.activeSelf && !sel.previousbutton.activeSelf && !sel.lock1.activeSelf);
		// After each forward press only car id and lock id-1 are active; for example, id 3 shows
		// car3 and lock2, since lock1 covers car2.
		for (int id = 2; id <= 5; id++)
		{
			sel.ForwardPressed();
			Engine.Frame(0.02f);
			for (int i = 1; i <= 5; i++) Assert.Equal(i == id, Field(sel, "car" + i).activeSelf);
			for (int i = 1; i <= 4; i++) Assert.Equal(i == id - 1, Field(sel, "lock" + i).activeSelf);
		}
		Assert.False(sel.nextbutton.activeSelf);
		sel.PreviousPressed();
		Engine.Frame(0.02f);
		// One press back from car 5 returns to car 4, which shows lock3 and the next button again.
		Assert.True(sel.car4.activeSelf && sel.lock3.activeSelf && sel.nextbutton.activeSelf);
	}

	[Theory]
	[InlineData("ForwardPressed", null)]
	[InlineData("PreviousPressed", null)]
	[InlineData("BackPressed", "MainMenuScene")]
	[InlineData("selectcontroller", "ControllerScreen")]
	public void CarSelection_presses_click_and_load_their_screens(string press, string scene)
	{
		AudioSource click = Sources()[0];
		StaticVariables.CarId = 3;
		CarSelection sel = Add<CarSelection>(Obj("Cars"));
		Engine.Frame(0.02f);
		// Invokes the named method by reflection; a null scene means the press must load nothing
		// and leave loadedLevelName null.
		typeof(CarSelection).GetMethod(press).Invoke(sel, null);
		Assert.True(click.isPlaying);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(scene == "ControllerScreen", sel.loading.activeSelf);
	}

	[Fact]
	public void CarSelectiontesting_opens_the_locked_screen_once_until_ok_and_selects_a_free_car()
	{
		Sources();
		PlayerPrefs.SetInt("UnlockedLevels", 2);
		StaticVariables.CarId = 1;
		CarSelectiontesting sel = Add<CarSelectiontesting>(Obj("Cars"));
		Engine.Frame(0.02f);
		// Two forward presses from car 1 land on car 3, which is covered by lock2 with two levels
		// unlocked.
		sel.ForwardPressed();
		sel.ForwardPressed();
		Engine.Frame(0.02f);
		Assert.True(sel.car3.activeSelf && sel.lock2.activeSelf);
		sel.selectcontroller();
		Assert.True(sel.lockedscreen.activeSelf && sel.isclicked);
		Assert.Equal("Unlock level 4 to unlock this car", sel.text.text);
		// The screen is hidden while isclicked stays true, so a second select must not reopen it
		// until ok() clears the flag.
		sel.lockedscreen.SetActive(false);
		sel.selectcontroller();
		Assert.False(sel.lockedscreen.activeSelf);
		sel.ok();
		Assert.False(sel.isclicked);
		sel.PreviousPressed();
		Engine.Frame(0.02f);
		Assert.True(sel.car2.activeSelf && !sel.lock1.activeSelf);
		sel.selectcontroller();
		Assert.Equal("ControllerScreen", Application.loadedLevelName);
		Assert.True(sel.loading.activeSelf && !sel.lockedscreen.activeSelf);
	}

	[Theory]
	[InlineData(2, 1)]
	[InlineData(5, 2)]
	[InlineData(7, 3)]
	[InlineData(10, 4)]
	[InlineData(11, 4)]
	public void CarSelectiontesting_saved_count_hides_its_locks(int count, int hidden)
	{
		Sources();
		PlayerPrefs.SetInt("UnlockedLevels", count);
		CarSelectiontesting sel = Add<CarSelectiontesting>(Obj("Cars"));
		// Locks start active so that only the frame's own work can hide them.
		for (int i = 1; i <= 4; i++) Field(sel, "lock" + i).SetActive(true);
		Engine.Frame(0.02f);
		for (int i = 1; i <= 4; i++) Assert.Equal(i > hidden, Field(sel, "lock" + i).activeSelf);
	}

	[Theory]
	[InlineData(1, "Unlock level 3 to unlock this car")]
	[InlineData(2, "Unlock level 4 to unlock this car")]
	[InlineData(3, "Unlock level 6 to unlock this car")]
	[InlineData(4, "Unlock level 8 to unlock this car")]
	public void CarSelectiontesting_first_visible_lock_picks_the_message(int first, string message)
	{
		Sources();
		PlayerPrefs.SetInt("UnlockedLevels", 0);
		CarSelectiontesting sel = Add<CarSelectiontesting>(Obj("Cars"));
		Engine.Frame(0.02f);
		// With nothing unlocked, locks from first onward are shown after the frame; the lowest
		// visible one picks the text, e.g. first 3 asks for level 6.
		for (int i = first; i <= 4; i++) Field(sel, "lock" + i).SetActive(true);
		sel.selectcontroller();
		Assert.Equal(message, sel.text.text);
		Assert.Null(Application.loadedLevelName);
	}

	[Theory]
	[InlineData("steering", 1, "LevelSelection")]
	[InlineData("mobcontroller", 2, "LevelSelection")]
	[InlineData("backbtn", 0, "CarSelection")]
	public void ControllerSelection_sets_the_controller_and_loads_its_screen(string press, int controller, string scene)
	{
		AudioSource click = Sources()[0];
		// Starting at 0 means backbtn's expected 0 shows the counter is not set to 1 or 2.
		StaticVariables.controllercounter = 0;
		ControllerSelection sel = Obj("Controllers").AddComponent<ControllerSelection>();
		Engine.Frame(0.02f);
		typeof(ControllerSelection).GetMethod(press).Invoke(sel, null);
		Assert.Equal(controller, StaticVariables.controllercounter);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.True(click.isPlaying);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Sound_music_click_and_gunfire_only_while_sounds_are_on(bool on)
	{
		StaticVariables.soundsEnabled = on;
		AudioSource[] sources = Sources();
		Obj("Controllers").AddComponent<ControllerSelection>();
		Engine.Frame(0.02f);
		// sources[1] is the music source, which must loop.
		Assert.True(sources[1].loop);
		Assert.Equal(on, sources[1].isPlaying);
		AudioScript audio = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		audio.playButtonClickSound();
		Assert.Equal(on, sources[0].isPlaying);
		// The shoot sound plays on source 0, the same source the click uses.
		audio.ShootSound();
		Assert.Equal(on, sources[0].isPlaying);
	}
}
