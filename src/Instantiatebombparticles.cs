using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class Instantiatebombparticles : MonoBehaviour
{
	public GameObject smoke;

	public Text blast;

	public bool isblast;

    public bool isblast2;

	int countdown = 6;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		// This counts down one step every 0.5 s starting from 6, showing 5 down to 0. The last
		// wait is not started once countdown reaches 0.
		if (!isblast)
		{
			isblast = true;
			countdown--;
			blast.text = " " + countdown;
			if(countdown > 0)
			{
				StartCoroutine(wait());
			}
		}
        // Once countdown is 0 this stays true, so a new smoke copy is spawned every frame from
        // then on.
        if(countdown <= 0)
        {
            isblast2 = true;
        }
        if (isblast2)
        {
            destroy();
            isblast2 = false;
        }

	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.5f);
		isblast = false;
    }
	public void destroy()
	{
		smoke.SetActive (true);
		// Each copy lives 0.5 s. Because smoke itself was activated first, the copies spawn
		// active.
		GameObject smokecopy = Instantiate(smoke, transform.position, transform.rotation);
		Destroy (smokecopy, 0.5f);
	}
}
