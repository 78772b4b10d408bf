/*
 * Holds game-wide values as static fields, so they outlive scene loads. characterIndex passes the
 * chosen character to CarSelection, levelIndex drives unlocking in NewBehaviourScript, and
 * trgtnmbr carries the level target to GetPoint.
 */
using UnityEngine;

public class StaticClass : MonoBehaviour {

    public static int levelIndex;
    public static int characterIndex;
    public static float playerHealth = 100f;
    public static float playerStamina = 1f;
    public static float mySensitivity = 0.5f;

    public static float timeleftsec;
    public static float timeleftmins;
    public static bool levelWin;
    public static bool paused;

    public static int targetEnemies;
    public static int targetDestruction;
    public static int targetPeople;
    public static int gemCount;

    public static float volume;
    public static float music;

    public static bool leaveCar;
    public static bool enterCar;
    public static bool stopTrafficCar;

    public static int pointsearned;

    public static int count; 
    public static int trgtnmbr; 
}
