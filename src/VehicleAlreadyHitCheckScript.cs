/*
 * Holds an already-hit flag for a vehicle, and onfire shows its CarFire object when one is
 * assigned.
 */
using UnityEngine;

public class VehicleAlreadyHitCheckScript : MonoBehaviour
{
    public bool isalreadyhit;
    public GameObject CarFire;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void onfire()
    {
        if (CarFire != null)
        {
            CarFire.SetActive(true);
        }
    }
}
