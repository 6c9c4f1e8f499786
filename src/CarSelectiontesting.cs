/*
 * Drives a car-selection screen: StaticVariables.CarId picks which of five car objects is shown,
 * and four lock overlays mark cars 2 to 5 as locked. The arrow handlers step CarId and show the
 * lock for the car moved to, while Update, running every frame, redraws the car and arrow
 * visibility from CarId and hides the locks the saved unlocked-level count allows.
 * selectcontroller reads which lock is still visible to either open the locked popup or load the
 * controller screen, and ok closes that popup. Sounds go through the AudioScript looked up in
 * Start, so Start must run before any button handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelectiontesting : MonoBehaviour {

	public GameObject previousbutton,nextbutton,loading,lockedscreen;
	public Text text;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	/// <summary>
	/// Each lock overlays one car: the arrow handlers show lock1 for car 2 up to lock4 for car 5,
	/// and no lock for car 1.
	/// </summary>
	public GameObject lock1;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	/// <summary>
	/// Looked up in Start rather than kept from the Inspector, so any value assigned there is
	/// replaced.
	/// </summary>
	public AudioScript mAudioScript;
	/// <summary>
	/// Set when the locked popup opens and cleared only by ok; while set, taps on a locked car do
	/// nothing, so the popup and its click sound fire once.
	/// </summary>
	public bool isclicked;
	public int unlockedlevels; 
	// Use this for initialization
	void Start () 
	{
		// GetInt returns 0 when the key was never saved, and 0 matches no branch in Update, so no
		// lock is hidden there.
		unlockedlevels=PlayerPrefs.GetInt("UnlockedLevels");
		print("unlockedlevels  "+unlockedlevels);
		print (StaticVariables.CarId); 
		mAudioScript = GameObject.Find ("Main Camera").GetComponent<AudioScript> ();
		mAudioScript.playMusic (-1);

	
	}
	
	// Update is called once per frame
	void Update () {

		// Counts 2, 3–5, 6–7 and 8 or more hide one to four locks; counts under 2 hide none. This
		// runs every frame, so a lock hidden here is hidden again right after the arrow buttons
		// show it.
		if(unlockedlevels>=2 && unlockedlevels<3)
		{
			lock1.SetActive(false);
		}
		else if(unlockedlevels>=3 && unlockedlevels<=5)
		{
			lock1.SetActive(false);
			lock2.SetActive(false);
		}
		else if(unlockedlevels>=6 && unlockedlevels<=7)
		{
			lock1.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(false);
		}
		else if(unlockedlevels>=8)
		{
			lock1.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
		}
		// Only CarId values 1 to 5 match; car 1 hides the previous arrow and car 5 hides the next
		// arrow, so the arrows stop at the ends. Any other value leaves the last shown car and
		// arrows as they were.
		if (StaticVariables.CarId == 1) 
		{	
			previousbutton.SetActive(false);
			car1.SetActive(true);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);


		}
		else if (StaticVariables.CarId == 2) 
		{	
			previousbutton.SetActive(true);
			nextbutton.SetActive(true);
			car1.SetActive(false);
			car2.SetActive(true);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			
		}
		else if (StaticVariables.CarId == 3) 
		{	
			previousbutton.SetActive(true);
			nextbutton.SetActive(true);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(true);
			car4.SetActive(false);
			car5.SetActive(false);
			
		}
		else if (StaticVariables.CarId == 4) 
		{	
			
			previousbutton.SetActive(true);
			nextbutton.SetActive(true);
			car4.SetActive(true);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car5.SetActive(false);
			
		}
		else if (StaticVariables.CarId == 5) 
		{	
			previousbutton.SetActive(true);
			nextbutton.SetActive(false);
			car5.SetActive(true);
			car1.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car2.SetActive(false);
			
		}

		
	}
	public void ForwardPressed ()
	{
		mAudioScript.playButtonClickSound();


		// CarId is raised before the lock choice, so the lock shown belongs to the car being moved
		// to: from car 2, CarId becomes 3 and only lock2 is shown. Update hides it again on the
		// next frame if unlockedlevels is 3 or more.
		StaticVariables.CarId++;

		if (StaticVariables.CarId == 1) 
		{	
			lock1.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
		}

		if (StaticVariables.CarId == 2) 
		{
			lock1.SetActive(true);
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);

		}
		if (StaticVariables.CarId == 3) 
		{
			lock1.SetActive(false);
			lock2.SetActive(true);
			lock3.SetActive(false);
			lock4.SetActive(false);
		}

		if (StaticVariables.CarId == 4) 
		{
			lock1.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(true);
			lock4.SetActive(false);
			
		}
		if (StaticVariables.CarId == 5) 
		{
			lock1.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(true);
			
		}

	}
	public void PreviousPressed ()
	{
		mAudioScript.playButtonClickSound();


		// Mirrors ForwardPressed after a decrease: from car 4, CarId becomes 3 and only lock2 is
		// shown; moving back to car 1 hides every lock.
		StaticVariables.CarId--;

		if (StaticVariables.CarId == 1) 
		{	
			lock1.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
		}
		
		if (StaticVariables.CarId == 2) 
		{
			lock1.SetActive(true);
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			
		}
		if (StaticVariables.CarId == 3) 
		{
			lock1.SetActive(false);
			lock2.SetActive(true);
			lock3.SetActive(false);
			lock4.SetActive(false);
		}
		
		if (StaticVariables.CarId == 4) 
		{
			lock1.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(true);
			lock4.SetActive(false);
			
		}
		if (StaticVariables.CarId == 5) 
		{
			lock1.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(true);
			
		}
	}
	public void BackPressed()
	{
		mAudioScript.playButtonClickSound();

		Application.LoadLevel("MainMenuScene");
	}
	public void ok()
	{
		mAudioScript.playButtonClickSound();

		lockedscreen.SetActive(false);
		// Clearing isclicked lets the next tap on a locked car open the popup again.
		isclicked=false;
	}
	/// <summary>
	/// Locks are checked from lock1 to lock4 and the first visible one picks the message; after an
	/// arrow press at most one lock is visible, the current car's, because the handlers hide all
	/// the others.
	/// </summary>
	public void selectcontroller()
	{
		if(lock1.activeInHierarchy && !isclicked)
		{
			isclicked=true;
			mAudioScript.playButtonClickSound();
			lockedscreen.SetActive(true);
			text.text="Unlock level 3 to unlock this car";
		}
		else if(lock2.activeInHierarchy && !isclicked)
		{
			isclicked=true;
			mAudioScript.playButtonClickSound();
			lockedscreen.SetActive(true);
			text.text="Unlock level 4 to unlock this car";
		}
		else if(lock3.activeInHierarchy && !isclicked)
		{
			isclicked=true;
			mAudioScript.playButtonClickSound();
			lockedscreen.SetActive(true);
			text.text="Unlock level 6 to unlock this car";
		}

		else if(lock4.activeInHierarchy && !isclicked)
		{
			isclicked=true;
			mAudioScript.playButtonClickSound();
			lockedscreen.SetActive(true);
			text.text="Unlock level 8 to unlock this car";
		}
		else if(!lock1.activeInHierarchy && !lock2.activeInHierarchy && !lock3.activeInHierarchy && !lock4.activeInHierarchy)
		{
			loading.SetActive(true);
			Application.LoadLevel("ControllerScreen");
			mAudioScript.playButtonClickSound();
		}
	}
	
	
}
