using UnityEngine;

/// <summary>
/// The player's progress for the whole game, on the SkillManager prefab (tag "SkillManager"). The
/// saved fields start at new-game values, the same ones LoadSlotMenu.deletethisslot writes back.
/// </summary>
public class PlayerSkill : MonoBehaviour
{
    // element picked in the main menu: 1 fire, 2 ice, 3 thunder, 0 none
    public int activetree = 0;
    public int selectedslot;

    // skill levels 1-9 of each tree, as SkillButton numbers them
    public float[] firetree = new float[9];
    public float[] icetree = new float[9];
    public float[] thundertree = new float[9];

    public float ownedcoin, earnedcoin, earnedexp, spentcoin;

    public int[] charlevel = { 1, 1, 1 };
    public float[] explevel = new float[3];
    // exp needed for the next level, 600 at level 1
    public float[] expremaining = { 600, 600, 600 };
    public int[] ownedskillpoint = { 1, 1, 1 };
    public int[] spentskillpoint = new int[3];

    // levels 0-5
    public bool[] levelcleared = new bool[6];
    public bool[] newlycleared = new bool[6];
    public int selectedlevel = 0;

    // shop items 1-7; index 6 holds the skill reset tokens
    public int[] shopitemlevel = new int[7];
    public int coldcount;

    // values of the current session, not saved
    public int clearachcount;
    public int level3clear;
    public float pickedexp, pickedcoin, coinmult, expmult, distance;
    public int enemycount;
    public bool hitboxvisible;
    public int selectedpic;

    void Awake()
    {
        // Keeps the progress through scene loads, as MenuMusicScript does for the music.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Called after a run's exp is added to explevel. Each time an element's exp reaches what its
    /// level needs, the level rises, the rest carries over and one skill point is gained.
    /// </summary>
    public void calculateexp()
    {
        for (int i = 0; i < explevel.Length; i++)
        {
            while (explevel[i] >= expremaining[i])
            {
                explevel[i] -= expremaining[i];
                charlevel[i] += 1;
                ownedskillpoint[i] += 1;
                // Same formula as LoadSlotMenu: level 2 needs 2500 * 22/35 = 1571.43.
                expremaining[i] = (charlevel[i] * 1000 + (charlevel[i] - 1) * 500) * ((20f + charlevel[i]) / 35f);
            }
        }
    }
}
