// Stand-in for hoMove, the third-party waypoint walker of the bikes and the bomb carrier, which can't be
// had: it walks its object along its waypoints at its speed from Start; Pause holds it, Resume goes on,
// Stop ends the walk. Written from the scripts' calls.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints = new Transform[0];
	public float speed = 5f;
	int next;
	bool paused;

	void Update ()
	{
		if (paused || next >= waypoints.Length)
		{
			return;
		}
		Vector3 target = waypoints[next].position;
		float left = Vector3.Distance(transform.position, target), step = speed * Time.deltaTime;
		transform.position = left <= step ? target : transform.position + (target - transform.position) * (step / left);
		next += left <= step ? 1 : 0;
	}

	public void Pause ()
	{
		paused = true;
	}

	public void Resume ()
	{
		paused = false;
	}

	public void Stop ()
	{
		next = waypoints.Length;
	}
}
