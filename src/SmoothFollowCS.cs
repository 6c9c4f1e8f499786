/*
 * Moves this object to follow a target from behind. Each LateUpdate eases its yaw and height
 * toward the target's, places it distance units behind the target along the eased yaw, and then
 * makes it look at the target. Update looks up the target again every frame as the object tagged
 * Pivot1. Start schedules one-off yaw turns of that target for certain level numbers, and the
 * follow then eases into the new heading.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCS : MonoBehaviour
{
    public float distance = 10f;
    public float height = 5f;
    public float heightDamping = 2f;
    public Transform target;
    public float rotationDamping = 3f;

    private void cameraview()
    {
        // Turning -270 degrees about Y gives the same yaw as +90. Two seconds later cameraview1
        // adds another 90, for 180 degrees in total.
        this.target.transform.Rotate(0f, -270f, 0f);
        base.Invoke("cameraview1", 2f);
    }

    private void cameraview1()
    {
        this.target.transform.Rotate(0f, 90f, 0f);
    }

    private void cameraview8()
    {
        this.target.transform.Rotate(0f, 90f, 0f);
    }

    private void changeview6()
    {
        this.target.transform.Rotate(0f, -270f, 0f);
        base.Invoke("cameraview6", 2f);
    }

    private void cameraview6()
    {
        this.target.transform.Rotate(0f, -90f, 0f);
    }

    private void LateUpdate()
    {
        if (this.target != null)
        {
            float wantedRotationAngle = this.target.eulerAngles.y;
            float wantedHeight = this.target.position.y + this.height;
            float currentRotationAngle = base.transform.eulerAngles.y;
            float currentHeight = base.transform.position.y;
            // Damping times deltaTime is the lerp fraction for each frame. With rotationDamping 3
            // at 60 fps, about 5% of the remaining angle closes each frame, and LerpAngle takes
            // the shorter way across 360.
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
            Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
            base.transform.position = this.target.position;
            base.transform.position -= (currentRotation * Vector3.forward) * this.distance;
            base.transform.position = new Vector3(base.transform.position.x, currentHeight, base.transform.position.z);
            base.transform.LookAt(this.target);
        }
    }

    private void Start()
    {
        if (StaticVariables.LevelCounter == 4)
        {
            base.Invoke("cameraview", 2f);
        }
        if (((StaticVariables.LevelCounter == 6) || (StaticVariables.LevelCounter == 7)) || ((StaticVariables.LevelCounter == 9) || (StaticVariables.LevelCounter == 10)))
        {
            base.Invoke("changeview6", 1f);
        }
        if (StaticVariables.LevelCounter == 8)
        {
            base.Invoke("cameraview8", 2.5f);
        }
    }

    private void Update()
    {
        this.target = GameObject.FindWithTag("Pivot1").transform;
    }
}
