/*
 * Saves and loads three numbered save slots as JSON text files under
 * Application.persistentDataPath. Each slot has a player file built from PlayerSkill and an
 * achievement file built from PlayerAchievement. Each save builds a snapshot object, turns it into
 * JSON with JsonUtility and writes the whole file again. Each load returns null when the file
 * doesn't exist, so callers have to handle a missing slot. Nothing here catches exceptions, so
 * read, write or parse failures reach the caller.
 */
using UnityEngine;
using System.IO;

public static class SaveLoadManager
{
    /// <summary>
    /// Slot 1 player save. The file is replaced completely each time; nothing is merged with the
    /// earlier contents.
    /// </summary>
    public static void saveplayer1(PlayerSkill player1)
    {
        playerdata1 data = new playerdata1(player1);

        File.WriteAllText(Application.persistentDataPath + "/player1.sav", JsonUtility.ToJson(data));
    }

    public static void saveplayer2(PlayerSkill player2)
    {
        playerdata2 data = new playerdata2(player2);

        File.WriteAllText(Application.persistentDataPath + "/player2.sav", JsonUtility.ToJson(data));
    }

    public static void saveplayer3(PlayerSkill player3)
    {
        playerdata3 data = new playerdata3(player3);

        File.WriteAllText(Application.persistentDataPath + "/player3.sav", JsonUtility.ToJson(data));
    }

    /// <summary>
    /// Achievement saves use separate files, playerach1 to 3, so player and achievement data for a
    /// slot are written and read on their own.
    /// </summary>
    public static void saveachievement1(PlayerAchievement playerach1)
    {
        playerachdata1 data = new playerachdata1(playerach1);

        File.WriteAllText(Application.persistentDataPath + "/playerach1.sav", JsonUtility.ToJson(data));
    }

    public static void saveachievement2(PlayerAchievement playerach2)
    {
        playerachdata2 data = new playerachdata2(playerach2);

        File.WriteAllText(Application.persistentDataPath + "/playerach2.sav", JsonUtility.ToJson(data));
    }

    public static void saveachievement3(PlayerAchievement playerach3)
    {
        playerachdata3 data = new playerachdata3(playerach3);

        File.WriteAllText(Application.persistentDataPath + "/playerach3.sav", JsonUtility.ToJson(data));
    }

