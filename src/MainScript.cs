using UnityEngine;

/// <summary>
/// The level's manager; every level script holds one. Objectives holds one objective group per
/// level, read at LevelCounter - 1. The level scripts hide the HUD during their cutscenes and only
/// clear isAnimationActive afterwards, so the HUD comes back from here.
/// </summary>
public class MainScript : MonoBehaviour {

	public GameObject[] Objectives;
	public GameObject CanvasButtons;
	public GameObject controls;
	public Camera minimap;
	public GameObject MainCamera;
	public GameObject Objective;
	public GameObject WinScreen;
	public GameObject FailScreen;

	void Awake ()
	{
		StaticVariables.reset ();
	}

	// While no cutscene runs and the level is on, the HUD is shown and paused is set; the level 7
	// meter in Distance waits for it.
	void Update ()
	{
		if (!StaticVariables.isAnimationActive && !StaticVariables.LevelEnd) {
			CanvasButtons.SetActive (true);
			controls.SetActive (true);
			minimap.enabled = true;
			StaticVariables.paused = true;
		}
	}

	public void WinAnimPlay ()
	{
		StaticVariables.LevelEnd = true;
		StaticVariables.GameSuccess = true;
		Time.timeScale = 1;
		hidehud ();
		WinScreen.SetActive (true);
	}

	public void FailAnimPlay ()
	{
		StaticVariables.LevelEnd = true;
		hidehud ();
		FailScreen.SetActive (true);
	}

	void hidehud ()
	{
		CanvasButtons.SetActive (false);
		controls.SetActive (false);
		minimap.enabled = false;
	}
}
