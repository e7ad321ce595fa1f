/*
 * Checks the menu screens through their button scripts. Each test builds the objects a scene needs
 * by name, wires them to the script under test and calls the button methods directly instead of
 * clicking. PlayerSkill and PlayerAchievement are the shared state the screens read and change.
 * Every screen's return button must land in build index 5. Objects sit at distinct positions, so
 * the moves of markers and overlays can be checked by position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The skill tree (scene 3), shop (6), achievement gallery (7) and result (4) screens.</summary>
public class ScreenTests
{
    /// <summary>
    /// Tree names in treeID order 1 to 3, used to build object names such as Ice3 and DisableIce1.
    /// </summary>
    static readonly string[] trees = { "Fire", "Ice", "Thunder" };

    /// <summary>Scene 3: the shared texts, the lock overlays, a reset button and nine skill buttons per tree.</summary>
    static SkillButton[,] skilltree()
    {
        Scenes.managers(3);
        foreach (string n in new[] { "Skillname", "Currenteffect", "Nexteffect" }) GameScenes.text(n);
        // Nine overlays, three per tree, named Disable plus the tree plus 1 to 3, start active far
        // off at x −100. Every button gets the same array, so learning one skill of an exclusive
        // pair moves an overlay onto its partner.
        var overlays = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            overlays[i] = GameScenes.obj("Disable" + trees[i / 3] + (i % 3 + 1), "Disable");
            overlays[i].transform.position = new Vector3(-100, 0, 0);
            overlays[i].SetActive(true);
        }
        var buttons = new SkillButton[3, 10];
        for (int t = 0; t < 3; t++)
            for (int s = 0; s < 10; s++)
            {
                // Slot 0 of each tree is the reset button and slots 1 to 9 are the skills, named
                // by tree and number. Position (s, t) gives each button its own place.
                var b = GameScenes.add<SkillButton>(s == 0 ? trees[t] + "Reset" : trees[t] + s);
                b.treeID = t + 1; b.skillID = s; b.disableskill = overlays;
                b.transform.position = new Vector3(s, t, 0);
                if (s > 0)
                {
                    GameObject gauge = GameScenes.obj("Gauge", "Gauge", b.gameObject);
                    gauge.AddComponent<Image>().fillAmount = 0;
                    gauge.AddComponent<SkillGaugeScript>();
                    gauge.SetActive(true);
                }
                buttons[t, s] = GameScenes.on(b);
            }
        return buttons;
    }

    static string name => GameObject.Find("Skillname").GetComponent<Text>().text;
    static string current => GameObject.Find("Currenteffect").GetComponent<Text>().text;
    static string next => GameObject.Find("Nexteffect").GetComponent<Text>().text;
    static SkillGaugeScript gauge(SkillButton b) => b.transform.Find("Gauge").GetComponent<SkillGaugeScript>();

    [Fact]
    public void skill_info_shows_none_current_next_and_maxed()
    {
        SkillButton[,] buttons = skilltree();
        Host.Frame();
        PlayerSkill skill = Scenes.skill;
        float[][] levels = { skill.firetree, skill.icetree, skill.thundertree };
        for (int t = 0; t < 3; t++)
            for (int s = 1; s < 10; s++)
            {
                // All 27 skills show None at level 0 with some next effect, and Maxed as the next
                // effect at level 5, so 5 is the top level of each.
                buttons[t, s].displayskill();
                Assert.Equal("None", current);
                Assert.NotEqual("", next);
                levels[t][s - 1] = 5;
                buttons[t, s].displayskill();
                Assert.Equal("Maxed", next);
                Assert.NotEqual("None", current);
            }
        // Heat shows 24% and 18% at level 3 and 32% and 24% at level 4, so each level adds 8%
        // attack and 6% drain.
        skill.firetree[0] = 3;
        buttons[0, 1].displayskill();
        Assert.Equal("Heat", name);
        Assert.Equal("Increases attack power by 24% but increases health drain by 18%", current);
        Assert.Equal("Increases attack power by 32% but increases health drain by 24%", next);
        skill.shopitemlevel[6] = 2;
        buttons[1, 0].displayskill();
        Assert.Equal("Reset", name);
        Assert.EndsWith("(You have 2)", current);
        buttons[1, 0].returntomainmenu();
        Host.Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void spending_points_follows_tiers_free_points_caps_and_exclusive_pairs()
    {
        SkillButton[,] buttons = skilltree();
        PlayerSkill skill = Scenes.skill;
        skill.ownedskillpoint[1] = 30;
        Host.Frame();
        // Cold Grit needs 4 points already spent in the ice tree.
        buttons[1, 2].increaseskill();
        Assert.Equal(0, skill.icetree[1]);
        Assert.StartsWith("Cold Grit", name);
        // Six presses stop at the cap of 5, and spentskillpoint counts only the five that went
        // through.
        for (int i = 0; i < 6; i++) buttons[1, 1].increaseskill();
        Assert.Equal(5, skill.icetree[0]);
        Assert.Equal(5, skill.spentskillpoint[1]);
        Assert.Equal(5, gauge(buttons[1, 1]).skillvalue);

        // With 5 spent, Cold Grit is allowed. Learning it moves DisableIce1 onto Ice3, its
        // exclusive partner, which then refuses points.
        buttons[1, 2].increaseskill();
        Assert.Equal(1, skill.icetree[1]);
        GameObject overlay = GameObject.Find("DisableIce1");
        Assert.Equal(GameObject.Find("Ice3").transform.position, overlay.transform.position);
        buttons[1, 3].increaseskill();
        Assert.Equal(0, skill.icetree[2]);

        // Frostbite needs 8 spent, so it waits for two more points.
        buttons[1, 4].increaseskill();
        Assert.Equal(0, skill.icetree[3]);
        // Two more Cold Grit levels bring the spent count to 8, which unlocks Frostbite and leaves
        // 9 spent.
        buttons[1, 2].increaseskill();
        buttons[1, 2].increaseskill();
        buttons[1, 4].increaseskill();
        Assert.Equal(1, skill.icetree[3]);
        Assert.Equal(9, skill.spentskillpoint[1]);

        // No free point left in the fire tree after its one owned point.
        buttons[0, 1].increaseskill();
        buttons[0, 1].increaseskill();
        Assert.Equal(1, skill.firetree[0]);
        Assert.Equal(1, skill.spentskillpoint[0]);
        // Gauges fill over time toward level over 5. One second later the ice gauge shows 5/5 and
        // the fire gauge 1/5.
        Host.Run(1);
        Assert.Equal(1, gauge(buttons[1, 1]).GetComponent<Image>().fillAmount, 0.01f);
        Assert.Equal(0.2f, gauge(buttons[0, 1]).GetComponent<Image>().fillAmount, 0.01f);
    }

    [Fact]
    public void resetting_a_tree_uses_a_token_only_when_points_were_spent()
    {
        SkillButton[,] buttons = skilltree();
        PlayerSkill skill = Scenes.skill;
        skill.ownedskillpoint[2] = 10;
        Host.Frame();
        // Four Thunder1 levels meet the tier need, so Thunder3 is learned and DisableThunder1
        // appears over its partner.
        for (int i = 0; i < 4; i++) buttons[2, 1].increaseskill();
        buttons[2, 3].increaseskill();
        GameObject overlay = GameObject.Find("DisableThunder1");

        // With no reset token the reset changes nothing.
        buttons[2, 0].resettree();
        Assert.Equal(4, skill.thundertree[0]);
        Assert.True(overlay.activeSelf);

        skill.shopitemlevel[6] = 1;
        // Resetting the untouched fire tree keeps the token, since nothing was spent there.
        buttons[0, 0].resettree();
        Assert.Equal(1, skill.shopitemlevel[6]);
        // The thunder reset spends the token. It clears the levels, the spent points, the overlay,
        // the gauge and the shown token count together.
        buttons[2, 0].resettree();
        Assert.Equal(0, skill.shopitemlevel[6]);
        Assert.Equal(new float[9], skill.thundertree);
        Assert.Equal(0, skill.spentskillpoint[2]);
        Assert.False(overlay.activeSelf);
        Assert.Equal(0, gauge(buttons[2, 1]).skillvalue);
        Assert.EndsWith("(You have 0)", current);
        // With the overlay gone the partner can be learned.
        for (int i = 0; i < 4; i++) buttons[2, 1].increaseskill();
        buttons[2, 2].increaseskill();
        Assert.Equal(1, skill.thundertree[1]);
    }

    [Fact]
    public void gauges_read_saved_levels_and_points_show_what_is_left()
    {
        SkillButton[,] buttons = skilltree();
        // Saved state: Fire6 at level 2, and 7 owned fire points with 2 spent, all set before any
        // Start runs.
        Scenes.skill.firetree[5] = 2;
        Scenes.skill.ownedskillpoint[0] = 7;
        Scenes.skill.spentskillpoint[0] = 2;
        var points = GameScenes.add<SkillPointScript>("FirePoints");
        points.elementID = 0;
        Text value = GameScenes.obj("Value", null, points.gameObject).AddComponent<Text>();
        value.gameObject.SetActive(true);
        GameScenes.on(points);
        Host.Run(1);
        // The gauge reads the saved level, and 2 of 5 is a 0.4 fill. The saved Fire6 alone puts
        // DisableFire2 on Fire5. The point display shows 7 − 2 = 5.
        Assert.Equal(2, gauge(buttons[0, 6]).skillvalue);
        Assert.Equal(0.4f, gauge(buttons[0, 6]).GetComponent<Image>().fillAmount, 0.01f);
        Assert.Equal(GameObject.Find("Fire5").transform.position, GameObject.Find("DisableFire2").transform.position);
        Assert.Equal("5", value.text);
        Scenes.noerrors();
    }

    /// <summary>
    /// Builds one achievement icon. The panel texts, the selection marker and the picture button
    /// are shared by all icons, and pictureid is 10 + achid.
    /// </summary>
    static AchievementIcon icon(int groupid, int achid, bool haspicture, Text[] panel, GameObject selection, GameObject picbutton)
    {
        var a = GameScenes.add<AchievementIcon>("Icon" + groupid + achid);
        a.gameObject.AddComponent<Button>();
        a.groupid = groupid; a.achid = achid; a.haspicture = haspicture; a.pictureid = 10 + achid;
        a.achname = "Name" + achid; a.achreq = "Req"; a.achrew = "Rew"; a.achreq2 = "Req2"; a.achrew2 = "Rew2";
        a.achievename = panel[0]; a.achievereq = panel[1]; a.achieverew = panel[2];
        a.selection = selection; a.picbutton = picbutton;
        a.newicon = GameScenes.shown("New" + groupid + achid);
        a.transform.position = new Vector3(groupid, achid, 0);
        return GameScenes.on(a);
    }

    [Fact]
    public void achievement_gallery_shows_cleared_and_new_achievements()
    {
        Scenes.managers(7);
        PlayerAchievement ach = Scenes.achievement;
        // Secret 4 is cleared and still new, stage-clear 0 is cleared, and secret 5 stays locked.
        ach.secretach[4] = ach.secretachnewly[4] = true;
        ach.stageclearach[0] = true;
        Text[] panel = { GameScenes.text(), GameScenes.text(), GameScenes.text() };
        GameObject selection = GameScenes.obj("Selection"), picbutton = GameScenes.obj("PicButton");
        var secret = icon(9, 4, true, panel, selection, picbutton);
        var clear = icon(1, 0, false, panel, selection, picbutton);
        var locked = icon(9, 5, true, panel, selection, picbutton);
        // The New marker is set only on the first frame and is then shown for the newly cleared
        // secret alone. Cleared icons are fully opaque and locked ones transparent.
        Assert.False(secret.newicon.activeSelf);
        Host.Frame();
        Assert.True(secret.newicon.activeSelf);
        Assert.False(clear.newicon.activeSelf);
        Assert.Equal(1, secret.GetComponent<Button>().colors.normalColor.a);
        Assert.Equal(0, locked.GetComponent<Button>().colors.normalColor.a);

        // A cleared secret shows its second requirement and reward texts and drops its new flag.
        // It offers its picture as selectedpic 14 = 10 + 4 and moves the selection marker onto
        // itself.
        secret.displayachievement();
        Assert.Equal(new[] { "Name4", "Req2", "Rew2" }, new[] { panel[0].text, panel[1].text, panel[2].text });
        Assert.False(secret.newicon.activeSelf);
        Assert.False(ach.secretachnewly[4]);
        Assert.True(picbutton.activeSelf);
        Assert.Equal(14, Scenes.skill.selectedpic);
        Assert.Equal(secret.transform.position, selection.transform.position);
        // A locked icon falls back to the first requirement text and hides the picture button. A
        // cleared icon without a picture also hides it.
        locked.displayachievement();
        Assert.Equal("Req", panel[1].text);
        Assert.False(picbutton.activeSelf);
        clear.displayachievement();
        Assert.False(picbutton.activeSelf);

        var category = GameScenes.add<AchievementCategory>("Secrets");
        category.selection = selection;
        category.category = new[] { GameScenes.shown("Stages"), GameScenes.obj("Levels"), GameScenes.obj("Secret") };
        category.categoryid = 2;
        // Picking category 2 hides the selection marker and the other category lists, and shows
        // only the chosen one.
        GameScenes.on(category).displaycategory();
        Assert.False(selection.activeSelf || category.category[0].activeSelf);
        Assert.True(category.category[2].activeSelf);

        clear.returntomainmenu();
        Host.Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Scenes.noerrors();
    }

    [Fact]
    public void result_shows_the_run_and_success_only_with_victory_music()
    {
        Scenes.managers(4);
        PlayerSkill skill = Scenes.skill;
        // Multipliers are stored as whole percentages and shown with a plus sign.
        skill.distance = 420; skill.enemycount = 3; skill.pickedexp = 600; skill.pickedcoin = 1500;
        skill.coinmult = 87; skill.expmult = 25;
        ResultScript result = GameScenes.result();
        Assert.Equal(new[] { "420", "3", "600", "1500", "+87%", "+25%" },
            new[] { result.distval.text, result.enemyval.text, result.expval.text, result.coinval.text, result.coinmult.text, result.expmult.text });
        // Without a VictoryMusic object the screen shows failure.
        Assert.True(result.fail.activeSelf);
        Assert.False(result.success.activeSelf);
        result.returntomainmenu();
        Host.Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);

        // A VictoryMusic object carried into the result scene switches it to success, and leaving
        // the screen destroys that object.
        GameObject music = GameScenes.add<MenuMusicScript>("VictoryMusic").gameObject;
        music.SetActive(true);
        SceneManager.LoadScene(4);
        Host.Frame();
        result = GameScenes.result();
        Assert.True(result.success.activeSelf);
        result.returntomainmenu();
        Host.Frame();
        Assert.Null(GameObject.Find("VictoryMusic"));

        SceneManager.LoadScene(4);
        Host.Frame();
        GameScenes.on(GameScenes.add<ReturnButton>("Return")).returntomainmenu();
        Host.Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }
}
