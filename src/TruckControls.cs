/*
 * Maps on-screen button press and release handlers to the VehicleControl on the Player-tagged
 * object, writing accel and steer and mirroring that state into the StaticVariables direction
 * flags. Start must run before any handler, because it looks up InputHandler. While the accelerate
 * button is held, the speed flag makes Update keep setting full forward throttle.
 */
using UnityEngine;

public class TruckControls : MonoBehaviour
{
    public bool leftbool;
    public bool ReverseBool;
    public bool Rightbool;
    public bool brakebool;
    private GameObject PlayerCar;
    public bool speed;
    public VehicleControl InputHandler;

    private void Start()
    {
        this.PlayerCar = GameObject.FindGameObjectWithTag("Player");
        this.InputHandler = (VehicleControl) this.PlayerCar.GetComponent(typeof(VehicleControl));
    }

    public void OnBrakeButtonDownPressed()
    {
        Debug.Log("BackPressed");
        this.speed = false;
        StaticVariables.IsReverse = true;
        // Reverse writes accel -1 and clears speed, so Update does not set it back to 1.
        this.InputHandler.accel = -1f;
    }

    public void OnBrakeUpPressed()
    {
        Debug.Log("Back Up Pressed");
        StaticVariables.IsReverse = false;
        this.InputHandler.accel = 0f;
    }

    public void OnButtonDownPressed()
    {
        Debug.Log("OnDownPressed");
        this.InputHandler.accel = 1f;
        StaticVariables.IsForward = true;
        this.speed = true;
    }

    private void OnDisable()
    {
        Debug.Log("inside ondisable method");
        // Releasing the throttle on disable keeps accel and IsForward from staying at forward when
        // the controls go away during a press.
        this.OnUpPressed();
    }

    public void OnLeftButtonDownPressed()
    {
        // LeftRight is -1 for left, 1 for right and 0 when released.
        StaticVariables.LeftRight = -1f;
        print("statvar.leftright" + this.InputHandler.steer);
        StaticVariables.isleft = true;
        this.InputHandler.steer = -1f;
    }

    public void OnLeftUpPressed()
    {
        StaticVariables.LeftRight = 0f;
        StaticVariables.isleft = false;
        this.InputHandler.steer = 0f;
    }

    public void OnRightButtonDownPressed()
    {
        StaticVariables.LeftRight = 1f;
        StaticVariables.isright = true;
        this.InputHandler.steer = 1f;
    }

    public void OnRightUpPressed()
    {
        StaticVariables.LeftRight = 0f;
        StaticVariables.isright = false;
        this.InputHandler.steer = 0f;
    }

    public void OnUpPressed()
    {
        Debug.Log("OnUPPressed");
        this.speed = false;
        this.InputHandler.accel = 0f;
        StaticVariables.IsForward = false;
    }

    private void Update()
    {
        if (this.speed)
        {
            Debug.Log("Speed update");
            this.InputHandler.accel = 1f;
        }
    }
}
