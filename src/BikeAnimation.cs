using UnityEngine;

/// <summary>
/// Sits on the object tagged bikeplayer and plays its hit clip when the police car knocks the bike.
/// </summary>
public class BikeAnimation : MonoBehaviour {

	public string hitclip;

	public void bikehitwithotherbike ()
	{
		GetComponent<Animation> ().Play (hitclip);
	}
}
