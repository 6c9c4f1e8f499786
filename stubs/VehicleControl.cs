// Stand-in for VehicleControl, the third-party vehicle physics of the player's car or truck, which can't
// be had: each frame it turns its object by steer and moves it forward by accel. Written from the scripts' calls.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public float accel;
	public float steer;

	void Update ()
	{
		transform.Rotate (0f, steer * 45f * Time.deltaTime, 0f);
		transform.position += transform.forward * (accel * 20f * Time.deltaTime);
	}
}
