/*
 * Exercises the menu scene, build index 5, and the screens it leads to. Each test sets up the
 * managers, fills Scenes.skill and Scenes.achievement, builds the element buttons with
 * GameScenes.menu, and runs frames before checking texts, saved data, active objects and the
 * loaded scene. buttons[0] to buttons[2] match activetree 1 to 3, so a stored activetree of 2
 * lights the ice button. Achievements are judged on entry, which is why counters are filled before
 * GameScenes.menu and the first frame.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>Scene 5 entered from the title with the managers holding slot 1.</summary>
    static MainMenuScript[] menu(int activetree = 0)
    {
        // Managers come first, then slot and element, then the buttons; the frame after them is
        // the scene's first.
        Scenes.managers(5);
        Scenes.skill.selectedslot = 1;
        Scenes.skill.activetree = activetree;
        MainMenuScript[] buttons = GameScenes.menu();
        Host.Frame();
        return buttons;
    }

    /// <summary>
    /// Position of the achievement notice board, compared before, during and after its slide.
    /// </summary>
    static Vector3 board => GameObject.Find("Achboard").transform.position;

    [Fact]
    public void entering_the_menu_checks_achievements_saves_and_restores_the_element()
    {
        // Entering grants the first achievement's 5000 coins, shown on the button and saved with
        // stageunlockach[0].
        MainMenuScript[] buttons = menu(2);
        Assert.True(Scenes.achievement.stageunlockach[0]);
        Assert.Equal("5000", buttons[0].coinval.text);
        Assert.Equal(5000, SaveLoadManager.loadplayer1().ownedcoin);
        Assert.True(SaveLoadManager.loadachievement1().stageunlockach[0]);
        // The ice button is the stored element and restores its look.
        Assert.True(buttons[1].thiselementanim.activeSelf);
        Assert.False(buttons[0].thiselementanim.activeSelf);
        // Ice shows 110 health at element level 1.
        Assert.Equal("110", buttons[1].maxhealthval.text);
        Assert.Equal("1", buttons[1].thiselementlevelval.text);
        Scenes.noerrors();
    }

    [Fact]
    public void choosing_an_element_shows_its_stats_level_and_particles()
    {
        MainMenuScript[] buttons = menu();
        ParticleSystem particle = buttons[0].thiselementparticle;
        // Choosing fire sets activetree 1, shows 105 health and 104 mana, and scales its animation
        // to 0.31.
        buttons[0].selectthiselement();
        Assert.Equal(1, Scenes.skill.activetree);
        Assert.Equal("105", buttons[0].maxhealthval.text);
        Assert.Equal("104", buttons[0].maxmanaval.text);
        Assert.Equal(0.31f, buttons[0].thiselementanim.transform.localScale.x, 0.001f);
        // The particle system taken from buttons[0] changes as other buttons are chosen, so they
        // share it: ice sets rate 3 and lifetime 1.26, thunder rate 60.
        buttons[1].selectthiselement();
        Assert.Equal("110", buttons[1].maxhealthval.text);
        Assert.Equal("102", buttons[1].maxmanaval.text);
        Assert.Equal(3, particle.rateOverTime);
        Assert.Equal(1.26f, particle.startLifetime, 0.001f);
        // explevel[2] at 150 shows on thunder as "25.00%" and a 0.25 fill; choosing thunder also
        // hides fire's animation.
        Scenes.skill.explevel[2] = 150;
        buttons[2].selectthiselement();
        Assert.Equal("107", buttons[2].maxhealthval.text);
        Assert.Equal("106", buttons[2].maxmanaval.text);
        Assert.Equal(60, particle.rateOverTime);
        Assert.Equal("25.00%", buttons[2].thiselementexpval.text);
        Assert.Equal(0.25f, buttons[2].thiselementlevel.GetComponent<Image>().fillAmount, 0.001f);
        Assert.False(buttons[0].thiselementanim.activeSelf);
        Assert.True(buttons[2].thiselementanim.activeSelf);
    }

    [Fact]
    public void map_nodes_unlock_in_order_and_reveal_the_next_one()
    {
        Scenes.managers(5);
        // Level 0 is marked as just cleared before any node starts.
        Scenes.skill.newlycleared[0] = true;
        // A node with isalevelnode false serves as the path leading to nextnode.
        MapSelectionScript node(int level, bool levelnode, GameObject next)
        {
            var m = GameScenes.add<MapSelectionScript>("Node" + level + levelnode);
            m.levelnum = level; m.isalevelnode = levelnode; m.nextnode = next;
            return m;
        }
        var node2 = node(2, true, null);
        var node1 = node(1, true, null);
        var path = node(1, false, node1.gameObject);
        var node0 = node(0, true, path.gameObject);
        // The path is never switched on here, only through node0.
        GameScenes.on(node0); GameScenes.on(node1); GameScenes.on(node2);
        Host.Frame();
        Assert.True(node0.gameObject.activeSelf);
        Assert.False(node1.gameObject.activeSelf);
        Assert.False(node2.gameObject.activeSelf);

        // Level 0 was just cleared: its node records it and opens the next one.
        Host.Run(0.3f);
        Assert.True(Scenes.skill.levelcleared[0]);
        Assert.False(Scenes.skill.newlycleared[0]);
        Host.Run(0.8f);
        Assert.True(path.gameObject.activeSelf);
        Assert.False(node1.gameObject.activeSelf);
        Host.Run(0.3f);
        Assert.True(node1.gameObject.activeSelf);
        Assert.False(node2.gameObject.activeSelf);

        var select = node2.gameObject.AddComponent<MainMenuScript>();
        select.selectmark = GameScenes.shown("Mark");
        select.mapnum = GameScenes.obj("MapNum");
        select.mapinfo = new[] { GameScenes.shown("Info") };
        // selectedlevel becomes 2, the levelnum of the node this script shares an object with;
        // mapnum shows and the info panel hides.
        select.selectthismap();
        Assert.Equal(2, Scenes.skill.selectedlevel);
        Assert.True(select.mapnum.activeSelf);
        Assert.False(select.mapinfo[0].activeSelf);
    }

    [Fact]
    public void begingame_needs_an_element_and_the_menu_leads_to_each_screen()
    {
        MainMenuScript[] buttons = menu();
        Assert.Single(GameObject.FindGameObjectsWithTag("Music"));
        // Without a chosen element, begingame stays in scene 5; the three menu links load scenes
        // 3, 6 and 7.
        buttons[0].begingame();
        Host.Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        foreach (var (go, scene) in new (System.Action, int)[] { (buttons[0].gotoskillmenu, 3), (buttons[0].gotoshopmenu, 6), (buttons[0].gotoachievements, 7) })
        {
            go();
            Host.Frame();
            Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
        }

        buttons = menu();
        buttons[1].selectthiselement();
        // With ice chosen, begingame loads scene 1 and the menu music is gone.
        buttons[1].begingame();
        Host.Frame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Music"));

        menu();
        // Escape leads back to scene 0, also without menu music.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Music"));
    }

    [Fact]
    public void achievements_on_entry_are_granted_once_with_a_notice()
    {
        Scenes.managers(5);
        int clicks = 0;
        PlayerSkill s = Scenes.skill;
        PlayerAchievement a = Scenes.achievement;
        // Counters are set before the menu is built, so the entry check sees them.
        s.newlycleared[0] = true;
        a.stagefail[1] = 3;
        a.stagefail[2] = 2;
        s.charlevel = new[] { 30, 25, 25 };
        s.earnedcoin = 50000;
        s.earnedexp = 10000;
        s.coldcount = 50;
        MainMenuScript[] buttons = GameScenes.menu();
        var tutorial = GameScenes.on(GameScenes.add<Button>("TutorialButton"));
        // Counting clicks shows that entry presses the tutorial button exactly once.
        tutorial.onClick.AddListener(() => clicks++);
        buttons[0].tutbutton = tutorial;
        // Inscreen moves to y -5, so the slide target differs from the board's start.
        GameObject.Find("Inscreen").transform.position = new Vector3(0, -5, 0);
        Vector3 start = board;
        Host.Frame();

        // First entry 5000, unlock of stage 1 10000, fire tiers 5000+15000+25000+30000, ice and
        // thunder tiers 5000+15000+25000 each, exp tier 10000, all three at 25 150000.
        Assert.Equal(5000 + 10000 + 75000 + 45000 + 45000 + 10000 + 150000, s.ownedcoin);
        Assert.Equal(1, clicks);
        Assert.True(a.stageunlockach[1] && a.stageunlockachnewly[1] && a.stageclearach[0]);
        // stagefail 3 earns its achievement and 2 does not. charlevel 30 clears all four fire
        // tiers and 25 three each. earnedcoin 50000 reaches two coin tiers and earnedexp 10000
        // one.
        Assert.True(a.stagefailach[1]);
        Assert.False(a.stagefailach[2]);
        Assert.Equal(new[] { true, true, true, true }, a.firelevelach);
        Assert.Equal(new[] { true, true, true, false }, a.icelevelach);
        Assert.Equal(new[] { true, true, true, false }, a.thunderlevelach);
        Assert.True(a.secretach[8] && a.secretach[9]);
        Assert.False(a.secretach[10]);
        Assert.Equal(new[] { true, true, false, false }, a.coinearnedach);
        Assert.Equal(new[] { true, false, false, false }, a.expearnedach);
        Assert.Equal(new[] { true, true, true, true }, a.coinhoardach);
        // Entry also raises shop item 6 to level 8 and gives a 0.1 shop price bonus and 5 bonus
        // health.
        Assert.Equal(8, s.shopitemlevel[6]);
        Assert.Equal(0.1f, a.bonusshopmultprice, 0.0001f);
        Assert.Equal(5 + 0.0f, a.bonushealth);
        // The notice slides in toward the inscreen mark and back after 2 s.
        Host.Run(1);
        Assert.Equal(GameObject.Find("Inscreen").transform.position, board);
        Host.Run(2);
        Assert.Equal(start, board);

        // A second entry grants nothing again.
        float coins = s.ownedcoin;
        SceneManager.LoadScene(5);
        Host.Frame();
        GameScenes.menu();
        Host.Frame();
        Assert.Equal(coins, s.ownedcoin);
        Assert.Equal(8, s.shopitemlevel[6]);
        Assert.Equal(5, a.bonushealth);
        Scenes.noerrors();
    }

    [Fact]
    public void secrets_reward_once_and_idle_waits_restart_on_a_key()
    {
        MainMenuScript[] buttons = menu();
        PlayerAchievement a = Scenes.achievement;
        // Two calls give bonusmanaregen 0.1 only once.
        buttons[0].secretach0();
        buttons[0].secretach0();
        Assert.Equal(0.1f, a.bonusmanaregen, 0.0001f);

        // 100 s, then a Space press, then 100 s more do not grant secretach[1]. 21 s later, 121 s
        // after the key, it is granted with a 0.25 coin multiplier.
        Host.Run(100);
        Host.PressKey(KeyCode.Space);
        Host.Run(100);
        Assert.False(a.secretach[1]);
        Host.Run(21);
        Assert.True(a.secretach[1]);
        Assert.Equal(0.25f, a.bonuscoinmult, 0.0001f);

        buttons[2].secretach2();
        // secretach2 loads scene 2 between 0.9 and 1.1 s later and grants a 0.25 exp multiplier.
        Host.Run(0.9f);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Host.Run(0.2f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0.25f, a.bonusexpmult, 0.0001f);

        buttons = menu();
        Scenes.achievement.secretach[2] = true;
        // Already granted, it still loads scene 2 by the next frame, but bonusexpmult stays 0.
        buttons[2].secretach2();
        Host.Frame();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, Scenes.achievement.bonusexpmult);
    }

    [Fact]
    public void menu_music_is_made_once_and_kept_through_loads()
    {
        menu();
        GameObject music = GameObject.FindGameObjectWithTag("Music");
        Assert.NotNull(music);
        // A second music manager points at the same object; after loading scene 6 one Music object
        // remains, the original.
        var second = GameScenes.add<MusicManagerScript>("MusicManager2");
        second.menumusic = music;
        GameScenes.on(second);
        SceneManager.LoadScene(6);
        Host.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("Music"));
        Assert.True(music == GameObject.FindGameObjectWithTag("Music"));
    }

    [Fact]
    public void tutorial_steps_and_practice_gauge()
    {
        Scenes.managers(5);
        var tut = GameScenes.add<TutorialScript>("Tutorial");
        tut.tutorial = tut.gameObject;
        tut.step = new[] { GameScenes.shown("Step0"), GameScenes.shown("Step1"), GameScenes.shown("Step2") };
        tut.skillgauge = GameScenes.on(GameScenes.add<Image>("Gauge"));
        tut.skillgauge.fillAmount = 0;
        tut.levelskilltext = GameScenes.text();
        tut.levelskill = 3;
        // Opening shows step 0 only and resets levelskill from 3 to 0.
        tut.opentutorial();
        Assert.True(tut.step[0].activeSelf);
        Assert.False(tut.step[1].activeSelf || tut.step[2].activeSelf);
        Assert.Equal(0, tut.levelskill);
        tut.movetostep(2);
        Assert.True(tut.step[2].activeSelf);
        Assert.False(tut.step[0].activeSelf);
        // Six skillup calls stop at Level 5, so the sixth changes nothing; 2 s later the gauge is
        // full.
        for (int i = 0; i < 6; i++) tut.skillup();
        Assert.Equal("Level 5", tut.levelskilltext.text);
        Host.Run(2);
        Assert.Equal(1, tut.skillgauge.fillAmount, 0.01f);
        // resetskill shows Level 0, and after closing, 2 s bring the gauge back to 1.
        tut.resetskill();
        Assert.Equal("Level 0", tut.levelskilltext.text);
        tut.closetutorial();
        Host.Run(2);
        Assert.Equal(1, tut.skillgauge.fillAmount, 0.01f);
    }
}
