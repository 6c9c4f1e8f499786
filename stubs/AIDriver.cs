// Stand-ins for AIDriverController, AIDriverMotor and AIRespawnController, the third-party AI of the
// robber car, which can't be had. The scripts only switch them off, so they are plain MonoBehaviours.
using UnityEngine;

public class AIDriverController : MonoBehaviour
{
}

public class AIDriverMotor : MonoBehaviour
{
}

public class AIRespawnController : MonoBehaviour
{
}
