/*
 * Runs a chase meter on level 7 only: each frame the distance from this object to the
 * Robber-tagged object lowers the distancebaar fill when close and raises it when far. An empty
 * bar ends the chase as busted, disabling the robber's AI and playing the win animation; a full
 * bar shows escaped and plays the fail animation. The shared flags isbusted and isAnimationActive
 * keep either outcome from starting twice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Distance : MonoBehaviour {
	public Image distancebaar;
	public GameObject busted,escaped,robber;
	public MainScript _mainscript;

	// Use this for initialization
	void Start () 
	{
		    	robber = GameObject.FindWithTag("Robber");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(StaticVariables.LevelCounter==7)
		{
			float dist = Vector3.Distance(gameObject.transform.position, robber.transform.position);
			// The three checks can overlap, so their rates add per frame: at 8 units the fill
			// drops 0.006, at 45 units it drops 0.002 and rises 0.001 for a net fall of 0.001, and
			// past 50 it only rises 0.001.
			if(dist<=10 && !StaticVariables.isAnimationActive && StaticVariables.paused)
			{
				distancebaar.fillAmount-= 0.004f;
			}
			if(dist<=50 && !StaticVariables.isAnimationActive && StaticVariables.paused)
			{
				distancebaar.fillAmount-= 0.002f;
			}
			if(dist>=40 && !StaticVariables.isAnimationActive && StaticVariables.paused)
			{
				print ("coming");
				distancebaar.fillAmount+= 0.001f;
			}

			// Image.fillAmount is clamped to the range 0 to 1, so the exact checks against 0 and 1
			// are met once the bar runs out or fills.
			if(distancebaar.fillAmount==0 && !StaticVariables.isbusted && !StaticVariables.isAnimationActive)
			{
				StaticVariables.isbusted=true;
				robber.GetComponent<AIDriverController>().enabled=false;
				robber.GetComponent<AIDriverMotor>().enabled=false;
				robber.GetComponent<AIRespawnController>().enabled=false;
				StartCoroutine(bustedimage2());

			}

			if(distancebaar.fillAmount==1 && !StaticVariables.isbusted && !StaticVariables.isAnimationActive)
			{
				StaticVariables.isAnimationActive=true;
				StaticVariables.isbusted=true;
				StartCoroutine(escapedimage());
			}
		}
		
		
	}
	IEnumerator bustedimage()
	{
		yield return new WaitForSeconds(1f);
		Time.timeScale = 0;
		busted.SetActive(true);
		_mainscript.CanvasButtons.SetActive(false);
		_mainscript.controls.SetActive(false);
		_mainscript.minimap.enabled=false;
		StaticVariables.Speed=0;
	}
	IEnumerator escapedimage()
	{
		yield return new WaitForSeconds(1f);
		escaped.SetActive(true);
		_mainscript.CanvasButtons.SetActive(false);
		_mainscript.controls.SetActive(false);
		_mainscript.minimap.enabled=false;
		StaticVariables.Speed=0;
		yield return new WaitForSeconds(2f);
	 	_mainscript.GetComponent<MainScript> ().FailAnimPlay ();
		StaticVariables.isAnimationActive=false;
	}
	IEnumerator bustedimage2()
	{
		yield return new WaitForSeconds(1.5f);
		print ("..............................................................");
		busted.SetActive(true);
		StaticVariables.isAnimationActive=true;
		yield return new WaitForSeconds(1.5f);
		print ("staticvariables.isanimactive is"+StaticVariables.isAnimationActive);
		_mainscript.GetComponent<MainScript> ().WinAnimPlay ();
		StaticVariables.isAnimationActive=false;

	}
}
