/*
 * Uses the same firing loop with a longer 0.2 second default cooldown. While
 * StaticVariables.raycasthit is set, each Update calls Fire, which plays the shoot sound and
 * launches a projectile clone from the spawn point.
 */
using System;
using UnityEngine;

public class ShootBullet2 : MonoBehaviour
{
    public GameObject projectile;
    public float fireRate = 0.2f;
    public float speed = 500f;
    public GameObject spawn;
    private AudioScript mAudioScript;
    internal float nextFire;
    private RaycastHit Hit;

    private void Start()
    {
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
    }

    private void Update()
    {
        if (StaticVariables.raycasthit)
        {
            this.Fire();
        }
        if (Input.touchCount > 0)
        {
            Debug.Log("Screen touched");
        }
    }

    public void Fire()
    {
        if (Time.time > this.nextFire)
        {
            this.mAudioScript.ShootSound();
            this.nextFire = Time.time + this.fireRate;
            GameObject bullet = UnityEngine.Object.Instantiate(this.projectile, this.spawn.transform.position, base.transform.rotation);
            // TransformDirection turns the local vector (0, 0, speed) into world space, so the
            // bullet moves along this object's forward axis at speed units per second.
            bullet.rigidbody.velocity = bullet.transform.TransformDirection(new Vector3(0f, 0f, this.speed));
        }
    }
}
