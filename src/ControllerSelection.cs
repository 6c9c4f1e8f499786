/*
 * Controller-choice screen: steering and mobcontroller store 1 or 2 in
 * StaticVariables.controllercounter and load LevelSelection, and backbtn returns to CarSelection.
 * Every handler needs the Main Camera's AudioScript that Start fetches.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerSelection : MonoBehaviour {
	
	AudioScript mAudioScript;
	// Use this for initialization
	void Start () 
	{
		mAudioScript=GameObject.Find("Main Camera").GetComponent<AudioScript>();
		mAudioScript.playMusic(-1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void steering()
	{
		mAudioScript.playButtonClickSound ();
		StaticVariables.controllercounter=1;
		Application.LoadLevel ("LevelSelection");
	}

	public void mobcontroller()
	{
		mAudioScript.playButtonClickSound ();
		StaticVariables.controllercounter=2;
		Application.LoadLevel ("LevelSelection");
	}
	public void backbtn()
	{
		mAudioScript.playButtonClickSound ();
		Application.LoadLevel("CarSelection");
	}
}
