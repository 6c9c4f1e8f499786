/*
 * Holds game-wide state as static fields that any script reads and writes directly, with no
 * instance needed. The values last for the life of the process, across scene loads. reset returns
 * the per-level flags, counters, score and driving inputs to their defaults before a new run.
 */
using UnityEngine;

public class StaticVariables
{
    public static int CarId = 1;
    public static int controllercounter;
    public static int Count;
    public static int counter;
    public static bool GameSuccess;
    public static bool HorseRun;
    public static int LevelAnims;
    public static int LevelCounter = 1;
    public static bool LevelEnd;
    public static bool soundsEnabled = true;
    public static float LeftRight;
    public static int levelnumber = 1;
    public static int MaxLevels = 10;
    public static int AnimalId = 1;
    public static bool NoSideRotate;
    public static bool PivotChange;
    public static bool game_Pause;

    /// <summary>
    /// Leaves CarId, AnimalId, LevelCounter, levelnumber, MaxLevels, soundsEnabled, healthbar,
    /// isObjective, IsReversing, raycasthit, carunlocked, LeftRight, controllercounter and
    /// game_Pause untouched, so the selections and level progress keep their values.
    /// </summary>
    public static void reset()
    {
        isAnimationActive = false;
        GameSuccess = false;
        isHorseMoving = false;
        isHorseAnimatingJumporRearUp = false;
        isStandAnimRunning = false;
        LevelEnd = false;
        NoSideRotate = false;
        ExitNow = false;
        Score = 0;
        TargetPoint = false;
        HorseRun = false;
        Count = 0;
        Target = 0;
        LevelAnims = 0;
        Counter = 0;
        Speed = 0f;
        PivotChange = false;
        IsReverse = false;
        IsForward = false;
        isright = false;
        isleft = false;
        ishandbrake = false;
        isbusted = false;
        ishornpressed = false;
        counter = 0;
        paused = false;
    }

    public static bool isHorseMoving;

    public static bool isHorseAnimatingJumporRearUp;

    public static bool isStandAnimRunning;

    public static bool ExitNow;

    public static int Score;

    public static bool TargetPoint;

    public static bool healthbar;

    public static bool isAnimationActive;

    public static int Target;

    public static int Counter;

    public static bool IsReversing;

    public static float Speed;

    public static bool isObjective;

    public static bool IsReverse;

    public static bool IsForward;

    public static bool isright;

    public static bool isleft;

    public static bool ishandbrake;

    public static bool isbusted;

    public static bool ishornpressed;

    public static bool paused;

    /// <summary>
    /// ShootBullet1 and ShootBullet2 call Fire on every frame while this is true.
    /// </summary>
    public static bool raycasthit;

    public static bool carunlocked;
}
