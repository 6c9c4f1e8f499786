/*
 * Runs each level's opening cutscene and its capture logic, choosing the branch by
 * StaticVariables.LevelCounter. Start locks the player out by hiding the HUD, zeroing Speed,
 * muting the main camera's AudioListener and setting isAnimationActive. It then starts a timed
 * chain that swaps cameras and finally calls a restore method, which unmutes the listener and
 * shows the objective. During play, OnCollisionEnter reacts to what this object hits: robber hits
 * drain the thief bar under brief slow motion, and Update wrecks the robber once that bar is
 * empty. Prisoner and bike hits spawn a ragdoll or stop the bike, and the robber, prisoner and
 * level 2–3 bike captures end in MainScript.WinAnimPlay after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gameplay : MonoBehaviour {


	
	public GameObject ragdoll;
	public GameObject leveloneanim;
	public GameObject busted;
	public MainScript _mainscript;
	public TruckControls truck;
	public GameObject leveltwoarrow;
	public GameObject levelthree;
	public GameObject green;
	public GameObject green3;
	/// <summary>
	/// Set the first frame the thief bar reads zero, so the wreck sequence in Update runs once per
	/// scene instead of on every frame while the bar stays empty.
	/// </summary>
	public bool bustedactive;
	public GameObject maiincamera;
	public GameObject soundcamera;
	public GameObject cameraa;
	public GameObject cameraone;
	public GameObject leveltwocamera;
	public GameObject levelthreecamera;
	public GameObject bikescript;
	public GameObject robber;
	/// <summary>
	/// The robber's health, running from 1 down to 0. Image.fillAmount clamps to 0..1, so repeated
	/// subtraction in OnCollisionEnter reaches exactly 0, which is the value Update tests for.
	/// </summary>
	public Image thiefhealthbaar;
	public GameObject leveltwoprisonercamera;

	public GameObject level2animation;
	public GameObject levelthreeprisonercamera;
	public GameObject soundcamera3;
	public GameObject level3animation;
	public GameObject level4robbercamera;
	public GameObject soundcamera4;
	public GameObject fire4;
	public GameObject levelfivecamera;
	public GameObject levelfiveprisonercamera;
	public GameObject motorbike;
	public GameObject soundcamera5;
	public GameObject biker1;
	public GameObject Biker2;
	public GameObject ragdoll5;
	public GameObject animation;
	public GameObject levelsixrobbercamera;
	public GameObject soundcamera6;
	public GameObject fire;
	public GameObject levelsevenrobbercamera;
	public GameObject soundcamera7;
	public GameObject fire7;
	public GameObject leveleightrobbercamera;
	public GameObject fire8;
	public GameObject levelninerobbercamera;
	public GameObject fire9;
	public GameObject leveltenrobbercamera;
	public GameObject fire10;

	// Use this for initialization
	void Start ()
	{
		// These tag lookups replace any inspector values. FindWithTag returns null when no object
		// has the tag, and these fields are dereferenced only on the levels that use them:
		// bikescript on levels 2, 3 and 5, and robber on levels 4, 6 and 8–10.
		bikescript = GameObject.FindWithTag("bikeplayer");
		robber = GameObject.FindWithTag ("Robber");


		// Every level branch applies the same lockout. Its later restore method re-enables only
		// the AudioListener and the objective, plus some scene objects.
		if (StaticVariables.LevelCounter == 1)
		{
			StaticVariables.isAnimationActive = true;
			leveloneanim.SetActive(true);
			// On level 1, callcamera swaps cameraone for cameraa after 9 s, and camerafalse ends
			// the cutscene 5 s later, about 14 s in all.
			StartCoroutine(callcamera());
			_mainscript.CanvasButtons.SetActive (false);
			_mainscript.controls.SetActive (false);
			_mainscript.minimap.enabled = false;
			StaticVariables.Speed = 0;
			_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = false;
			truck.GetComponent<TruckControls> ().speed = false;
			print ("speed is" + StaticVariables.Speed);
		} 
		if (StaticVariables.LevelCounter == 2) {
			StaticVariables.isAnimationActive = true;
			StartCoroutine (leveltwocallcamera ());
			_mainscript.CanvasButtons.SetActive (false);
			_mainscript.controls.SetActive (false);
			_mainscript.minimap.enabled = false;
			StaticVariables.Speed = 0;
			_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = false;
		   
		}
		if (StaticVariables.LevelCounter == 3) {
			StaticVariables.isAnimationActive = true;
			StartCoroutine (levelthreecallcamera ());
			_mainscript.CanvasButtons.SetActive (false);
			_mainscript.controls.SetActive (false);
			_mainscript.minimap.enabled = false;
			StaticVariables.Speed = 0;
			_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = false;
		}

		// Level 4 skips the coroutine step and schedules levelfourcameraa to end the cutscene
		// after 7 s. Invoke finds the method by its name string, so renaming the method means
		// changing this string as well.
		if (StaticVariables.LevelCounter == 4) {
			StaticVariables.isAnimationActive = true;

			_mainscript.CanvasButtons.SetActive (false);
			_mainscript.controls.SetActive (false);
			_mainscript.minimap.enabled = false;
			StaticVariables.Speed = 0;
			_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = false;
			Invoke ("levelfourcameraa",7);
		}
		if (StaticVariables.LevelCounter == 5) {
			StaticVariables.isAnimationActive = true;
			StartCoroutine (levelfivecallcamera ());
			_mainscript.CanvasButtons.SetActive (false);
			_mainscript.controls.SetActive (false);
			_mainscript.minimap.enabled = false;
			StaticVariables.Speed = 0;
			_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = false;
		}
		if (StaticVariables.LevelCounter == 6) {
			StaticVariables.isAnimationActive = true;
			StartCoroutine (levelsixcallcamera ());
			_mainscript.CanvasButtons.SetActive (false);
			_mainscript.controls.SetActive (false);
			_mainscript.minimap.enabled = false;
			StaticVariables.Speed = 0;
			_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = false;
		}
		if (StaticVariables.LevelCounter == 7) {
			StaticVariables.isAnimationActive = true;
			StartCoroutine (levelsevencallcamera ());
			_mainscript.CanvasButtons.SetActive (false);
			_mainscript.controls.SetActive (false);
			_mainscript.minimap.enabled = false;
			StaticVariables.Speed = 0;
			_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = false;
		}
		if (StaticVariables.LevelCounter == 8) {
			StaticVariables.isAnimationActive = true;
			StartCoroutine (leveleightcallcamera ());
			_mainscript.CanvasButtons.SetActive (false);
			_mainscript.controls.SetActive (false);
			_mainscript.minimap.enabled = false;
			StaticVariables.Speed = 0;
			_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = false;
		}
		if (StaticVariables.LevelCounter == 9) {
			StaticVariables.isAnimationActive = true;
			StartCoroutine (levelninecallcamera ());
			_mainscript.CanvasButtons.SetActive (false);
			_mainscript.controls.SetActive (false);
			_mainscript.minimap.enabled = false;
			StaticVariables.Speed = 0;
			_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = false;
		}
		if (StaticVariables.LevelCounter == 10) {
			StaticVariables.isAnimationActive = true;
			StartCoroutine (leveltencallcamera ());
			_mainscript.CanvasButtons.SetActive (false);
			_mainscript.controls.SetActive (false);
			_mainscript.minimap.enabled = false;
			StaticVariables.Speed = 0;
			_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = false;
		}
	}

	// Update is called once per frame

	void Update()
	{

		// Robber levels 4, 6 and 8–10 each run the same wreck sequence, and only the fire object
		// they switch on differs.
		if (StaticVariables.LevelCounter == 4) {
			if (thiefhealthbaar.fillAmount == 0 && !bustedactive) {
				bustedactive = true;
				// Untagging the robber stops the "Robber" branches of OnCollisionEnter from
				// draining the bar any further, and FindWithTag("Robber") no longer finds it.
				robber.tag = "Untagged";

				// With its driver, motor and respawn components disabled, the vehicle is moved by
				// physics alone.
				robber.GetComponent<AIDriverController> ().enabled = false;

				robber.GetComponent<AIDriverMotor> ().enabled = false;
				robber.GetComponent<AIRespawnController> ().enabled = false;
				// Finds the first ChildrenofWheels on the robber or its children. If there is
				// none, the call returns null and the .gameObject access throws.
				GameObject wheels = robber.transform.GetComponentInChildren <ChildrenofWheels>().gameObject;
				// Each child gets its own body and collider and is then unparented so it flies off
				// freely. Detaching moves the later children down a slot, so the loop walks from the
				// last child down.
				for (int i = wheels.transform.childCount - 1; i >= 0; i--) {
					print ("colllider");
					// The push uses transform.up, which is this Gameplay object's up axis, not the
					// robber's. Each wheel gets a mass of 10.
					wheels.transform.GetChild (i).gameObject.AddComponent<Rigidbody> ().AddForce (transform.up * 1000);
					wheels.transform.GetChild (i).gameObject.GetComponent<Rigidbody> ().mass = 10;
					wheels.transform.GetChild(i).transform.gameObject.AddComponent<BoxCollider>();
					wheels.transform.GetChild (i).transform.SetParent (null);
				}
				// The robber's body is made heavy, at mass 300, and pushed up hard along the same
				// axis to launch the wreck.
				Rigidbody robberbody = robber.transform.GetComponent<Rigidbody> ();
				robberbody.mass = 300;
				robberbody.AddForce (transform.up * 100000);
				fire4.SetActive (true);
				// robberbusted is shared by every robber level; only the fire object differs
				// between them.
				StartCoroutine (robberbusted ());
				print ("collide");
				// Speed is zeroed again so the player stays still through the busted sequence that
				// follows.
				StaticVariables.Speed = 0;

			}
		}
		if (StaticVariables.LevelCounter == 6) {
			if (thiefhealthbaar.fillAmount == 0 && !bustedactive) {
				bustedactive = true;
				robber.GetComponent<AIDriverController> ().enabled = false;

				robber.GetComponent<AIDriverMotor> ().enabled = false;
				robber.GetComponent<AIRespawnController> ().enabled = false;
				robber.tag = "Untagged";
				GameObject wheels = robber.transform.GetComponentInChildren <ChildrenofWheels>().gameObject;
				for (int i = wheels.transform.childCount - 1; i >= 0; i--) {
					print ("colllider");
					wheels.transform.GetChild (i).gameObject.AddComponent<Rigidbody> ().AddForce (transform.up * 1000);
					wheels.transform.GetChild (i).gameObject.GetComponent<Rigidbody> ().mass = 10;
					wheels.transform.GetChild(i).transform.gameObject.AddComponent<BoxCollider>();
					wheels.transform.GetChild (i).transform.SetParent (null);
				}
				Rigidbody robberbody = robber.transform.GetComponent<Rigidbody> ();
				robberbody.mass = 300;
				robberbody.AddForce (transform.up * 100000);
				fire.SetActive (true);
				StartCoroutine (robberbusted ());
				print ("collide");
				StaticVariables.Speed = 0;

			}
		}
		// Levels 8–10 share one branch, and the inner checks pick one fire object by level.
		if (StaticVariables.LevelCounter == 8 || StaticVariables.LevelCounter == 9 || StaticVariables.LevelCounter == 10)
		{
			if (thiefhealthbaar.fillAmount == 0 && !bustedactive)
			{
				bustedactive = true;
				robber.tag = "Untagged";
				robber.GetComponent<AIDriverController>().enabled = false;

				robber.GetComponent<AIDriverMotor>().enabled = false;
				robber.GetComponent<AIRespawnController>().enabled = false;
				GameObject wheels = robber.transform.GetComponentInChildren<ChildrenofWheels>().gameObject;
				for (int i = wheels.transform.childCount - 1; i >= 0; i--)
				{
					print("colllider");
					wheels.transform.GetChild(i).gameObject.AddComponent<Rigidbody>().AddForce(transform.up * 1000);
					wheels.transform.GetChild(i).gameObject.GetComponent<Rigidbody>().mass = 10;
					wheels.transform.GetChild(i).transform.gameObject.AddComponent<BoxCollider>();
					wheels.transform.GetChild(i).transform.SetParent(null);
				}
				Rigidbody robberbody = robber.transform.GetComponent<Rigidbody>();
				robberbody.mass = 300;
				robberbody.AddForce(transform.up * 100000);
				if (StaticVariables.LevelCounter == 8)
				{
					fire8.SetActive(true);
				}
				if (StaticVariables.LevelCounter == 9)
				{
					fire9.SetActive(true);
				}
				if (StaticVariables.LevelCounter == 10)
				{
					fire10.SetActive(true);
				}
				StartCoroutine(robberbusted());
				print("collide");
				StaticVariables.Speed = 0;

			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
	}


	/// <summary>
	/// Each branch tests both the level and the other object's tag. Only on level 5 can two
	/// branches apply, and they test different tags.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Robber" && StaticVariables.LevelCounter == 4) {
			StaticVariables.isAnimationActive = true;

			// At 0.15 per hit, a full bar empties on the 7th hit on level 4. After six hits, 1 − 6
			// × 0.15 leaves about 0.1, and the next hit goes below 0 and clamps to 0.
			thiefhealthbaar.fillAmount -= 0.15f;
			// Each robber hit plays in slow motion; endslowmotion restores normal speed after one
			// second of scaled time, since WaitForSeconds is scaled, so about 3.3 real seconds at
			// 0.3.
			Time.timeScale = 0.3f;
			print (".............................................." + Time.timeScale);
			// Every hit starts its own endslowmotion. With overlapping hits, the earliest
			// coroutine to finish sets timeScale back to 1 even if a later hit is still inside its
			// second.
			StartCoroutine (endslowmotion ());
		}
		if (col.gameObject.tag == "Robber" && StaticVariables.LevelCounter == 7) {
			// Unlike level 4, a hit here clears isAnimationActive. At 0.001 per hit, about 1000
			// hits empty the bar.
			StaticVariables.isAnimationActive =false;

			thiefhealthbaar.fillAmount -= 0.001f;
			Time.timeScale = 0.3f;
			print (".............................................." + Time.timeScale);
			StartCoroutine (endslowmotion ());
		}
		if (col.gameObject.tag == "Robber" && StaticVariables.LevelCounter == 6) {
			StaticVariables.isAnimationActive =false;
			// At 0.01 per hit, about 100 hits empty the bar and trigger the level 6 wreck in
			// Update.
			thiefhealthbaar.fillAmount -= 0.01f;
			Time.timeScale = 0.3f;
			print (".............................................." + Time.timeScale);
			StartCoroutine (endslowmotion ());
		}
		if (StaticVariables.LevelCounter ==1 && col.gameObject.tag == "Prisoner") {

			// The prisoner is hidden and a ragdoll is spawned at its pose. The ragdoll is made
			// non-kinematic so physics throws it, while this object's own body turns kinematic and
			// stops.
			col.gameObject.SetActive (false);
			GameObject ragdollcopy = Instantiate(ragdoll,col.transform.position,  col.transform.rotation) ;


			ragdollcopy.GetComponent<Rigidbody> ().isKinematic = false;
			GetComponent<Rigidbody> ().isKinematic = true;
			// This branch leaves timeScale at 0.3. winanim's 3 s wait is scaled time, so the win
			// animation starts after about 10 real seconds.
			Time.timeScale = 0.3f;
			Destroy (ragdollcopy,3);
			StartCoroutine (winanim ());

		}
		if (StaticVariables.LevelCounter == 2 && col.gameObject.tag == "bike") {


			green.SetActive (false);
			leveltwoarrow.SetActive (false);
			// The bike's hoMove is stopped and BikeAnimation plays the crash. bustedimage then
			// shows the busted overlay and the win after 6 s in total.
			col.gameObject.GetComponent<hoMove> ().Stop ();
			bikescript.GetComponent<BikeAnimation> ().bikehitwithotherbike ();
			StartCoroutine (bustedimage ());

		}
		if (StaticVariables.LevelCounter == 3 && col.gameObject.tag == "bike") {

			green3.SetActive (false);
			levelthree.SetActive (false);
			col.gameObject.GetComponent<hoMove> ().Stop ();
			bikescript.GetComponent<BikeAnimation> ().bikehitwithotherbike ();
			StartCoroutine (bustedimage ());

		}
		if (StaticVariables.LevelCounter == 5) {
			if (col.gameObject.tag == "bike") {
				green3.SetActive (false);
				// Untagging the bike stops later contacts from re-entering this branch, so
				// bikerone and its Target increment run once per bike.
				col.gameObject.tag = "Untagged";
				levelthree.SetActive (false);
				col.gameObject.GetComponent<hoMove> ().Stop ();
				bikescript.GetComponent<BikeAnimation> ().bikehitwithotherbike ();
				StartCoroutine (bikerone ());

			}
			if (col.gameObject.tag == "Prisoner") {

				col.gameObject.SetActive (false);
				col.gameObject.tag = "Untagged";
				// Level 5 uses its own ragdoll5 prefab and, unlike level 1, sets no slow motion,
				// so winanim's 3 s is real time here.
				GameObject ragdollcopy = Instantiate(ragdoll5,col.transform.position,  col.transform.rotation) ;


				ragdollcopy.GetComponent<Rigidbody> ().isKinematic = false;
				GetComponent<Rigidbody> ().isKinematic = true;

				Destroy (ragdollcopy,3);
				StartCoroutine (winanim ());

			}
		}
		if (StaticVariables.LevelCounter == 8 || StaticVariables.LevelCounter == 9 || StaticVariables.LevelCounter == 10)
		{
			if (col.gameObject.tag == "Robber")
			{
				StaticVariables.isAnimationActive = false;
				// At 0.002 per hit, levels 8–10 need about 500 hits to empty the bar.
				thiefhealthbaar.fillAmount -= 0.002f;
				Time.timeScale = 0.3f;
				StartCoroutine(endslowmotion());
			}
		}


	}


	/// <summary>
	/// After 3 s, biker1 is replaced by Biker2 at the same spot, and the level's Target count goes
	/// up by one.
	/// </summary>
	IEnumerator bikerone()
	{
		yield return new WaitForSeconds (3);
		// Biker2 is moved before it is activated, so it appears where biker1 was and not at its
		// own start position.
		Biker2.transform.position = biker1.transform.position;
		biker1.SetActive (false);
		StaticVariables.Target++;
		Biker2.SetActive (true);
		print ("Target is .........................."+StaticVariables.Target);
		motorbike.SetActive (false);

	}
	IEnumerator endslowmotion()
	{
		yield return new WaitForSeconds (1);
		// Sets 1 whatever the current scale is, so a pending call also cancels any slow motion
		// started after it.
		Time.timeScale = 1;
	}

	public void horn()
	{
		// Each call flips the shared flag, so two calls return it to its previous value.
		StaticVariables.ishornpressed = !StaticVariables.ishornpressed;
		print ("staticvar" + StaticVariables.ishornpressed);
	}

	/// <summary>
	/// Level 1 cutscene step, with callcamera followed by camerafalse. The two camera objects are
	/// swapped so that cameraa takes over from cameraone.
	/// </summary>
	IEnumerator callcamera()
	{
		yield return new WaitForSeconds(9);
		print ("called");
		cameraone.SetActive (false);
		cameraa.SetActive (true);
		Invoke ("camerafalse", 5);
	}
	/// <summary>
	/// Level 2 takes 8 s here, then 5 s more until leveltwocameraa restores play, 13 s in total.
	/// </summary>
	IEnumerator leveltwocallcamera()
	{
		yield return new WaitForSeconds(8);
		print ("called");
		leveltwoprisonercamera.SetActive (false);
		level2animation.SetActive (false);
		leveltwocamera.SetActive (true);
		Invoke ("leveltwocameraa", 5);
	}
	/// <summary>
	/// Level 3 takes 8 s here, then 3 s more until levelthreecameraa, 11 s in total.
	/// </summary>
	IEnumerator levelthreecallcamera()
	{
		yield return new WaitForSeconds(8);
		print ("called");
		levelthreeprisonercamera.SetActive (false);
		level3animation.SetActive (false);
		levelthreecamera.SetActive (true);
		Invoke ("levelthreecameraa", 3);
	}
	/// <summary>
	/// After 5 s this only hides the level 4 robber camera. It restores neither the listener nor
	/// the objective.
	/// </summary>
	IEnumerator levelfourcallcamera()
	{
		yield return new WaitForSeconds(5);
		print ("called");

		level4robbercamera.SetActive (false);
	}
	/// <summary>
	/// Level 5 has the longest intro, 20 s here and 4 s until levelfivecameraa.
	/// </summary>
	IEnumerator levelfivecallcamera()
	{
		yield return new WaitForSeconds(20);
		print ("called");
		levelfiveprisonercamera.SetActive (false);
		levelfivecamera.SetActive (true);

		Invoke ("levelfivecameraa", 4);
	}
	/// <summary>
	/// Levels 6–10 end their cutscene inside the coroutine itself, with no second camera stage and
	/// no Invoke.
	/// </summary>
	IEnumerator levelsixcallcamera()
	{
		yield return new WaitForSeconds(8);
		print ("called");

		levelsixrobbercamera.SetActive (false);
		StaticVariables.isAnimationActive = false;
		_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = true;
		_mainscript.Objective.SetActive (true);
		soundcamera6.SetActive (false);
	}
	IEnumerator levelsevencallcamera()
	{
		yield return new WaitForSeconds(9);
		print ("called");
		levelsevenrobbercamera.SetActive (false);
		StaticVariables.isAnimationActive = false;
		_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = true;
		_mainscript.Objective.SetActive (true);
		soundcamera7.SetActive (false);
	}	
	/// <summary>
	/// Levels 8–10 hide no sound camera. Their waits are 9, 10 and 9 s.
	/// </summary>
	IEnumerator leveleightcallcamera()
	{
		yield return new WaitForSeconds(9);
		print ("called");
		leveleightrobbercamera.SetActive (false);
		StaticVariables.isAnimationActive = false;
		_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = true;
		_mainscript.Objective.SetActive (true);
	}	
	IEnumerator levelninecallcamera()
	{
		yield return new WaitForSeconds(10);
		print ("called");
		levelninerobbercamera.SetActive (false);
		StaticVariables.isAnimationActive = false;
		_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = true;
		_mainscript.Objective.SetActive (true);
	}	
	IEnumerator leveltencallcamera()
	{
		yield return new WaitForSeconds(9);
		print ("called");
		leveltenrobbercamera.SetActive (false);
		StaticVariables.isAnimationActive = false;
		_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = true;
		_mainscript.Objective.SetActive (true);
	}	

	/// <summary>
	/// Ends the level 1 cutscene by clearing isAnimationActive, unmuting the main listener that
	/// Start disabled, hiding the sound camera and showing the objective. CanvasButtons and
	/// controls are not turned back on here.
	/// </summary>
	void camerafalse()
	{
		StaticVariables.isAnimationActive = false;
		cameraa.SetActive (false);
		_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = true;
		soundcamera.SetActive (false);
		_mainscript.Objective.SetActive (true);
	}
	void leveltwocameraa()
	{
		StaticVariables.isAnimationActive = false;
		leveltwocamera.SetActive (false);
		_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = true;
		_mainscript.Objective.SetActive (true);
	}
	void levelthreecameraa()
	{
		StaticVariables.isAnimationActive = false;
		levelthreecamera.SetActive (false);
		_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = true;
		_mainscript.Objective.SetActive (true);
		soundcamera3.SetActive (false);
	}
	/// <summary>
	/// Ends the level 4 cutscene 7 s after Start, through the Invoke there.
	/// </summary>
	void levelfourcameraa()
	{
		StaticVariables.isAnimationActive = false;
		level4robbercamera.SetActive (false);
		_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = true;
		_mainscript.Objective.SetActive (true);
		soundcamera4.SetActive (false);
	}
	/// <summary>
	/// Ends the level 5 cutscene and also hides the intro animation object.
	/// </summary>
	void levelfivecameraa()
	{
		StaticVariables.isAnimationActive = false;
		levelfivecamera.SetActive (false);
		_mainscript.MainCamera.GetComponent<AudioListener> ().enabled = true;
		_mainscript.Objective.SetActive (true);
		soundcamera5.SetActive (false);
		animation.SetActive (false);
	}

	/// <summary>
	/// The flag is set at once, before the 3 s wait, so other scripts see the animation as active
	/// while the crash plays out. The HUD is hidden and the overlay shown only after that wait.
	/// </summary>
	IEnumerator bustedimage()
	{
		StaticVariables.isAnimationActive = true;
		yield return new WaitForSeconds(3);
		_mainscript.CanvasButtons.SetActive (false);
		_mainscript.controls.SetActive (false);
		_mainscript.minimap.enabled = false;
		busted.SetActive (true);
		yield return new WaitForSeconds(3);
		print ("staticvariables.isanimactive is"+StaticVariables.isAnimationActive);
		// The win animation starts 6 s after the bike hit, and the flag is cleared right after it.
		_mainscript.GetComponent<MainScript> ().WinAnimPlay ();
		StaticVariables.isAnimationActive = false;


	}
	/// <summary>
	/// Shows the busted overlay 3 s after the wreck and starts the win animation 2 s later. All of
	/// these waits are in scaled time.
	/// </summary>
	IEnumerator robberbusted()
	{
		yield return new WaitForSeconds(3);
		busted.SetActive (true);
		StaticVariables.isAnimationActive = true;
		yield return new WaitForSeconds(2);
		print ("staticvariables.isanimactive is"+StaticVariables.isAnimationActive);
		StaticVariables.isAnimationActive = false;
		_mainscript.GetComponent<MainScript> ().WinAnimPlay ();
		StaticVariables.Speed = 0;
	}

	/// <summary>
	/// Used by both prisoner branches. Because of the slow motion left by level 1, its 3 s lasts
	/// about 10 real seconds there, but only 3 on level 5.
	/// </summary>
	IEnumerator winanim()
	{
		yield return new WaitForSeconds(3);
		_mainscript.GetComponent<MainScript> ().WinAnimPlay ();
	}
}