    /// <summary>
    /// Returns null, not a default object, when slot 1 has no save yet. A file that exists is read
    /// in full and parsed into a new playerdata1.
    /// </summary>
    public static playerdata1 loadplayer1()
    {
        if (File.Exists(Application.persistentDataPath + "/player1.sav"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/player1.sav");

            playerdata1 data = JsonUtility.FromJson<playerdata1>(json);

            return data;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Same as the slot 1 load, but reads player2.sav into playerdata2.
    /// </summary>
    public static playerdata2 loadplayer2()
    {
        if (File.Exists(Application.persistentDataPath + "/player2.sav"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/player2.sav");

            playerdata2 data = JsonUtility.FromJson<playerdata2>(json);

            return data;
        }
        else
        {
            return null;
        }

    }

    /// <summary>
    /// Same as the slot 1 load, but reads player3.sav into playerdata3.
    /// </summary>
    public static playerdata3 loadplayer3()
    {
        if (File.Exists(Application.persistentDataPath + "/player3.sav"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/player3.sav");

            playerdata3 data = JsonUtility.FromJson<playerdata3>(json);

            return data;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Loads slot 1 achievements. A missing file gives null, the same as the player loads.
    /// </summary>
    public static playerachdata1 loadachievement1()
    {
        if (File.Exists(Application.persistentDataPath + "/playerach1.sav"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/playerach1.sav");

            playerachdata1 data = JsonUtility.FromJson<playerachdata1>(json);

            return data;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Same as the slot 1 achievement load, but reads playerach2.sav.
    /// </summary>
    public static playerachdata2 loadachievement2()
    {
        if (File.Exists(Application.persistentDataPath + "/playerach2.sav"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/playerach2.sav");

            playerachdata2 data = JsonUtility.FromJson<playerachdata2>(json);

            return data;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Same as the slot 1 achievement load, but reads playerach3.sav.
    /// </summary>
    public static playerachdata3 loadachievement3()
    {
        if (File.Exists(Application.persistentDataPath + "/playerach3.sav"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/playerach3.sav");

            playerachdata3 data = JsonUtility.FromJson<playerachdata3>(json);

            return data;
        }
        else
        {
            return null;
        }

    }
}

/// <summary>
/// Slot 1 snapshot of PlayerSkill. JsonUtility writes its public fields, so a field added here is
/// saved only if it is public and of a type JsonUtility can write.
/// </summary>
[System.Serializable]
public class playerdata1
{
    // tree and level info
    public int activetree;

    // skill point for each tree
    public float[] firetree;
    /// <summary>
    /// One entry per skill point slot. PlayerStat reads entries such as icetree[4] as point counts.
    /// </summary>
    public float[] icetree;
    public float[] thundertree;

    // current and total coins
    public float ownedcoin;
    /// <summary>
    /// Lifetime totals. endrun adds each run's picked coin and exp to these.
    /// </summary>
    public float earnedcoin;
    public float earnedexp;
    public float spentcoin;

    /// <summary>
    /// One entry per tree, in the order fire, ice, thunder, as PlayerStat's tree cases read them.
    /// </summary>
    public int[] charlevel;
    /// <summary>
    /// Exp per tree. endrun adds a run's exp at index activetree - 1.
    /// </summary>
    public float[] explevel;
    public float[] expremaining;
    // segment for skill points
    public int[] ownedskillpoint;
    public int[] spentskillpoint;

    // level up to where does player reach
    public bool[] levelcleared;

    /// <summary>
    /// Set by endrun on a first-time win of a level.
    /// </summary>
    public bool[] newlycleared;

    // selected level
    public int selectedlevel;

    /// <summary>
    /// PlayerStat reads indexes 0 to 4: health, mana, shield time, speed-blast time and coin
    /// multiplier.
    /// </summary>
    public int[] shopitemlevel;

    public int selectedslot;

    // ice cold
    public int coldcount;

    /// <summary>
    /// Copies every array into a new array, so the snapshot doesn't share arrays with the live
    /// PlayerSkill. Each source array must be non-null, since its Length is read.
    /// </summary>
    public playerdata1(PlayerSkill player1)
    {
        activetree = player1.activetree;
        selectedslot = player1.selectedslot;

        firetree = new float[player1.firetree.Length];
        for (int i = 0; i < firetree.Length; i++)
        {
            firetree[i] = player1.firetree[i];
        }

        icetree = new float[player1.icetree.Length];
        for (int i = 0; i < icetree.Length; i++)
        {
            icetree[i] = player1.icetree[i];
        }

        thundertree = new float[player1.thundertree.Length];
        for (int i = 0; i < thundertree.Length; i++)
        {
            thundertree[i] = player1.thundertree[i];
        }

        ownedcoin = player1.ownedcoin;
        earnedcoin = player1.earnedcoin;
        earnedexp = player1.earnedexp;
        spentcoin = player1.spentcoin;

        charlevel = new int[player1.charlevel.Length];
        for (int i = 0; i < charlevel.Length; i++)
        {
            charlevel[i] = player1.charlevel[i];
        }

        explevel = new float[player1.explevel.Length];
        for (int i = 0; i < explevel.Length; i++)
        {
            explevel[i] = player1.explevel[i];
        }

        expremaining = new float[player1.expremaining.Length];
        for (int i = 0; i < expremaining.Length; i++)
        {
            expremaining[i] = player1.expremaining[i];
        }

        ownedskillpoint = new int[player1.ownedskillpoint.Length];
        for (int i = 0; i < ownedskillpoint.Length; i++)
        {
            ownedskillpoint[i] = player1.ownedskillpoint[i];
        }

        spentskillpoint = new int[player1.spentskillpoint.Length];
        for (int i = 0; i < spentskillpoint.Length; i++)
        {
            spentskillpoint[i] = player1.spentskillpoint[i];
        }

        levelcleared = new bool[player1.levelcleared.Length];
        for (int i = 0; i < levelcleared.Length; i++)
        {
            levelcleared[i] = player1.levelcleared[i];
        }

        newlycleared = new bool[player1.newlycleared.Length];
        for (int i = 0; i < newlycleared.Length; i++)
        {
            newlycleared[i] = player1.newlycleared[i];
        }

        selectedlevel = player1.selectedlevel;

        shopitemlevel = new int[player1.shopitemlevel.Length];
        for (int i = 0; i < shopitemlevel.Length; i++)
        {
            shopitemlevel[i] = player1.shopitemlevel[i];
        }

        coldcount = player1.coldcount;
    }
}

/// <summary>
/// Slot 2 snapshot with the same fields and copying as playerdata1. Only the class name and the
/// file it is saved to differ.
/// </summary>
[System.Serializable]
public class playerdata2
{
    // tree and level info
    public int activetree;

    // skill point for each tree
    public float[] firetree;
    /// <summary>
    /// Same meaning and layout as in playerdata1.
    /// </summary>
    public float[] icetree;
    public float[] thundertree;

    // current and total coins
    public float ownedcoin;
    /// <summary>
    /// Lifetime totals, added to by endrun as in playerdata1.
    /// </summary>
    public float earnedcoin;
    public float earnedexp;
    public float spentcoin;

    /// <summary>
    /// Per-tree entries in the order fire, ice, thunder.
    /// </summary>
    public int[] charlevel;
    public float[] explevel;
    public float[] expremaining;
    // segment for skill points
    public int[] ownedskillpoint;
    public int[] spentskillpoint;

    // level up to where does player reach
    public bool[] levelcleared;

    public bool[] newlycleared;

    // selected level
    public int selectedlevel;

    /// <summary>
    /// Same shop indexes 0 to 4 that PlayerStat reads.
    /// </summary>
    public int[] shopitemlevel;

    public int selectedslot;

    // ice cold
    public int coldcount;

    /// <summary>
    /// Element-by-element copy into new arrays, as in playerdata1. A null source array is not
    /// handled.
    /// </summary>
    public playerdata2(PlayerSkill player2)
    {
        activetree = player2.activetree;
        selectedslot = player2.selectedslot;

        firetree = new float[player2.firetree.Length];
        for (int i = 0; i < firetree.Length; i++)
        {
            firetree[i] = player2.firetree[i];
        }

        icetree = new float[player2.icetree.Length];
        for (int i = 0; i < icetree.Length; i++)
        {
            icetree[i] = player2.icetree[i];
        }

        thundertree = new float[player2.thundertree.Length];
        for (int i = 0; i < thundertree.Length; i++)
        {
            thundertree[i] = player2.thundertree[i];
        }

        ownedcoin = player2.ownedcoin;
        earnedcoin = player2.earnedcoin;
        earnedexp = player2.earnedexp;
        spentcoin = player2.spentcoin;

        charlevel = new int[player2.charlevel.Length];
        for (int i = 0; i < charlevel.Length; i++)
        {
            charlevel[i] = player2.charlevel[i];
        }

        explevel = new float[player2.explevel.Length];
        for (int i = 0; i < explevel.Length; i++)
        {
            explevel[i] = player2.explevel[i];
        }

        expremaining = new float[player2.expremaining.Length];
        for (int i = 0; i < expremaining.Length; i++)
        {
            expremaining[i] = player2.expremaining[i];
        }

        ownedskillpoint = new int[player2.ownedskillpoint.Length];
        for (int i = 0; i < ownedskillpoint.Length; i++)
        {
            ownedskillpoint[i] = player2.ownedskillpoint[i];
        }

        spentskillpoint = new int[player2.spentskillpoint.Length];
        for (int i = 0; i < spentskillpoint.Length; i++)
        {
            spentskillpoint[i] = player2.spentskillpoint[i];
        }

        levelcleared = new bool[player2.levelcleared.Length];
        for (int i = 0; i < levelcleared.Length; i++)
        {
            levelcleared[i] = player2.levelcleared[i];
        }

        newlycleared = new bool[player2.newlycleared.Length];
        for (int i = 0; i < newlycleared.Length; i++)
        {
            newlycleared[i] = player2.newlycleared[i];
        }

        selectedlevel = player2.selectedlevel;

        shopitemlevel = new int[player2.shopitemlevel.Length];
        for (int i = 0; i < shopitemlevel.Length; i++)
        {
            shopitemlevel[i] = player2.shopitemlevel[i];
        }

        coldcount = player2.coldcount;
    }
}
