/*
 * Runs whole stages and the level-up routine through the scene helpers, then checks the progress
 * PlayerSkill and PlayerAchievement hold afterwards. Scenes.stage builds a flying stage and
 * Host.Run advances game time, so each assertion reads what the game scripts left behind. The
 * result screen is build index 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The game's own progress and flight classes, through the scripts that use them.</summary>
public class ProgressTests
{
    [Fact]
    public void a_won_run_levels_the_element_up_through_calculateexp()
    {
        // 480 units at expmult 1.25 for a win give exactly the 600 exp that level 1 needs.
        PlayerStat stat = Scenes.stage(1, 0, 20, 480);
        Host.Run(30);
        PlayerSkill skill = Scenes.skill;
        Assert.Equal(600, skill.pickedexp);
        Assert.Equal(new[] { 2, 1, 1 }, skill.charlevel);
        Assert.Equal(0, skill.explevel[0]);
        Assert.Equal(1571.43f, skill.expremaining[0], 0.01f);
        Assert.Equal(2, skill.ownedskillpoint[0]);
        Assert.True(skill.newlycleared[0]);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Scenes.noerrors();
    }

    [Fact]
    public void calculateexp_carries_the_rest_over_several_levels()
    {
        Scenes.managers(1);
        PlayerSkill skill = Scenes.skill;
        // 600 pays for level 1 to 2 and 1571.43 for level 2 to 3, leaving 100. So a single call
        // must keep levelling until the rest is below the next cost.
        skill.explevel[2] = 600 + 1571.43f + 100;
        skill.calculateexp();
        Assert.Equal(3, skill.charlevel[2]);
        Assert.Equal(100, skill.explevel[2], 0.1f);
        Assert.Equal(3, skill.ownedskillpoint[2]);
        Assert.Equal((3 * 1000 + 2 * 500) * (23f / 35f), skill.expremaining[2], 0.01f);
    }

    [Fact]
    public void running_out_of_health_ends_the_run_once_as_a_loss()
    {
        PlayerStat stat = Scenes.stage(1, 1);
        var manager = GameScenes.add<EnemyManagerScript>("EnemyManager");
        manager.enemy = new[] { GameScenes.obj("Enemy", null, manager.gameObject) };
        GameScenes.on(manager);
        Host.Run(4);
        stat.currenthealth = 0.01f;
        Host.Frame();
        Host.Frame();
        var control = stat.GetComponent<PlayerControl>();
        Assert.True(control.dead);
        Assert.Equal(1, Scenes.achievement.stagefail[1]);
        Assert.Equal(0, stat.GetComponent<Rigidbody2D>().velocity.x);
        float coins = Scenes.skill.ownedcoin;
        // The manager's summon at 5 s waits on dead and brings no enemy.
        Host.Run(2.9f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.False(manager.enemy[0].activeSelf);
        // The result screen arrives between 2.9 and 3.1 s after the death. stagefail[1] is still 1
        // and the coins are the same as at the death, so the loss was counted once and banked
        // nothing.
        Host.Run(0.2f);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Scenes.achievement.stagefail[1]);
        Assert.Equal(coins, Scenes.skill.ownedcoin);
        Scenes.noerrors();
    }
}
