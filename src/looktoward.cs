/*
 * Turns this object every frame to face the target's position.
 */
using UnityEngine;

public class looktoward : MonoBehaviour
{
    public GameObject target;

    private void Start()
    {
    }

    private void Update()
    {
        print("looking");
        base.transform.LookAt(this.target.transform);
    }
}
