/*
 * Holds achievement flags in pairs of equal-length bool arrays, one array for whether an
 * achievement is held and a "newly" twin at the same index, along with per-level fail counts and
 * float bonuses, all public for other scripts to read and write. Awake keeps the object across
 * scene loads.
 */
using UnityEngine;

/// <summary>
/// Achievement flags, their "newly" twins for the notices, fail counts and the bonuses they grant,
/// on the AchievementManager prefab (tag "AchievementManager"). 6*3 + 4*6 + 12 = 54 flags.
/// </summary>
public class PlayerAchievement : MonoBehaviour
{
    /// <summary>
    /// The three stage arrays have six entries, matching stagefail's levels 0 to 5.
    /// </summary>
    public bool[] stageunlockach = new bool[6];
    public bool[] stageclearach = new bool[6];
    public bool[] stagefailach = new bool[6];
    public bool[] firelevelach = new bool[4];
    public bool[] icelevelach = new bool[4];
    public bool[] thunderlevelach = new bool[4];
    public bool[] coinhoardach = new bool[4];
    public bool[] coinearnedach = new bool[4];
    public bool[] expearnedach = new bool[4];
    public bool[] secretach = new bool[12];

    public bool[] stageunlockachnewly = new bool[6];
    public bool[] stageclearachnewly = new bool[6];
    public bool[] stagefailachnewly = new bool[6];
    public bool[] firelevelachnewly = new bool[4];
    public bool[] icelevelachnewly = new bool[4];
    public bool[] thunderlevelachnewly = new bool[4];
    public bool[] coinhoardachnewly = new bool[4];
    public bool[] coinearnedachnewly = new bool[4];
    public bool[] expearnedachnewly = new bool[4];
    public bool[] secretachnewly = new bool[12];

    // failed runs of levels 0-5
    public int[] stagefail = new int[6];

    /// <summary>
    /// Every bonus starts at 0, and nothing in this class changes it.
    /// </summary>
    public float bonushealth, bonushealthdegen, bonushealthdegenfire;
    public float bonusattackpowerice;
    public float bonusdefensepowerthunder;
    public float bonusmana, bonusmanaregen;
    public float bonuscoinmult, bonusexpmult, bonusshopbaseprice, bonusshopmultprice;

    void Awake()
    {
        // DontDestroyOnLoad runs only once the object is activated, and from then on the flags
        // outlive each scene load.
        DontDestroyOnLoad(gameObject);
    }
}
