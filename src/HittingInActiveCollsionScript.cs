/*
 * Breaks apart the vehicle it hits when that vehicle is tagged Robber1. The children under the
 * vehicle's ChildrenofWheels object are detached as separate physics bodies, and the vehicle's
 * Rigidbody is thrown upward. The first hit on a vehicle also calls its onfire method and slows
 * time to 0.4 until Wait restores it. The vehicle's isalreadyhit flag limits that slow-down to
 * once per vehicle. cardestroy applies the same break-up to the vehicle that this object belongs
 * to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HittingInActiveCollsionScript : MonoBehaviour {

	float CollisionHitThreshold = 25; 
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update () 
	{

	}


	void OnCollisionEnter(Collision collision)
	{
		Debug.Log ("Collider Name is"+collision.collider.tag);


        if(collision.collider.gameObject.tag== "Robber1" && !collision.collider.gameObject.transform.GetComponentInParent<VehicleAlreadyHitCheckScript>().isalreadyhit)
			{
				print ("wait");
				collision.collider.gameObject.transform.GetComponentInParent<VehicleAlreadyHitCheckScript>().onfire();
            Time.timeScale = .4f;
            // WaitForSeconds runs on scaled time, so at a time scale of 0.4 the 1 s wait lasts
            // about 2.5 s of real time (1 / 0.4).
            StartCoroutine(Wait());
            collision.collider.gameObject.transform.GetComponentInParent<VehicleAlreadyHitCheckScript>().isalreadyhit = true;
				}

		// Runs on every Robber1 hit, not just the first; on later hits the parts are already
		// detached, so only the body force is applied again.
		if(collision.collider.gameObject.tag== "Robber1")
		{
			print ("colllider");
			var children = collision.collider.gameObject.transform.GetComponentInParent<VehicleAlreadyHitCheckScript>().gameObject.GetComponentInChildren<ChildrenofWheels>().gameObject;
			for (int i = children.transform.childCount - 1; i >= 0; i--) 
			{

				print ("colllider");
				// Each part gets a Rigidbody pushed along this object's up axis, a mass of 10 and
				// a BoxCollider, so it falls and collides on its own.
				children.transform.GetChild (i).gameObject.AddComponent<Rigidbody> ().AddForce(transform.up * 1000);
				children.transform.GetChild (i).gameObject.GetComponent<Rigidbody> ().mass = 10;
				children.transform.GetChild (i).transform.gameObject.AddComponent<BoxCollider> ();
			
				// Each child is unparented inside the loop, which shifts the later children down,
				// so the loop counts down from the last child.
				children.transform.GetChild (i).transform.SetParent (null);
			}
			Debug.Log ("Coming Inside Police Car Inactive Check................");
			Rigidbody body = collision.collider.gameObject.transform.GetComponentInParent<Rigidbody> ();
			body.mass = 300;
			body.AddForce (transform.up * 100000);
		}

	}

	void OnTriggerEnter (Collider other)
	{
        
    }

    public void cardestroy()
    {
        var children = transform.gameObject.transform.GetComponentInParent<VehicleAlreadyHitCheckScript>().gameObject.GetComponentInChildren<ChildrenofWheels>().gameObject;
        for (int i = children.transform.childCount - 1; i >= 0; i--)
        {

            print("colllider");
            children.transform.GetChild(i).gameObject.AddComponent<Rigidbody>().AddForce(transform.up * 1000);
            children.transform.GetChild(i).gameObject.GetComponent<Rigidbody>().mass = 10;
            children.transform.GetChild(i).transform.gameObject.AddComponent<BoxCollider>();

            children.transform.GetChild(i).transform.SetParent(null);
        }
        Rigidbody body = transform.gameObject.transform.GetComponentInParent<Rigidbody>();
        body.mass = 300;
        body.AddForce(transform.up * 100000);
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);
        Time.timeScale = 1f;
    }


}
