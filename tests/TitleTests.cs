/*
 * Tests for the title screen's save slots, run under xUnit. Each test builds its scene through
 * Scenes and GameScenes and advances it with Host.Frame. It then checks the skill and achievement
 * managers, reached as Scenes.skill and Scenes.achievement, against what the slot buttons, the
 * escape key and SaveLoadManager should leave in them. The helpers played and same are shared:
 * played pushes every saved field off its new-game value, and same compares a loaded save with the
 * live manager field by field.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TitleTests
{
    /// <summary>Every saved PlayerSkill and PlayerAchievement field away from its new-game value.</summary>
    static void played()
    {
        // Writes straight into the live managers, so a save made afterwards holds these values and
        // a field that is dropped on save or load shows up in same.
        PlayerSkill s = Scenes.skill;
        PlayerAchievement a = Scenes.achievement;
        s.activetree = 3; s.firetree[1] = 2; s.icetree[8] = 4; s.thundertree[7] = 5;
        s.ownedcoin = 1234; s.earnedcoin = 5678; s.earnedexp = 910; s.spentcoin = 11;
        s.charlevel = new[] { 4, 5, 6 }; s.explevel[1] = 12.5f; s.expremaining[2] = 3000;
        s.ownedskillpoint[0] = 7; s.spentskillpoint[0] = 3; s.levelcleared[2] = true; s.newlycleared[3] = true;
        s.selectedlevel = 3; s.shopitemlevel[6] = 2; s.coldcount = 49;
        // Each chained assignment sets every flag in that line to true.
        a.stageunlockach[1] = a.stageclearach[2] = a.stagefailach[3] = a.firelevelach[0] = a.icelevelach[1] = true;
        a.thunderlevelach[2] = a.coinhoardach[3] = a.coinearnedach[0] = a.expearnedach[1] = a.secretach[11] = true;
        a.stageunlockachnewly[1] = a.stageclearachnewly[2] = a.stagefailachnewly[3] = a.firelevelachnewly[0] = true;
        a.icelevelachnewly[1] = a.thunderlevelachnewly[2] = a.coinhoardachnewly[3] = a.coinearnedachnewly[0] = true;
        a.expearnedachnewly[1] = a.secretachnewly[10] = true;
        a.stagefail[4] = 6;
        a.bonushealth = 1; a.bonushealthdegen = 2; a.bonushealthdegenfire = 3; a.bonusattackpowerice = 4;
        a.bonusdefensepowerthunder = 5; a.bonusmana = 6; a.bonusmanaregen = 7; a.bonuscoinmult = 8;
        a.bonusexpmult = 9; a.bonusshopbaseprice = 10; a.bonusshopmultprice = 11;
    }

    /// <summary>Each public field of a save equals the manager's field of the same name.</summary>
    static void same(object data, object manager)
    {
        // Only fields that the save type declares are compared. If the manager lacks a field of
        // the same name, GetField returns null and the following GetValue throws.
        foreach (FieldInfo f in data.GetType().GetFields())
        {
            object want = manager.GetType().GetField(f.Name).GetValue(manager);
            // Failing on a null manager field, with the field's name as the message, stops a null
            // on both sides from passing as equal.
            Assert.True(want != null, f.Name);
            // xUnit compares arrays element by element here, so each slot of firetree, charlevel
            // and similar fields is checked.
            Assert.Equal(want, f.GetValue(data));
        }
    }

    [Fact]
    public void title_makes_the_managers_once_and_fills_the_slot_summaries()
    {
        Scenes.fresh();
        // The handler runs on every load of build index 0, including the reload further down, so
        // both entries to the title are built by GameScenes.title(1).
        SceneManager.sceneLoaded += (scene, mode) => { if (scene.buildIndex == 0) GameScenes.title(1); };
        SceneManager.LoadScene(0);
        Host.Frame();
        ButtonScript title = GameObject.Find("StartButton").GetComponent<ButtonScript>();
        Assert.False(title.filecanvas.activeSelf);
        // A new game's managers.
        PlayerSkill s = Scenes.skill;
        // The new-game values: level 1 and 600 remaining experience for each of three characters.
        Assert.Equal(new[] { 1, 1, 1 }, s.charlevel);
        Assert.Equal(new float[] { 600, 600, 600 }, s.expremaining);
        Assert.Equal(new[] { 1, 1, 1 }, s.ownedskillpoint);
        Assert.Equal(9, s.firetree.Length);
        Assert.Equal(7, s.shopitemlevel.Length);
        Assert.Equal(6, s.levelcleared.Length);
        Assert.Equal(12, Scenes.achievement.secretach.Length);

        // Slot 2 is saved with a character level of 7 and 321 coins. The summaries then expect
        // index 5 to read "Level 7" and index 7 to read "321", while indices 0, 3 and 11 keep
        // new-game text.
        s.charlevel[1] = 7;
        s.ownedcoin = 321;
        SaveLoadManager.saveplayer2(s);
        title.begingame();
        Assert.True(title.filecanvas.activeSelf);
        Assert.Equal("Level 1", title.infotext[0].text);
        Assert.Equal("0", title.infotext[3].text);
        Assert.Equal("Level 7", title.infotext[5].text);
        Assert.Equal("321", title.infotext[7].text);
        Assert.Equal("0", title.infotext[11].text);

        // The first Escape only closes the file canvas; a second Escape with the canvas already
        // closed quits.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.False(title.filecanvas.activeSelf);
        Assert.False(Host.quitCalled);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.quitCalled);

        // Entering the title again keeps the one pair of managers.
        SceneManager.LoadScene(0);
        Host.Frame();
        // Exactly one object per manager tag must survive the reload. The 321 coins set earlier
        // must still be there, so the existing manager is kept rather than rebuilt.
        Assert.Single(GameObject.FindGameObjectsWithTag("SkillManager"));
        Assert.Single(GameObject.FindGameObjectsWithTag("AchievementManager"));
        Assert.Equal(321, Scenes.skill.ownedcoin);
        Scenes.noerrors();
    }

    [Fact]
    public void a_save_round_trip_keeps_every_field_and_a_missing_file_loads_null()
    {
        Scenes.managers(5);
        // A slot with no file on disk loads as null.
        Assert.Null(SaveLoadManager.loadplayer1());
        Assert.Null(SaveLoadManager.loadachievement3());
        played();
        SaveLoadManager.saveplayer1(Scenes.skill);
        SaveLoadManager.saveachievement1(Scenes.achievement);
        // Slot 1 is written to player1.sav and playerach1.sav under the persistent data path.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "player1.sav")));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "playerach1.sav")));
        same(SaveLoadManager.loadplayer1(), Scenes.skill);
        same(SaveLoadManager.loadachievement1(), Scenes.achievement);
    }

    [Fact]
    public void playing_a_saved_slot_copies_every_value_into_the_managers()
    {
        Scenes.managers(5);
        // The slot is set before saving, so the saved data carries slot 3 as well.
        Scenes.skill.selectedslot = 3;
        played();
        SaveLoadManager.saveplayer3(Scenes.skill);
        SaveLoadManager.saveachievement3(Scenes.achievement);
        // The folder is kept so that it can be handed back through Host.SetDataPath after
        // Scenes.fresh, and the title then reads the files just written.
        string folder = Application.persistentDataPath;

        Scenes.fresh();
        Host.SetDataPath(folder);
        GameScenes.title(3);
        Host.Frame();
        GameObject.Find("PlaySlot3").GetComponent<LoadSlotMenu>().pressed();
        Host.Frame();
        // Pressing the slot button moves to build index 5.
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        same(SaveLoadManager.loadplayer3(), Scenes.skill);
        same(SaveLoadManager.loadachievement3(), Scenes.achievement);
    }

    [Fact]
    public void playing_an_empty_slot_only_selects_it()
    {
        Scenes.fresh();
        GameScenes.title(2);
        Host.Frame();
        // Slot 2 has no save, so pressing it records the slot and leaves coins and levels at their
        // new-game values.
        GameObject.Find("PlaySlot2").GetComponent<LoadSlotMenu>().pressed();
        Host.Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(2, Scenes.skill.selectedslot);
        Assert.Equal(0, Scenes.skill.ownedcoin);
        Assert.Equal(new[] { 1, 1, 1 }, Scenes.skill.charlevel);
    }

    [Fact]
    public void deleting_a_slot_asks_first_then_resets_the_managers_for_that_slot()
    {
        Scenes.fresh();
        GameScenes.title(1);
        // The delete button is built by hand, with its slot, its delete flag and a shared
        // confirmation canvas.
        var delete = GameScenes.add<LoadSlotMenu>("Delete2");
        delete.slotid = 2;
        delete.isdeletebutton = true;
        delete.confirmcanvas = GameScenes.shown("ConfirmCanvas");
        GameScenes.on(delete);
        var confirm = GameScenes.on(GameScenes.add<LoadSlotMenu>("Confirm"));
        confirm.confirmcanvas = delete.confirmcanvas;
        Host.Frame();
        Assert.False(delete.confirmcanvas.activeSelf);
        // The managers are moved off their defaults first, so the reset below can be seen.
        played();

        delete.pressed();
        Assert.True(delete.confirmcanvas.activeSelf);
        // Cancelling hides the canvas and keeps the 1234 coins set by played.
        confirm.canceldelete();
        Assert.False(delete.confirmcanvas.activeSelf);
        Assert.Equal(1234, Scenes.skill.ownedcoin);

        delete.pressed();
        // Confirming loads build index 5 and resets both managers to new-game values while keeping
        // slot 2 selected.
        confirm.deleteforreal();
        Host.Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        PlayerSkill s = Scenes.skill;
        Assert.Equal(2, s.selectedslot);
        Assert.Equal(0, s.activetree);
        Assert.Equal(new[] { 1, 1, 1 }, s.charlevel);
        Assert.Equal(new float[] { 0, 0, 0 }, s.explevel);
        // Compared within 0.01.
        Assert.Equal(600, s.expremaining[0], 0.01f);
        Assert.Equal(new[] { 1, 1, 1 }, s.ownedskillpoint);
        Assert.Equal(new int[3], s.spentskillpoint);
        Assert.Equal(new float[9], s.icetree);
        Assert.Equal(new int[7], s.shopitemlevel);
        Assert.Equal(new bool[6], s.levelcleared);
        Assert.Equal(0, s.ownedcoin);
        Assert.Equal(0, s.coldcount);
        Assert.Equal(new bool[12], Scenes.achievement.secretach);
        Assert.Equal(new int[6], Scenes.achievement.stagefail);
        Assert.Equal(0, Scenes.achievement.bonusshopmultprice);
        Scenes.noerrors();
    }
}
