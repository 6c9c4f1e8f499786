/*
 * Car selection screen driven by the shared CarId, which runs from 1 to 5. Each frame it shows the
 * car matching CarId and hides the rest. For cars 2 to 5 it also shows one lock overlay, and it
 * hides the previous button on car 1 and the next button on car 5. The forward and previous
 * handlers only change CarId and leave the redraw to Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour
{
	public GameObject previousbutton;

	public GameObject nextbutton;

	public GameObject loading;

	public GameObject lockedscreen;

	public Text text;

	public GameObject car1;

	public GameObject car2;

	public GameObject car3;

	public GameObject car4;

	public GameObject car5;

	public GameObject lock1;

	public GameObject lock2;

	public GameObject lock3;

	public GameObject lock4;

	public AudioScript mAudioScript;

	public bool isclicked;

	public int unlockedlevels;

	private void Start()
	{
		print(StaticVariables.CarId);
		// Click and music calls below depend on finding an AudioScript on the object named "Main
		// Camera".
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		mAudioScript.playMusic(-1);
	}

	private void Update()
	{
		// Read again every frame; a missing key returns PlayerPrefs' default of 0.
		unlockedlevels = PlayerPrefs.GetInt("UnlockedLevels");
		// Car 1 does not touch nextbutton, so it keeps whatever state an earlier CarId left it in.
		if (StaticVariables.CarId == 1)
		{
			previousbutton.SetActive(false);
			car1.SetActive(true);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			lock1.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
		}
		if (StaticVariables.CarId == 2)
		{
			previousbutton.SetActive(true);
			nextbutton.SetActive(true);
			car1.SetActive(false);
			car2.SetActive(true);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			// Locks are offset by one: lock1 goes with car 2, and lock4 with car 5.
			lock1.SetActive(true);
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
		}
		if (StaticVariables.CarId == 3)
		{
			previousbutton.SetActive(true);
			nextbutton.SetActive(true);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(true);
			car4.SetActive(false);
			car5.SetActive(false);
			lock1.SetActive(false);
			lock2.SetActive(true);
			lock3.SetActive(false);
			lock4.SetActive(false);
		}
		if (StaticVariables.CarId == 4)
		{
			previousbutton.SetActive(true);
			nextbutton.SetActive(true);
			car4.SetActive(true);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car5.SetActive(false);
			lock1.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(true);
			lock4.SetActive(false);
		}
		if (StaticVariables.CarId == 5)
		{
			previousbutton.SetActive(true);
			nextbutton.SetActive(false);
			car5.SetActive(true);
			car1.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car2.SetActive(false);
			lock1.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(true);
		}
	}

	public void ForwardPressed()
	{
		mAudioScript.playButtonClickSound();
		// This method has no upper bound; the limit comes from Update hiding nextbutton once CarId
		// reaches 5.
		StaticVariables.CarId++;
	}

	public void PreviousPressed()
	{
		mAudioScript.playButtonClickSound();
		// The lower bound likewise comes from Update hiding previousbutton at CarId 1.
		StaticVariables.CarId--;
	}

	public void BackPressed()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("MainMenuScene");
	}

	public void selectcontroller()
	{
		// The name must match a scene included in the build; the loading panel and click sound are
		// triggered after the load request.
		Application.LoadLevel("ControllerScreen");
		loading.SetActive(true);
		mAudioScript.playButtonClickSound();
	}
}
