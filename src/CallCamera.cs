/*
 * Runs a timed camera sequence. Nine seconds after start it hides its own object and shows the
 * other camera. Twelve seconds later it hides that camera and clears the shared animation flag.
 */
using System.Collections;
using UnityEngine;

public class CallCamera : MonoBehaviour
{
	public GameObject cube;

	public GameObject cameraa;

	public GameObject maiincamera;

	public MainScript main;

	private void Start()
	{
		// The flag is set before the delay so it stays up for the whole sequence.
		StaticVariables.isAnimationActive = true;
		StartCoroutine(callcamera());
	}

	private void Update()
	{
	}

	private IEnumerator callcamera()
	{
		yield return new WaitForSeconds(9f);
		print("called");
		base.gameObject.SetActive(false);
		cameraa.SetActive(true);
		Invoke("camerafalse", 12f);
		print("called2");
	}

	private void camerafalse()
	{
		StaticVariables.isAnimationActive = false;
		cameraa.SetActive(false);
	}
}
