/*
 * Drives the passenger stops of a truck level. Start reads the current level's objective object.
 * Checkpoint triggers and pickup or drop-off collisions then advance StaticVariables.Counter and
 * reveal the next child of that object. Pickup and drop-off branches are chosen by
 * StaticVariables.LevelCounter and, on levels with two stops, by StaticVariables.LevelAnims; each
 * branch starts a cutscene object and timed coroutines. While either cutscene object is active,
 * Update hides the driving UI and zeroes speed every frame. The coroutines later hide the
 * cutscene, clear isAnimationActive and raise LevelAnims, so the level's next stop takes the next
 * branch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gameplaytwo : MonoBehaviour
{
    /// <summary>
    /// Pickup cutscene root. Update freezes the UI and truck while it is active in the hierarchy,
    /// and EnterAnimCamera turns it off after 6 s.
    /// </summary>
    public GameObject enteranim;

    /// <summary>
    /// Drop-off cutscene root, watched by Update the same way and turned off by LeaveAnimCamera
    /// after 7 s.
    /// </summary>
    public GameObject LeaveAnim;

    /// <summary>
    /// Refilled in Start with LevelObject's children in sibling order; StaticVariables.Counter
    /// indexes into it, and each stop switches on the entry at the new Counter.
    /// </summary>
    public GameObject[] RunTimeChilds;

   

    /// <summary>
    /// Switched off at pickups at index LevelCounter minus 2 or 3, depending on level and stop; for
    /// example level 7 uses 4, and level 8's two stops use 5 and 6.
    /// </summary>
    public GameObject[] OffObjects;

    /// <summary>
    /// Switched on at drop-offs at index LevelCounter minus 2 to 5; for example level 2 uses 0,
    /// level 6 uses 2 then 3, level 9 uses 4 then 5, and level 10 uses 6.
    /// </summary>
    public GameObject[] OnObjects;

    /// <summary>
    /// Overwritten in Start, so a value set in the Inspector does not survive.
    /// </summary>
    public GameObject LevelObject;

    /// <summary>
    /// The enter and leave figures are switched on only by the stop branches;
    /// ResetAnimationCoroutine and ResetAnimationCoroutine2 switch some of them off again.
    /// </summary>
    public GameObject enterfemaleone;

    public GameObject leavefeamelone;

    public GameObject enterprisoner;

    public GameObject enternewsreader;

    public GameObject entermale01;

    public GameObject leaveprisoner;

    public GameObject leavenewsreader;

    public GameObject leavemale01;

    public GameObject leavenewsreadercopy;

    public GameObject parking;

    public TruckControls truck;

    public MainScript _mainscript;

    void Start()
    {
        // LevelCounter is 1-based, so level 1 reads Objectives[0]; a LevelCounter of 0, or one
        // past the array, throws here.
        LevelObject = _mainscript.GetComponent<MainScript>().Objectives[StaticVariables.LevelCounter - 1];

        // The array is sized once from the child count, so children added later get no slot.
        RunTimeChilds = new GameObject[LevelObject.transform.childCount];

        for (int i = 0; i < LevelObject.transform.childCount; i++)
        {
            RunTimeChilds[i] = LevelObject.transform.GetChild(i).gameObject;
        }
    }


    void Update()
    {
        // Re-applies the freeze on every frame of the cutscene rather than only once.
        if (enteranim.activeInHierarchy == true || LeaveAnim.activeInHierarchy == true)
        {
            _mainscript.CanvasButtons.SetActive(false);
            _mainscript.controls.SetActive(false);
            _mainscript.minimap.enabled = false;
            // Speed is cut both in the shared StaticVariables value and in the truck's own flag.
            StaticVariables.Speed = 0;
            truck.GetComponent<TruckControls>().speed = false;
            print("speed is" + StaticVariables.Speed);
        }

    }

    private void OnTriggerEnter(Collider other)
    {
        // A checkpoint hides itself and reveals the next objective child. With Counter at 3 it
        // becomes 4 and RunTimeChilds[4] is enabled. Counter must stay below the child count, or
        // the index throws.
        if (other.gameObject.tag == "checkpoint")
        {
            // Deactivating the checkpoint keeps it from firing again and advancing Counter twice.
            other.gameObject.SetActive(false);
            StaticVariables.Counter++;
            RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
        }

    }

    private void OnCollisionEnter(Collision col)
    {
        // A target hit ends the level through MainScript's win animation; a Character hit ends it
        // through the fail animation.
        if (col.gameObject.tag == "target")
        {
            _mainscript.GetComponent<MainScript>().WinAnimPlay();
            
        }

        if (col.gameObject.tag == "Character")
        {
            print("fail");
            _mainscript.GetComponent<MainScript>().FailAnimPlay();
           
        }

        // A pickup halts the truck's Rigidbody and sets its drag to 250000, so it cannot keep
        // rolling during the cutscene. Past this point, only LevelCounter values 2, 4, 5, 7, 8 and
        // 10 do anything.
        if (col.gameObject.tag == "enterpessenger")
        {
            gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            gameObject.GetComponent<Rigidbody>().drag = 250000;

            // Every pickup branch follows one pattern. It sets isAnimationActive, hides the pickup
            // object and advances Counter to reveal the next objective. It then shows the boarding
            // figures and enteranim, starts EnterAnimCamera and animactive, and switches off one
            // OffObjects entry, here OffObjects[0].
            if (StaticVariables.LevelCounter == 2)
            {
                StaticVariables.isAnimationActive = true;
                StartCoroutine(animactive());
                // Hiding the pickup object keeps a second contact from running this branch again.
                col.gameObject.SetActive(false);
                StaticVariables.Counter++;
                RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                enterfemaleone.SetActive(true);
                enteranim.SetActive(true);
                StartCoroutine(EnterAnimCamera());
                OffObjects[StaticVariables.LevelCounter - 2].SetActive(false);
            }

            // Level 4 boards two figures at one stop and switches off OffObjects[2].
            if (StaticVariables.LevelCounter == 4)
            {
                StaticVariables.isAnimationActive = true;
                col.gameObject.SetActive(false);
                StartCoroutine(animactive());
                StaticVariables.Counter++;
                RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                enterprisoner.SetActive(true);
                enternewsreader.SetActive(true);
                enteranim.SetActive(true);
                StartCoroutine(EnterAnimCamera());
                OffObjects[StaticVariables.LevelCounter - 2].SetActive(false);
            }

            // Level 5 has two pickup stops. The inner tests are separate ifs, but only one matches
            // per collision, because LevelAnims changes only when EnterAnimCamera finishes 6 s
            // later.
            if (StaticVariables.LevelCounter == 5)
            {
                // LevelAnims picks which stop of a multi-stop level this is. EnterAnimCamera
                // raises it 6 s after the cutscene starts, so a second pickup hit inside that
                // window replays branch 0.
                if (StaticVariables.LevelAnims == 0)
                {
                    StaticVariables.isAnimationActive = true;
                    col.gameObject.SetActive(false);

                    StaticVariables.Counter++;
                    StartCoroutine(animactive());
                    RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                    enterfemaleone.SetActive(true);
                    enternewsreader.SetActive(true);
                    enteranim.SetActive(true);
                    print("enteranim is" + StaticVariables.LevelAnims);
                    StartCoroutine(EnterAnimCamera());
                    StaticVariables.isAnimationActive = true;
                    print("animactive" + StaticVariables.isAnimationActive);
                    // Only first stops schedule ResetAnimationCoroutine, which hides the female,
                    // newsreader and male boarding figures at 6.5 s.
                    StartCoroutine(ResetAnimationCoroutine());


                    // Level 5's first stop uses offset 3 (index 2), while its second stop below
                    // uses offset 2 (index 3).
                    OffObjects[StaticVariables.LevelCounter - 3].SetActive(false);


                }

                // Reached on the level's next pickup once LevelAnims is 1; this stop boards the
                // male and prisoner figures.
                if (StaticVariables.LevelAnims == 1)
                {
                    StaticVariables.isAnimationActive = true;
                    col.gameObject.SetActive(false);
                    StartCoroutine(animactive());
                    StaticVariables.Counter++;
                    RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                    entermale01.SetActive(true);
                    enterprisoner.SetActive(true);
                    enteranim.SetActive(true);
                    StaticVariables.isAnimationActive = true;
                    print("enteranim is" + StaticVariables.LevelAnims);
                    StartCoroutine(EnterAnimCamera());
                    print(StaticVariables.LevelCounter);
                    print("animactive" + StaticVariables.isAnimationActive);
                    OffObjects[StaticVariables.LevelCounter - 2].SetActive(false);
                    print("off");
                }
            }

            // Level 7 has a single pickup and uses offset 3, so it switches off OffObjects[4].
            if (StaticVariables.LevelCounter == 7)
            {
                StaticVariables.isAnimationActive = true;
                col.gameObject.SetActive(false);
                StartCoroutine(animactive());
                StaticVariables.Counter++;
                RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                enterfemaleone.SetActive(true);
                enternewsreader.SetActive(true);
                enteranim.SetActive(true);
                StartCoroutine(EnterAnimCamera());
                OffObjects[StaticVariables.LevelCounter - 3].SetActive(false);
            }

            // Level 8 mirrors level 5's two-stop layout. The first stop boards the male and
            // newsreader and switches off OffObjects[5]; the second boards the prisoner and
            // switches off OffObjects[6].
            if (StaticVariables.LevelCounter == 8)
            {
                if (StaticVariables.LevelAnims == 0)
                {
                    StaticVariables.isAnimationActive = true;
                    col.gameObject.SetActive(false);

                    StaticVariables.Counter++;
                    RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                    entermale01.SetActive(true);
                    StartCoroutine(animactive());
                    enternewsreader.SetActive(true);
                    enteranim.SetActive(true);
                    print("enteranim is" + StaticVariables.LevelAnims);
                    StartCoroutine(EnterAnimCamera());
                    StaticVariables.isAnimationActive = true;
                    print("animactive" + StaticVariables.isAnimationActive);
                    StartCoroutine(ResetAnimationCoroutine());


                    OffObjects[StaticVariables.LevelCounter - 3].SetActive(false);


                }

                if (StaticVariables.LevelAnims == 1)
                {
                    StaticVariables.isAnimationActive = true;
                    col.gameObject.SetActive(false);

                    StaticVariables.Counter++;
                    RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                    StartCoroutine(animactive());
                    enterprisoner.SetActive(true);
                    enteranim.SetActive(true);
                    StaticVariables.isAnimationActive = true;
                    print("enteranim is" + StaticVariables.LevelAnims);
                    StartCoroutine(EnterAnimCamera());
                    print(StaticVariables.LevelCounter);
                    print("animactive" + StaticVariables.isAnimationActive);
                    OffObjects[StaticVariables.LevelCounter - 2].SetActive(false);
                }
            }



            // Level 10 uses the same two-stop layout, with OffObjects[7] then OffObjects[8]. After
            // both stops LevelAnims has been raised twice, and the level 10 drop-off below does
            // not test it.
            if (StaticVariables.LevelCounter == 10)
            {

                if (StaticVariables.LevelAnims == 0)
                {
                    StaticVariables.isAnimationActive = true;
                    col.gameObject.SetActive(false);

                    StaticVariables.Counter++;
                    StartCoroutine(animactive());
                    RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                    entermale01.SetActive(true);
                    enternewsreader.SetActive(true);
                    enteranim.SetActive(true);
                    print("enteranim is" + StaticVariables.LevelAnims);
                    StartCoroutine(EnterAnimCamera());
                    StaticVariables.isAnimationActive = true;
                    print("animactive" + StaticVariables.isAnimationActive);
                    StartCoroutine(ResetAnimationCoroutine());


                    OffObjects[StaticVariables.LevelCounter - 3].SetActive(false);


                }

                if (StaticVariables.LevelAnims == 1)
                {
                    StaticVariables.isAnimationActive = true;
                    col.gameObject.SetActive(false);
                    StaticVariables.Counter++;
                    RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                    StartCoroutine(animactive());
                    enterprisoner.SetActive(true);
                    enteranim.SetActive(true);
                    StaticVariables.isAnimationActive = true;
                    print("enteranim is" + StaticVariables.LevelAnims);
                    StartCoroutine(EnterAnimCamera());
                    print(StaticVariables.LevelCounter);
                    print("animactive" + StaticVariables.isAnimationActive);
                    OffObjects[StaticVariables.LevelCounter - 2].SetActive(false);
                }
            }

            
        }


        // A drop-off halts the truck the same way, then branches on LevelCounter 2, 4, 6, 9 and
        // 10. These branches start leaveanimactive and LeaveAnimCamera; at 7 s LeaveAnimCamera
        // clears isAnimationActive, hides LeaveAnim and raises LevelAnims. Each branch switches an
        // OnObjects entry on instead of switching an OffObjects entry off.
        if (col.gameObject.tag == "leavepessenger")
        {
            gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            gameObject.GetComponent<Rigidbody>().drag = 250000;


            if (StaticVariables.LevelCounter == 2)
            {
                StaticVariables.isAnimationActive = true;
                col.gameObject.SetActive(false);
                StartCoroutine(leaveanimactive());
                StaticVariables.Counter++;
                RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                leavefeamelone.SetActive(true);
                LeaveAnim.SetActive(true);
                StaticVariables.isAnimationActive = true;
                StartCoroutine(LeaveAnimCamera());
                // Level 2's drop-off uses OnObjects[0], the same offset as its pickup.
                OnObjects[StaticVariables.LevelCounter - 2].SetActive(true);
            }



            if (StaticVariables.LevelCounter == 4)
            {
                StaticVariables.isAnimationActive = true;
                col.gameObject.SetActive(false);
                StaticVariables.Counter++;
                StartCoroutine(leaveanimactive());
                RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                leaveprisoner.SetActive(true);
                leavenewsreader.SetActive(true);
                LeaveAnim.SetActive(true);
                StartCoroutine(LeaveAnimCamera());
                OnObjects[StaticVariables.LevelCounter - 2].SetActive(true);
            }


            // Level 6 has two drop-off stops, told apart by LevelAnims as the pickups are. The
            // first uses offset 4 (OnObjects[2]) and the second uses offset 3 (OnObjects[3]).
            if (StaticVariables.LevelCounter == 6)
            {
                if (StaticVariables.LevelAnims == 0)
                {
                   
                    StaticVariables.isAnimationActive = true;
                    col.gameObject.SetActive(false);

                    StaticVariables.Counter++;
                    StartCoroutine(leaveanimactive());
                    RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                    leavefeamelone.SetActive(true);
                    leavenewsreader.SetActive(true);
                    LeaveAnim.SetActive(true);
                    print("levelanim is" + StaticVariables.LevelAnims);
                    StartCoroutine(LeaveAnimCamera());
                    StaticVariables.isAnimationActive = true;
                    print("animactive" + StaticVariables.isAnimationActive);
                    // ResetAnimationCoroutine2 ends at 7 s, the same moment as LeaveAnimCamera,
                    // and hides only the female and newsreader figures shown at this first stop.
                    StartCoroutine(ResetAnimationCoroutine2());


                    OnObjects[StaticVariables.LevelCounter - 4].SetActive(true);


                }

                if (StaticVariables.LevelAnims == 1)
                {
                    StaticVariables.isAnimationActive = true;
                    col.gameObject.SetActive(false);
                    StaticVariables.Counter++;
                    StartCoroutine(leaveanimactive());
                    RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                    leavemale01.SetActive(true);
                    leaveprisoner.SetActive(true);
                    LeaveAnim.SetActive(true);
                    StaticVariables.isAnimationActive = true;
                    print("levelanim is" + StaticVariables.LevelAnims);
                    StartCoroutine(LeaveAnimCamera());
                    print(StaticVariables.LevelCounter);
                    print("animactive" + StaticVariables.isAnimationActive);
                    OnObjects[StaticVariables.LevelCounter - 3].SetActive(true);
                }
            }


            // Level 9 repeats this with offsets 5 then 4, giving OnObjects[4] then OnObjects[5];
            // its second stop also shows leavenewsreadercopy.
            if (StaticVariables.LevelCounter == 9)
            {
                if (StaticVariables.LevelAnims == 0)
                {
                    StaticVariables.isAnimationActive = true;
                    col.gameObject.SetActive(false);

                    StaticVariables.Counter++;
                    StartCoroutine(leaveanimactive());
                    RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                    leavefeamelone.SetActive(true);
                    leavenewsreader.SetActive(true);
                    LeaveAnim.SetActive(true);
                    print("levelanim is" + StaticVariables.LevelAnims);
                    StartCoroutine(LeaveAnimCamera());
                    StaticVariables.isAnimationActive = true;
                    print("animactive" + StaticVariables.isAnimationActive);
                    StartCoroutine(ResetAnimationCoroutine2());


                    OnObjects[StaticVariables.LevelCounter - 5].SetActive(true);


                }

                if (StaticVariables.LevelAnims == 1)
                {
                    StaticVariables.isAnimationActive = true;
                    col.gameObject.SetActive(false);
                    StaticVariables.Counter++;
                    StartCoroutine(leaveanimactive());
                    RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                    leavemale01.SetActive(true);
                    leaveprisoner.SetActive(true);
                    leavenewsreadercopy.SetActive(true);
                    LeaveAnim.SetActive(true);
                    StaticVariables.isAnimationActive = true;
                    print("levelanim is" + StaticVariables.LevelAnims);
                    StartCoroutine(LeaveAnimCamera());
                    print(StaticVariables.LevelCounter);
                    print("animactive" + StaticVariables.isAnimationActive);
                    OnObjects[StaticVariables.LevelCounter - 4].SetActive(true);
                }
            }


            // Level 10 has one drop-off and does not test LevelAnims. It shows the same three
            // figures as level 9's second stop and switches on OnObjects[6].
            if (StaticVariables.LevelCounter == 10)
            {
                StaticVariables.isAnimationActive = true;
                col.gameObject.SetActive(false);
                StaticVariables.Counter++;
                StartCoroutine(leaveanimactive());
                RunTimeChilds[StaticVariables.Counter].gameObject.SetActive(true);
                leavemale01.SetActive(true);
                leaveprisoner.SetActive(true);
                leavenewsreadercopy.SetActive(true);
                LeaveAnim.SetActive(true);
                StaticVariables.isAnimationActive = true;
                print("levelanim is" + StaticVariables.LevelAnims);
                StartCoroutine(LeaveAnimCamera());
                print(StaticVariables.LevelCounter);
                print("animactive" + StaticVariables.isAnimationActive);
                OnObjects[StaticVariables.LevelCounter - 4].SetActive(true);
            }



        }


    }

    /// <summary>
    /// Ends the pickup cutscene 6 s after it starts. Raising LevelAnims here moves a two-stop level
    /// on to its next branch.
    /// </summary>
    IEnumerator EnterAnimCamera()
    {
        yield return new WaitForSeconds(6);
        enteranim.SetActive(false);
        StaticVariables.LevelAnims++;
    }

    /// <summary>
    /// At 6.5 s, clears isAnimationActive again and hides the three boarding figures used at first
    /// stops; deactivating a figure that is already inactive changes nothing.
    /// </summary>
    IEnumerator ResetAnimationCoroutine()
    {
        yield return new WaitForSeconds(6.5f);
        StaticVariables.isAnimationActive = false;
       
       enterfemaleone.SetActive(false);
        enternewsreader.SetActive(false);
        entermale01.SetActive(false);
        print("animactive" + StaticVariables.isAnimationActive);
    }

    IEnumerator ResetAnimationCoroutine2()
    {
        yield return new WaitForSeconds(7);
        StaticVariables.isAnimationActive = false;
        leavefeamelone.SetActive(false);
        leavenewsreader.SetActive(false);
        print("animactive" + StaticVariables.isAnimationActive);
    }

    /// <summary>
    /// Drop-off counterpart of EnterAnimCamera with a 7 s delay; it clears isAnimationActive itself
    /// as well.
    /// </summary>
    IEnumerator LeaveAnimCamera()
    {
        
        yield return new WaitForSeconds(7);
        StaticVariables.isAnimationActive = false;
        LeaveAnim.SetActive(false);
        StaticVariables.LevelAnims++;
    }

    /// <summary>
    /// Clears the flag 0.1 s after EnterAnimCamera hides the cutscene, so isAnimationActive
    /// outlasts enteranim slightly.
    /// </summary>
    IEnumerator animactive()
    {
        yield return new WaitForSeconds(6.1f);
        StaticVariables.isAnimationActive = false;
    }

    /// <summary>
    /// Clears the flag at 7.1 s, after LeaveAnimCamera has already cleared it at 7 s.
    /// </summary>
    IEnumerator leaveanimactive()
    {
        yield return new WaitForSeconds(7.1f);
        StaticVariables.isAnimationActive = false;
    }


    /// <summary>
    /// Only waits 2 s and changes no state.
    /// </summary>
    IEnumerator Comments()
    {

        yield return new WaitForSeconds(2f);
    }
}
