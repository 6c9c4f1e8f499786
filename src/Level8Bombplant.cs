/*
 * Runs a character's bomb-plant sequence from collisions. At a bombplant marker it pauses its
 * hoMove, swaps the hand bomb for the floor bomb over 3 s, then resumes running. At collide2 it
 * stops, switches colliders and camera, and spawns smoke until blastfalse shows the fire 2 s
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level8Bombplant : MonoBehaviour
{

	public GameObject bombhand;

	public GameObject bombfloor;

	public GameObject collide2;

	public GameObject collide1;

	public GameObject smoke;

    public GameObject blastcamera;

    public GameObject fire;


    public bool startblast;
	
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (startblast)
		{
			// Runs every frame while startblast is set. At 60 frames per second, the 2 s before
			// blastfalse spawn about 120 copies, each destroyed after 0.5 s.
			GameObject smokecopy = Instantiate(smoke, transform.position, transform.rotation);
			Destroy(smokecopy, 0.5f);
		}
    }


	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.tag == "bombplant")
		{
			print ("collide.......................................................");
			gameObject.GetComponent<hoMove> ().Pause ();
			gameObject.GetComponent<Animation> ().Play ("Idle_Combat_Neck");
			StartCoroutine (bombplant ());
			// Retagging the marker keeps later contacts with it from pausing the character again.
			col.gameObject.tag = "Untagged";
		}

		if(col.gameObject.tag == "collide2")
		{
			print ("collide.......................................................");
			gameObject.GetComponent<hoMove> ().Stop ();
			gameObject.GetComponent<Animation> ().Play ("Idle_Combat_Neck");
			collide2.SetActive (true);
			collide1.SetActive (false);
			blastcamera.SetActive (true);
			startblast = true;
			Invoke ("blastfalse", 2);

		}
	}

    IEnumerator bombplant()
    {
	 yield return new WaitForSeconds(1.5f);
	 bombhand.SetActive(false);
	 bombfloor.SetActive(true);
	 yield return new WaitForSeconds(1.5f);
	 gameObject.GetComponent<hoMove>().Resume();
	 gameObject.GetComponent<Animation>().Play("Run");

   }

   public void blastfalse()
   {
	startblast = false;
	smoke.SetActive(false);
	fire.SetActive(true);
   }
}
