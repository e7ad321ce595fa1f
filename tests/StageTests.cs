/*
 * Exercises the flying stage end to end. Scenes.stage builds scene 1 with a player, Host.Run and
 * Host.Frame advance time, and small builders add pools, menus or loopers before their Start runs.
 * Each test sets PlayerSkill and PlayerAchievement values before the first frame, because the
 * stage reads them when its objects start. It then checks PlayerStat, PlayerControl and pooled
 * objects against worked numbers. A win ends in the result scene, build index 4. Level 5 turns
 * into a boss battle, and exit leads to scene 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The flying stage, scene 1.</summary>
public class StageTests
{
    static Image bar(string name) => GameObject.Find(name).GetComponent<Image>();

    /// <summary>A child of a prefab, made the way the prefab's own hierarchy would hold it.</summary>
    static GameObject child(GameObject prefab, string name, float x)
    {
        var go = new GameObject(name);
        go.transform.parent = prefab.transform;
        go.transform.localPosition = new Vector3(x, 0, 0);
        return go;
    }

    [Fact]
    public void stage_stats_follow_element_level_shop_and_achievements()
    {
        PlayerSkill skill;
        // Fire on level 3, with charlevel 10, Heat at 1 and fire skill 5 at 1.
        PlayerStat stat = Scenes.stage(1, 3);
        skill = Scenes.skill;
        skill.charlevel[0] = 10; skill.firetree[0] = 1; skill.firetree[4] = 1;
        Host.Frame();
        Assert.Equal(8.12f, stat.attackpower, 0.001f);
        Assert.Equal(1.6f, stat.coinmult, 0.001f);
        Assert.Equal(1.45f, stat.expmult, 0.001f);
        Assert.Equal(150, stat.maxhealth);
        Assert.Equal(150, stat.currenthealth, 0.1f);
        Assert.Equal(104, stat.maxmana);
        // The base drain of 0.055 is raised 6% by Heat level 1.
        Assert.Equal(0.055f * 1.06f, stat.healthdegen, 0.0001f);
        Assert.True(stat.musicplayer[3].activeSelf);
        Assert.Equal(0, stat.snow.rateOverTime);
        Assert.Equal(1, stat.rodaura.startColor.r);
        Host.Run(1);
        // By now health has lost 51 ticks of the drain.
        Assert.Equal(150 - 51 * 0.055f * 1.06f, stat.currenthealth, 0.01f);
        Assert.Equal(104.016f, stat.currentmana, 0.001f);
        stat.currenthealth = 30;
        stat.pickedexp = 42;
        Host.Run(2);
        // The rod aura's particle cap follows health: 30 at 30 of 150 and 300 at 100 of 150. The
        // life bar fills as health over maxhealth.
        Assert.Equal(30, stat.rodaura.maxParticles);
        Assert.Equal(stat.currenthealth / 150, bar("LifeBar").fillAmount, 0.01f);
        Assert.Equal("42", stat.exptext.text);
        stat.currenthealth = 100;
        Host.Frame();
        Assert.Equal(300, stat.rodaura.maxParticles);

        // Ice: a level of 6 only breaks even on attack; Cold Snap slows the flight.
        stat = Scenes.stage(2, 5);
        skill = Scenes.skill;
        skill.charlevel[1] = 6; skill.icetree[0] = 2; skill.icetree[1] = 1; skill.icetree[6] = 2;
        Scenes.achievement.bonusattackpowerice = 0.5f;
        Host.Frame();
        // Ice with a 0.5 ice attack bonus gives 7.5 attack and 0.15 defence. It drains at 0.84 of
        // the base and snows at a rate of 10, where fire had 0.
        Assert.Equal(7.5f, stat.attackpower, 0.001f);
        Assert.Equal(0.15f, stat.defensepower, 0.001f);
        Assert.Equal(0.9f, stat.flightspeedmult, 0.001f);
        Assert.Equal(0.055f * 0.84f, stat.healthdegen, 0.0001f);
        Assert.Equal(10, stat.snow.rateOverTime);

        // Thunder: Charged adds 36 mana; Strike trades defence.
        stat = Scenes.stage(3, 0);
        skill = Scenes.skill;
        skill.thundertree[0] = 1; skill.thundertree[4] = 1; skill.shopitemlevel[4] = 1;
        Scenes.achievement.bonuscoinmult = 0.1f;
        Host.Frame();
        // The mana cap and current mana are both 142, so current mana starts full at the raised
        // cap. Strike leaves defence at −0.08, and coinmult is 1.3 with the 0.1 bonus.
        Assert.Equal(142, stat.maxmana);
        Assert.Equal(142, stat.currentmana, 0.1f);
        Assert.Equal(-0.08f, stat.defensepower, 0.001f);
        Assert.Equal(4.2f, stat.projspeedmult, 0.001f);
        Assert.Equal(1.3f, stat.coinmult, 0.001f);
        Scenes.noerrors();
    }

    [Fact]
    public void winning_again_and_the_secrets_of_a_win()
    {
        // Level 3 is already cleared, so this win must not mark it newly cleared.
        PlayerStat stat = Scenes.stage(1, 3, 20, 100);
        Scenes.skill.levelcleared[3] = true;
        Scenes.skill.level3clear = 2;
        while (stat.transform.position.x < 90) Host.Frame();
        // Ending with health at 4% of max earns secret 3 as new. Secret 4 and a 25 health bonus
        // come with this win too.
        stat.currenthealth = stat.maxhealth * 0.04f;
        Host.Run(5);
        PlayerAchievement ach = Scenes.achievement;
        Assert.False(Scenes.skill.newlycleared[3]);
        Assert.True(ach.secretach[3] && ach.secretachnewly[3]);
        Assert.True(ach.secretach[4]);
        Assert.Equal(25, ach.bonushealth);
        // 1.6 and 1.45 on level 3, times 1.25 for the win.
        Assert.Equal(100, Scenes.skill.coinmult);
        Assert.Equal(81, Scenes.skill.expmult);
        Assert.Equal(1, Scenes.skill.charlevel[0]);
        // The banked exp is about distance × 1.45 × 1.25 = 1.8125 × distance, too little to lift
        // charlevel above 1.
        Assert.Equal(Mathf.Floor(Scenes.skill.distance * 1.8125f), Scenes.skill.explevel[0] + 0, 1f);
        Assert.NotNull(GameObject.Find("VictoryMusic"));
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);

        // Level 2: 150 damage taken during the run earns secret 7 on the win.
        stat = Scenes.stage(2, 2, 40, 400);
        Host.Frame();
        // Three hits of 50, with health refilled each time, add up to 150 damage. The 2.6 s waits
        // let each hit's invulnerability run out so the next hit lands. Secret 7 is granted only
        // when the run is won.
        for (int i = 0; i < 3; i++) { stat.getdamaged(50); stat.currenthealth = stat.maxhealth; Host.Run(2.6f); }
        Assert.False(Scenes.achievement.secretach[7]);
        Host.Run(5);
        Assert.True(Scenes.achievement.secretach[7]);
    }

    [Fact]
    public void level_5_starts_the_boss_battle_instead_of_ending()
    {
        PlayerStat stat = Scenes.stage(1, 5, 20, 40);
        Transform camera = GameObject.Find("Main Camera").transform;
        Host.Frame();
        // Level 5 tilts the camera by −3 degrees at the start.
        Assert.Equal(Quaternion.Euler(0, 0, -3), camera.rotation);
        Host.Run(4);
        // Where other levels end, level 5 starts the boss battle instead. The player is
        // invulnerable, drains nothing and stays in scene 1, and the level is not marked cleared.
        // Eight seconds later the tilt is gone.
        Assert.True(stat.bossbattle);
        Assert.True(stat.invulnerable);
        Assert.Equal(0, stat.healthdegen);
        Assert.Equal(0, stat.defaultdegen);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.False(Scenes.skill.newlycleared[5]);
        Host.Run(8);
        Assert.Equal(Quaternion.identity, camera.rotation);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void hits_shield_and_speed_blast_timers()
    {
        PlayerStat stat = Scenes.stage(1, 0, 10);
        // With these settings a hit of 20 costs 17 health, divides the speed by 1.6 and leaves
        // pickedexp at 200.
        Scenes.skill.firetree[7] = 2;
        Scenes.skill.shopitemlevel[2] = 2;
        Scenes.achievement.secretach[7] = true;
        Host.Run(3);
        Rigidbody2D rb = stat.GetComponent<Rigidbody2D>();
        float health = stat.currenthealth, speed = rb.velocity.x;
        stat.getdamaged(20);
        Assert.Equal(health - 20 * 0.85f, stat.currenthealth, 0.01f);
        Assert.Equal(speed / 1.6f, rb.velocity.x, 0.01f);
        Assert.Equal(200, stat.pickedexp);
        Assert.True(stat.damageflash.activeSelf);
        health = stat.currenthealth;
        // A second hit right after does nothing. The invulnerability ends between 2.4 and 2.6 s
        // after the first hit.
        stat.getdamaged(20);
        Assert.Equal(health, stat.currenthealth);
        Host.Run(2.4f);
        Assert.True(stat.invulnerable);
        Host.Run(0.2f);
        Assert.False(stat.invulnerable);

        // The shield lasts 3.5 * 1.2 = 4.2 s, then 2.5 s of flicker.
        stat.shieldup();
        Assert.True(stat.shield.activeSelf);
        Host.Run(4.1f);
        Assert.True(stat.shield.activeSelf);
        Host.Run(0.2f);
        Assert.False(stat.shield.activeSelf);
        Assert.True(stat.invulnerable);
        Host.Run(2.5f);
        Assert.False(stat.invulnerable);

        speed = rb.velocity.x;
        // A speed blast doubles the velocity, sets flightspeedmult to 4 and makes the player
        // invulnerable. The speed returns to normal within 2.6 s, and the invulnerability ends
        // within 2.5 s after that.
        stat.speedblast();
        Assert.Equal(speed * 2, rb.velocity.x, 0.01f);
        Assert.Equal(4, stat.flightspeedmult);
        Assert.True(stat.speedblasted && stat.invulnerable);
        Host.Run(2.6f);
        Assert.False(stat.speedblasted);
        Assert.Equal(1, stat.flightspeedmult);
        Host.Run(2.5f);
        Assert.False(stat.invulnerable);

        // Ice immunity: a hit raises a 3 + (icetree[4] - 1) s shield.
        stat = Scenes.stage(2, 0);
        Scenes.skill.icetree[4] = 2;
        Host.Frame();
        // Here the shield lasts 4 s, so it is up at 3.9 s and gone by 4.1 s.
        stat.getdamaged(10);
        Assert.True(stat.shield.activeSelf);
        Host.Run(3.9f);
        Assert.True(stat.shield.activeSelf);
        Host.Run(0.2f);
        Assert.False(stat.shield.activeSelf);
        Scenes.noerrors();
    }

    [Fact]
    public void coin_sets_spawn_ahead_are_picked_pulled_and_return_to_the_pool()
    {
        PlayerStat stat = Scenes.stage(3, 0, 10);
        Scenes.skill.thundertree[7] = 1;
        // The player's Collider2D is the argument the coins' trigger messages get as the player.
        var player = stat.gameObject.AddComponent<Collider2D>();
        var pool = GameScenes.add<CoinPooling>("ObstaclePool");
        pool.playerchar = stat.gameObject;
        // Two set prefabs of three coins each, at local x 0, 1 and 2, so their restored layout can
        // be checked later.
        pool.spawncoin = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            pool.spawncoin[i] = Host.Prefab("CoinSet" + i);
            pool.spawncoin[i].AddComponent<CoinBehav>();
            for (int c = 0; c < 3; c++)
            {
                GameObject coin = child(pool.spawncoin[i], "Coin" + c, c);
                coin.AddComponent<Rigidbody2D>();
                coin.AddComponent<CoinPickup>();
            }
        }
        GameScenes.on(pool);
        var checkpoint = GameScenes.add<ObsCheckpoint>("Checkpoint");
        checkpoint.transform.position = new Vector3(30, 0, 0);
        GameScenes.on(checkpoint);
        Host.Frame();
        // Six sets are children of the pool after the first frame.
        Assert.Equal(6, pool.transform.childCount);
        Host.Run(2.05f);
        // FindGameObjectsWithTag returns only active objects, so this lists the sets currently out
        // of the pool.
        GameObject[] active() => System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.GetComponent<CoinBehav>() != null);
        Assert.Single(active());
        GameObject set = active()[0];
        // The first set comes out after about 2 s, 60 ahead of the player at height 0.
        Assert.Equal(stat.transform.position.x + 60, set.transform.position.x, 1f);
        Assert.Equal(0, set.transform.position.y);

        Transform first = set.transform.GetChild(0), second = set.transform.GetChild(1);
        // Touching a coin adds 500 to pickedcoin here and hides that coin. A Magnet trigger makes
        // the next coin close in on the player frame by frame.
        first.SendMessage("OnTriggerEnter2D", player);
        Assert.Equal(500, stat.pickedcoin);
        Assert.False(first.gameObject.activeSelf);
        second.SendMessage("OnTriggerEnter2D", Scenes.collider("Magnet"));
        float gap = second.position.x - stat.transform.position.x;
        Host.Frame();
        Assert.True(second.position.x - stat.transform.position.x < gap - 0.2f);

        // Passing the checkpoint brings one more set.
        Host.Run(3);
        Assert.Equal(2, active().Length);
        // Left behind, the set returns to the pool whole, its coins back in place.
        Host.Run(12);
        Assert.False(set.activeSelf);
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal(1, second.localPosition.x, 0.001f);
        Scenes.noerrors();
    }

    static ObsPooling obstaclepool(PlayerStat stat, int poolsize)
    {
        // Builds an obstacle pool of poolsize copies of one prefab. The prefab's ObstacleBehav
        // deals 10, and it holds one child, Spike.
        var pool = GameScenes.add<ObsPooling>("ObsPool");
        pool.playerchar = stat.gameObject;
        pool.poolsize = poolsize;
        pool.spawnobs = Host.Prefab("Obstacle");
        pool.spawnobs.AddComponent<ObstacleBehav>().attackpower = 10;
        child(pool.spawnobs, "Spike", 0);
        return GameScenes.on(pool);
    }

    [Fact]
    public void obstacles_are_placed_ahead_hurt_and_return_to_the_pool()
    {
        PlayerStat stat = Scenes.stage(1, 0, 10);
        var player = stat.gameObject.AddComponent<Collider2D>();
        var pool = obstaclepool(stat, 3);
        // The first obstacle comes out between 2.9 and 3.1 s, 18 ahead of the player at y −2.5,
        // and the next one within 2.5 s more.
        Host.Run(2.9f);
        Transform[] obstacles = { pool.transform.GetChild(0), pool.transform.GetChild(1) };
        Assert.False(obstacles[0].gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.True(obstacles[0].gameObject.activeSelf);
        Assert.Equal(stat.transform.position.x + 18, obstacles[0].position.x, 1f);
        Assert.Equal(-2.5f, obstacles[0].position.y);
        Host.Run(2.5f);
        Assert.True(obstacles[1].gameObject.activeSelf);

        float health = stat.currenthealth;
        // A touch costs exactly the obstacle's attackpower of 10.
        obstacles[0].SendMessage("OnTriggerEnter2D", player);
        Assert.Equal(health - 10, stat.currenthealth, 0.01f);
        // The child is hidden so its restoring can be seen. About 10 behind the player, the
        // obstacle goes back to the pool with the child shown again.
        obstacles[0].GetChild(0).gameObject.SetActive(false);
        for (int i = 0; i < 200 && obstacles[0].gameObject.activeSelf; i++) Host.Frame();
        Assert.False(obstacles[0].gameObject.activeSelf);
        Assert.Equal(stat.transform.position.x - 10, obstacles[0].position.x, 0.5f);
        Assert.True(obstacles[0].GetChild(0).gameObject.activeSelf);
        Scenes.noerrors();

        // With every obstacle out when the timer fires, the pool tries again later.
        stat = Scenes.stage(1, 0, 10);
        pool = obstaclepool(stat, 1);
        Host.Run(3.1f);
        Transform only = pool.transform.GetChild(0);
        Assert.True(only.gameObject.activeSelf);
        while (only.gameObject.activeSelf) Host.Frame();
        // Once the only obstacle is back, a later timer brings it out within 2.5 s.
        Host.Run(2.5f);
        Assert.True(only.gameObject.activeSelf);
    }

    internal static MainUI ui()
    {
        // Adds a MainUI wired to new pause board, hitbox and checkmark objects.
        var menu = GameScenes.add<MainUI>("MainUI");
        menu.pauseboard = GameScenes.obj("PauseBoard");
        menu.hitbox = GameScenes.obj("Hitbox");
        menu.checkmark = GameScenes.obj("Checkmark");
        return GameScenes.on(menu);
    }

    [Fact]
    public void pause_resume_restart_exit_and_the_hitbox_choice()
    {
        PlayerStat stat = Scenes.stage(1, 0);
        MainUI pause = ui();
        Host.Frame();
        pause.pausegame();
        Assert.True(pause.pauseboard.activeSelf);
        Vector3 at = stat.transform.position;
        float health = stat.currenthealth;
        // While paused, a second passes with no movement, no health drain and mana regen at 0.
        Host.Run(1);
        Assert.Equal(at, stat.transform.position);
        Assert.Equal(health, stat.currenthealth);
        Assert.Equal(0, stat.manaregen);
        pause.displayhitbox();
        Assert.True(pause.hitbox.activeSelf && pause.checkmark.activeSelf);
        // Resuming hides the board and restores the drain to defaultdegen.
        pause.resumegame();
        Assert.False(pause.pauseboard.activeSelf);
        Assert.Equal(stat.defaultdegen, stat.healthdegen);
        Host.Run(1);
        Assert.True(stat.transform.position.x > at.x);

        pause.pausegame();
        // Restarting from the pause reloads scene 1 with timeScale back at 1. The hitbox choice
        // made while paused is kept in PlayerSkill.
        pause.restartgame();
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Scenes.skill.hitboxvisible);
        // With the stage set up again in the reloaded scene, a new MainUI shows the hitbox on its
        // first frame because the kept choice is on. Toggling it then clears both.
        GameScenes.stage(10, new float[6]);
        pause = ui();
        Host.Frame();
        Assert.True(pause.hitbox.activeSelf && pause.checkmark.activeSelf);
        pause.displayhitbox();
        Assert.False(Scenes.skill.hitboxvisible || pause.hitbox.activeSelf);
        pause.exitgame();
        Host.Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void a_won_run_paused_and_resumed_before_the_result_ends_once_as_a_win()
    {
        PlayerStat stat = Scenes.stage(3, 1, 20, 100);
        MainUI pause = ui();
        while (stat.transform.position.x < 99) Host.Frame();
        stat.currenthealth = 0.5f;
        Host.Run(0.1f);
        float coins = Scenes.skill.ownedcoin, exp = Scenes.skill.earnedexp;
        pause.pausegame();
        pause.resumegame();
        Host.Run(5);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, Scenes.achievement.stagefail[1]);
        Assert.Equal(coins, Scenes.skill.ownedcoin);
        Assert.Equal(exp, Scenes.skill.earnedexp);
        Assert.NotNull(GameObject.Find("VictoryMusic"));
        Scenes.noerrors();
    }

    static GameObject attack(PlayerStat stat)
    {
        // The shoot sound is stopped first, so isPlaying afterwards shows whether this attack
        // played it. The result is the active pooled shot or, when none is active, the first fire
        // field.
        stat.shoot.Stop();
        Host.PressKey(KeyCode.Space);
        Host.Frame();
        PlayerControl control = stat.GetComponent<PlayerControl>();
        return System.Array.Find(control.shots, s => s.activeSelf) ?? control.firefields[0];
    }

    [Fact]
    public void the_attack_key_spends_mana_and_launches_a_pooled_shot()
    {
        PlayerStat stat = Scenes.stage(1, 0, 10);
        Host.Run(1);
        float mana = stat.currentmana;
        GameObject shot = attack(stat);
        // An attack costs 18 mana and starts the shot at the player's position with an x speed of
        // 15. One second later it is about 5 ahead of the player.
        Assert.Equal(mana - 18, stat.currentmana, 0.001f);
        Assert.True(shot.activeSelf && stat.shoot.isPlaying);
        Assert.Equal("Offense", shot.tag);
        Assert.Equal(stat.transform.position, shot.transform.position);
        Assert.Equal(5 * 3, shot.GetComponent<Rigidbody2D>().velocity.x);
        Host.Run(1);
        Assert.Equal(stat.transform.position.x + 5, shot.transform.position.x, 0.5f);

        // With too little mana nothing happens.
        shot.SetActive(false);
        stat.currentmana = 17;
        attack(stat);
        // At 17 mana, one below the cost, no shot leaves. Only one frame of regen, 0.016, is
        // added.
        Assert.Equal(17.016f, stat.currentmana, 0.001f);
        Assert.False(stat.shoot.isPlaying);
        Assert.DoesNotContain(stat.GetComponent<PlayerControl>().shots, s => s.activeSelf);
        Scenes.noerrors();
    }

    [Fact]
    public void fire_skill_9_attacks_with_the_fire_field_and_supercell_blasts_every_nth_attack()
    {
        PlayerStat stat = Scenes.stage(1, 0, 10);
        Scenes.skill.firetree[8] = 1;
        Host.Frame();
        GameObject field = attack(stat);
        Assert.Equal("Firefield", field.tag);
        Assert.True(field.activeSelf);
        // The fire field attack costs 45 from the full 104.
        Assert.Equal(104 - 45, stat.currentmana, 0.02f);

        // Supercell 5: every 6th attack spends 150 more and blasts, when the mana is there.
        stat = Scenes.stage(3, 0, 10);
        Scenes.skill.thundertree[8] = 5;
        Host.Frame();
        stat.currentmana = 400;
        // Five attacks at 18 each bring no blast.
        for (int i = 0; i < 5; i++) attack(stat);
        Assert.False(stat.speedblasted);
        float mana = stat.currentmana;
        attack(stat);
        Assert.True(stat.speedblasted);
        Assert.Equal(mana - 18 - 150, stat.currentmana, 0.01f);
        Host.Run(6);
        // After the blast has ended, 120 mana pays six attacks of 18 down to 12 but not the extra
        // 150. So the sixth attack of this round blasts nothing.
        stat.currentmana = 120;
        for (int i = 0; i < 6; i++) attack(stat);
        Assert.Equal(12, stat.currentmana, 0.1f);
        Assert.False(stat.speedblasted);
        Scenes.noerrors();
    }

    [Fact]
    public void dropped_items_raise_the_shield_blast_or_heal_and_hide()
    {
        PlayerStat stat = Scenes.stage(2, 0, 10);
        Scenes.skill.icetree[5] = 2;
        Host.Run(1);
        Collider2D item(string tag)
        {
            // Each item is a fresh collider with the given tag, sent to the player as a trigger,
            // and the player hides what it uses.
            Collider2D c = Scenes.collider(tag);
            stat.SendMessage("OnTriggerEnter2D", c);
            return c;
        }
        Assert.False(item("Shielditem").gameObject.activeSelf);
        Assert.True(stat.shield.activeSelf && stat.powerpick.isPlaying);
        Assert.False(item("Speeditem").gameObject.activeSelf);
        Assert.True(stat.speedblasted);
        float health = stat.currenthealth;
        Assert.False(item("Potion").gameObject.activeSelf);
        // With icetree[5] at 2, a potion heals 20 × 1.16.
        Assert.Equal(health + 20 * 1.16f, stat.currenthealth, 0.001f);
        // Anything else the Player touches is left alone.
        Assert.True(item("Offense").gameObject.activeSelf);
        Scenes.noerrors();
    }

    [Fact]
    public void camera_background_and_distance_follow_the_player()
    {
        PlayerStat stat = Scenes.stage(1, 2, 10, 200);
        Transform camera = GameObject.Find("Main Camera").transform;
        // The camera gets a Rigidbody2D so its velocity can be compared with the player's.
        camera.gameObject.AddComponent<Rigidbody2D>();
        var looper = GameScenes.add<BGLooper>("Background2");
        looper.targetplayer = stat.gameObject;
        looper.mapnum = 2;
        GameScenes.on(looper);
        var other = GameScenes.add<BGLooper>("Background0");
        other.targetplayer = stat.gameObject;
        GameScenes.on(other);
        var tiles = GameScenes.add<BGLooperV2>("Tiles2");
        tiles.mapnum = 2; tiles.scrolling = true; tiles.parallax = true; tiles.parallaxspeed = 0.5f; tiles.bgsize = 20;
        for (int i = 0; i < 3; i++) GameScenes.shown("Tile" + i).transform.parent = tiles.transform;
        // Three tiles 20 apart, at local x −20, 0 and 20, matching bgsize.
        for (int i = 0; i < 3; i++) tiles.transform.GetChild(i).localPosition = new Vector3(i * 20 - 20, 0, 0);
        GameScenes.on(tiles);
        Host.Frame();
        // Only the looper whose mapnum matches level 2 stays active. The one left at mapnum 0 is
        // turned off.
        Assert.False(other.gameObject.activeSelf);
        Assert.True(looper.gameObject.activeSelf);
        Host.Run(3);
        // The camera stays 6 ahead of the player and moves at the player's speed.
        Assert.Equal(stat.transform.position.x + 6, camera.position.x, 0.01f);
        Assert.Equal(stat.GetComponent<Rigidbody2D>().velocity.x, camera.GetComponent<Rigidbody2D>().velocity.x, 0.01f);
        Host.Run(5);
        Text distance = GameObject.Find("DistText").GetComponent<Text>();
        // The distance text is the player's x as a percentage of the stage length 200, to two
        // decimals.
        Assert.Equal((stat.transform.position.x * 100 / 200).ToString("F2") + "%", distance.text);
        // The plain looper jumps 60 ahead once the player is 20 past it.
        Assert.Equal(60, looper.transform.position.x);
        // The tiles ring keeps a tile ahead of the camera.
        float ahead = -1000;
        for (int i = 0; i < 3; i++) ahead = System.Math.Max(ahead, tiles.transform.GetChild(i).position.x);
        Assert.True(ahead > camera.position.x + 16 - 20);
        Scenes.noerrors();
    }
}
