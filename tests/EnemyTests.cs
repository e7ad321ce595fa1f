/*
 * Drives the enemy scripts through simulated play. Each test builds a stage with Scenes.stage and
 * hangs enemies under an EnemyManagerScript. It wires pools, specials and shots by hand, switches
 * the manager on and advances time with Host.Run or Host.Frame. It then checks health, experience,
 * animator flags and which objects are active. Setup always assigns fields first and activates
 * objects last. Every hit on an enemy goes through SendMessage("OnTriggerEnter2D") with an Offense
 * collider, which a counted hit switches off, so it is switched on again before each hit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// An enemy object as the scene holds it under the EnemyManager, inactive until summoned, with
    /// the inspector values its script has (bars, drops, bonus coin, burn effect).
    /// </summary>
    static T enemy<T>(string name, GameObject manager, PlayerStat player, float hp = 10, float exp = 10) where T : MonoBehaviour
    {
        GameObject go = GameScenes.obj(name, "Enemy", manager);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        T script = go.AddComponent<T>();
        // BonusCoin comes from Host.Prefab, so the ice case later finds its copy as
        // "BonusCoin(Clone)".
        GameObject coin = Host.Prefab("BonusCoin");
        coin.AddComponent<Rigidbody2D>();
        // Keys are field names looked up by reflection. hp and exp become maxhitpoint and expval,
        // and startdist is 5 unless a test overwrites it afterwards, as the boss does with 20.
        var values = new System.Collections.Generic.Dictionary<string, object>
        {
            ["targetplayer"] = player.gameObject, ["startdist"] = 5f, ["maxhitpoint"] = hp, ["expval"] = exp,
            ["burnfire"] = GameScenes.obj("Burn"), ["healthbar"] = bar(), ["manabar"] = bar(), ["drops"] = drops(),
            ["bonuscoin"] = coin,
        };
        // GetField returns null for a field the script type lacks, and ?. then skips it, so one
        // table serves every enemy script. A value whose type does not fit its field would make
        // SetValue throw.
        foreach (var v in values)
            typeof(T).GetField(v.Key)?.SetValue(script, v.Value);
        return script;
    }

    /// <summary>
    /// Two drops with bodies, left inactive; a drop counts as dropped once either one becomes
    /// active.
    /// </summary>
    static GameObject[] drops()
    {
        var all = new GameObject[2];
        for (int i = 0; i < 2; i++) { all[i] = GameScenes.obj("Drop" + i); all[i].AddComponent<Rigidbody2D>(); }
        return all;
    }

    /// <summary>
    /// A bar with an Image, switched on at once, unlike the drops.
    /// </summary>
    static GameObject bar()
    {
        GameObject go = GameScenes.obj("EnemyBar");
        go.AddComponent<Image>();
        go.SetActive(true);
        return go;
    }

    /// <summary>A pooled shot's prefab: a moving object with the given script.</summary>
    static GameObject shot<T>(string name, float attackpower) where T : MonoBehaviour
    {
        // Copies of the prefab are named with "(Clone)", which
        // GameObject.Find("CherylBullet(Clone)") in the boss case relies on.
        GameObject prefab = Host.Prefab(name);
        prefab.AddComponent<Rigidbody2D>();
        T script = prefab.AddComponent<T>();
        // This lookup has no ?., so every shot script passed as T needs a public attackpower
        // field, or SetValue is called on null and throws.
        typeof(T).GetField("attackpower").SetValue(script, attackpower);
        return prefab;
    }

    /// <summary>
    /// Lists only direct children of the pool whose own active flag is set, in child order; the ice
    /// case takes the last one ([^1]).
    /// </summary>
    static GameObject[] active(Transform pool)
    {
        var list = new System.Collections.Generic.List<GameObject>();
        foreach (Transform t in pool) if (t.gameObject.activeSelf) list.Add(t.gameObject);
        return list.ToArray();
    }

    /// <summary>
    /// Most callers pass no enemies and assign m.enemy afterwards, once the enemies exist under m's
    /// object.
    /// </summary>
    static EnemyManagerScript manager(params GameObject[] enemies)
    {
        var m = GameScenes.add<EnemyManagerScript>("EnemyManager");
        m.enemy = enemies;
        return m;
    }

    /// <summary>
    /// The collider is switched on first because a counted hit switches it off, as checked right
    /// after the first hit on enemy5.
    /// </summary>
    static void hit(MonoBehaviour target, Collider2D offense)
    {
        offense.gameObject.SetActive(true);
        target.SendMessage("OnTriggerEnter2D", offense);
    }

    [Fact]
    public void enemy5_slows_the_player_until_it_is_defeated()
    {
        PlayerStat player = Scenes.stage(1, 1);
        var m = manager();
        var e5 = enemy<Enemy5Behav>("Enemy5", m.gameObject, player);
        m.enemy = new[] { e5.gameObject };
        GameScenes.on(m);
        // 5.1 s covers the 5 s first summon that level 1 uses.
        Host.Run(5.1f);
        Assert.True(e5.gameObject.activeSelf);
        Assert.True(m.enemyactive);
        Host.Run(6);
        var control = player.GetComponent<PlayerControl>();
        // While enemy5 is out the penalty is 0.5 and the player's speed about 5, half of the 10
        // seen once it is gone.
        Assert.Equal(0.5f, control.penalty);
        Assert.Equal(5, player.GetComponent<Rigidbody2D>().velocity.x, 0.2f);

        Collider2D offense = Scenes.collider("Offense");
        // With maxhitpoint 10 the first hit leaves it standing and the penalty on. The second
        // defeats it, clearing the penalty, counting the kill and adding its expval of 10.
        hit(e5, offense);
        Assert.False(offense.gameObject.activeSelf);
        Assert.Equal(0.5f, control.penalty);
        hit(e5, offense);
        Assert.Equal(0, control.penalty);
        Assert.Equal(1, player.enemycount);
        Assert.Equal(10, player.pickedexp);
        Assert.True(e5.GetComponent<Animator>().GetBool("KO"));
        // Four seconds after the KO the speed is back to 10 and one of the two drops is out.
        Host.Run(4);
        Assert.Equal(10, player.GetComponent<Rigidbody2D>().velocity.x, 0.2f);
        Assert.True(e5.drops[0].activeSelf || e5.drops[1].activeSelf);

        // Leaving the view once defeated hands the turn back to the manager, which summons again
        // 5 to 9 s later.
        e5.SendMessage("OnBecameInvisible");
        Assert.False(e5.gameObject.activeSelf);
        Assert.False(m.enemyactive);
        // 4.9 s lies inside the 5 to 9 s wait and 4.9 + 4.2 = 9.1 s lies past its end, so whatever
        // the roll, only the second check sees it summoned.
        Host.Run(4.9f);
        Assert.False(e5.gameObject.activeSelf);
        Host.Run(4.2f);
        Assert.True(e5.gameObject.activeSelf);
        Scenes.noerrors();
    }

    /// <summary>
    /// Script-less objects under the manager's object, enough to count summons by activeSelf
    /// without any enemy behaviour running.
    /// </summary>
    static GameObject[] dummies(EnemyManagerScript m, int n)
    {
        var all = new GameObject[n];
        for (int i = 0; i < n; i++) all[i] = GameScenes.obj("Enemy" + i, null, m.gameObject);
        return all;
    }

    /// <summary>
    /// Counts active entries of m.enemy; m.boss is not in that array, so it never adds to the
    /// count.
    /// </summary>
    static int summoned(EnemyManagerScript m) => System.Array.FindAll(m.enemy, e => e.activeSelf).Length;

    [Fact]
    public void enemies_are_summoned_by_the_level_rules_and_retried()
    {
        // Level 0 summons nothing, even over 12 s.
        PlayerStat player = Scenes.stage(1, 0);
        var m = manager();
        m.enemy = dummies(m, 4);
        GameScenes.on(m);
        Host.Run(12);
        Assert.Equal(0, summoned(m));

        // Level 1: enemy 0 alone, 5 s after start; a speed blast at that moment puts it off 4 s.
        player = Scenes.stage(1, 1);
        m = manager();
        m.enemy = dummies(m, 4);
        GameScenes.on(m);
        Host.Run(4.9f);
        // The blast at 4.9 s pushes the summon past 9 s: nothing at 8.9 s, enemy 0 at 9.1 s.
        player.speedblast();
        Host.Run(4);
        Assert.Equal(0, summoned(m));
        Host.Run(0.2f);
        Assert.True(m.enemy[0].activeSelf);
        Assert.Equal(1, summoned(m));

        // Level 4: a second enemy 2 s after the first.
        Random.InitState(3);
        Scenes.stage(1, 4);
        m = manager();
        m.enemy = dummies(m, 4);
        GameScenes.on(m);
        Host.Run(5.1f);
        Assert.Equal(1, summoned(m));
        Assert.False(m.enemy[0].activeSelf);
        Host.Run(2);
        Assert.Equal(2, summoned(m));

        // Level 5 after the distance: the boss instead.
        player = Scenes.stage(1, 5, 20, 20);
        m = manager();
        m.enemy = dummies(m, 4);
        m.boss = GameScenes.obj("Boss");
        GameScenes.on(m);
        Host.Run(5.1f);
        Assert.True(player.bossbattle);
        Assert.True(m.boss.activeSelf);
        Assert.Equal(0, summoned(m));
    }

    /// <summary>Scene 1 at level 1 with one enemy under the manager and the pools on ObstaclePool.</summary>
    static (PlayerStat, EnemyManagerScript, GameObject) arena(int element, int level = 1)
    {
        // The player gets a Collider2D so that shots, specials and explosions can be sent it. The
        // pool is returned bare; each caller adds its pool script and activates the pool last.
        PlayerStat player = Scenes.stage(element, level);
        player.gameObject.AddComponent<Collider2D>();
        var m = manager();
        GameObject pool = GameScenes.obj("ObstaclePool");
        return (player, m, pool);
    }

    [Fact]
    public void enemy1_shoots_raises_its_special_and_drops_items()
    {
        // With shopitemlevel[5] set to 1, the kill later yields 15 experience rather than the
        // expval of 10.
        Enemy1Behav penny = summonpenny(1, 100, s => s.shopitemlevel[5] = 1);
        PlayerStat player = penny.targetplayer.GetComponent<PlayerStat>();
        GameObject pool = GameObject.Find("ObstaclePool");
        Assert.True(penny.gameObject.activeSelf);
        Assert.True(penny.transform.position.x < player.transform.position.x);
        Collider2D offense = Scenes.collider("Offense");
        // Right after summoning, the enemy stands left of the player and this hit does not count:
        // the offense stays active.
        penny.SendMessage("OnTriggerEnter2D", offense);
        Assert.True(offense.gameObject.activeSelf);

        // Within 5 s it is attacking and at least one projectile from the pool is in flight.
        Host.Run(5);
        Assert.True(penny.GetComponent<Animator>().GetBool("Attacking"));
        GameObject[] flying = active(pool.transform);
        Assert.NotEmpty(flying);
        float health = player.currenthealth;
        flying[0].SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        // 10 at enemy level 1: 10 * 1.2.
        Assert.Equal(health - 12, player.currenthealth, 0.01f);
        Assert.False(flying[0].activeSelf);

        // Full mana after 100 / 0.215 steps raises the special under it.
        while (!penny.special.activeSelf) Host.Frame();
        Host.Run(1);
        // After a second the raised special sits at y -2.4. invulnerable is cleared so that this
        // hit counts after the earlier shot's.
        Assert.Equal(-2.4f, penny.special.transform.position.y, 0.01f);
        player.invulnerable = false;
        health = player.currenthealth;
        penny.special.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(health - 12, player.currenthealth, 0.01f);
        // 2.1 s later the special is gone again.
        Host.Run(2.1f);
        Assert.False(penny.special.activeSelf);
        // At most 30 hits, stopping at the KO; with maxhitpoint 100 this only bounds the count
        // needed.
        for (int i = 0; i < 30 && penny.GetComponent<Animator>().GetBool("KO") == false; i++) { offense.gameObject.SetActive(true); penny.SendMessage("OnTriggerEnter2D", offense); }
        Assert.True(penny.GetComponent<Animator>().GetBool("KO"));
        Assert.Equal(1, player.enemycount);
        Assert.Equal(15, player.pickedexp);
        Assert.True(penny.drops[0].activeSelf || penny.drops[1].activeSelf);
        Scenes.noerrors();
    }

    [Fact]
    public void enemy2_jumps_throws_axes_and_hurts_only_while_attacking()
    {
        var (player, m, pool) = arena(1);
        var cedar = enemy<Enemy2Behav>("CedarSawyer", m.gameObject, player);
        // jumpforce is set here because the value table has no entry for it.
        cedar.jumpforce = 5;
        // The damaging body is a child of the enemy with attack 10. It hurts only while
        // cedar.attacking is set, as the hit before and the hit during an attack show.
        GameObject body = GameScenes.obj("Body", null, cedar.gameObject);
        body.AddComponent<Enemy2Damaging>().attackpower = 10;
        body.SetActive(true);
        m.enemy = new[] { cedar.gameObject };
        // The axe pool is configured completely before pool.SetActive(true); the axe prefab
        // carries a Spin child as its axeanim.
        var axes = pool.AddComponent<Enemy2AxePool>();
        axes.spawnaxe = shot<Enemy2Axe>("Axe", 8);
        var spin = new GameObject("Spin");
        spin.transform.parent = axes.spawnaxe.transform;
        axes.spawnaxe.GetComponent<Enemy2Axe>().axeanim = spin;
        axes.poolsize = 5;
        axes.playerchar = player.gameObject;
        axes.enemy2 = cedar.gameObject;
        pool.SetActive(true);
        GameScenes.on(m);
        Host.Run(5.1f);
        float health = player.currenthealth;
        body.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(health, player.currenthealth);
        while (!cedar.attacking) Host.Frame();
        // While attacking, it moves left at about -7.
        Assert.Equal(-7, cedar.GetComponent<Rigidbody2D>().velocity.x, 0.5f);
        health = player.currenthealth;
        body.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(health - 10, player.currenthealth, 0.1f);

        // Full mana (100 / 0.15 steps) turns the next attack into five axes.
        Host.Run(14);
        // After 14 more seconds at least one axe is in flight, and it takes 8 from a player made
        // vulnerable again.
        Assert.NotEmpty(active(pool.transform));
        GameObject axe = active(pool.transform)[0];
        player.invulnerable = false;
        health = player.currenthealth;
        axe.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(health - 8, player.currenthealth, 0.1f);
        Scenes.noerrors();
    }

    [Fact]
    public void enemy3_shoots_then_marks_the_player_and_explodes()
    {
        var (player, m, pool) = arena(1);
        var diane = enemy<Enemy3Behav>("DianeAdler", m.gameObject, player);
        diane.targetmark = GameScenes.obj("TargetMark");
        var mark = diane.targetmark.AddComponent<Enemy3Special>();
        mark.explosion = GameScenes.obj("Explosion");
        var blast = mark.explosion.AddComponent<Enemy3Explosion>();
        blast.attackpower = 20;
        blast.targetmark = diane.targetmark;
        m.enemy = new[] { diane.gameObject };
        var bullets = pool.AddComponent<Enemy3BulletPool>();
        bullets.spawnbullet = shot<Enemy3Bullet>("Bullet", 6);
        bullets.poolsize = 6;
        bullets.playerchar = player.gameObject;
        bullets.enemy3 = diane.gameObject;
        pool.SetActive(true);
        GameScenes.on(m);
        // Within 9 s a 6-power bullet is in flight.
        Host.Run(9);
        GameObject[] flying = active(pool.transform);
        Assert.NotEmpty(flying);
        float health = player.currenthealth;
        flying[0].SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(health - 6, player.currenthealth, 0.01f);

        while (!diane.targetmark.activeSelf) Host.Frame();
        // One frame after the mark appears, it sits within 0.5 of the player's x.
        Host.Frame();
        Assert.Equal(player.transform.position.x, diane.targetmark.transform.position.x, 0.5f);
        // The mark lasts between 1.6 and 2.2 s after that frame, then gives way to the 20-power
        // explosion.
        Host.Run(1.6f);
        Assert.True(diane.targetmark.activeSelf);
        Host.Run(0.6f);
        Assert.False(diane.targetmark.activeSelf);
        Assert.True(mark.explosion.activeSelf);
        player.invulnerable = false;
        health = player.currenthealth;
        mark.explosion.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(health - 20, player.currenthealth, 0.01f);
        // The explosion's animation ends with vanish, which shows the mark again.
        blast.vanish();
        Assert.True(diane.targetmark.activeSelf);
        Scenes.noerrors();
    }

    [Fact]
    public void the_boss_stops_the_player_fires_patterns_enrages_and_ends_the_run()
    {
        // The boss has 80 hit points and 100 experience, startdist 20, and stage arguments 10 and
        // 20.
        PlayerStat player = Scenes.stage(1, 5, 10, 20);
        player.gameObject.AddComponent<Collider2D>();
        var m = manager();
        m.enemy = dummies(m, 4);
        var boss = enemy<Enemy4Behav>("CherylEvercold", m.gameObject, player, 80, 100);
        m.boss = boss.gameObject;
        boss.startdist = 20;
        boss.pool = GameScenes.obj("AvalanchePool");
        boss.shootingpoint = GameScenes.shown("ShootingPoint");
        boss.cherylparticle = GameScenes.obj("Particle");
        boss.healthpot = new[] { GameScenes.obj("Potion0"), GameScenes.obj("Potion1") };
        boss.avalanche = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            boss.healthpot[i].AddComponent<Rigidbody2D>();
            boss.avalanche[i] = GameScenes.obj("Avalanche" + i, null, boss.pool);
            boss.avalanche[i].AddComponent<Rigidbody2D>();
            boss.avalanche[i].AddComponent<CherylAvalanche>().attackpower = 30;
        }
        // Seven turrets, ids 0 to 6, each pooling six 10-power bullets, are switched on here
        // rather than by the boss.
        boss.turret = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            var turret = GameScenes.add<CherylTurret>("Turret" + i);
            turret.turretid = i; turret.poolsize = 6; turret.rotatespeed = 2;
            turret.spawnbullet = shot<CherylBullet>("CherylBullet", 10);
            boss.turret[i] = GameScenes.on(turret).gameObject;
        }
        GameScenes.on(m);
        // On arrival the boss sets flightspeedmult to 0 and triples mana regen; 2 s later the
        // player has stopped.
        Host.Run(5.5f);
        Assert.True(boss.gameObject.activeSelf);
        float regen = player.defaultmanaregen;
        Assert.Equal(0, player.flightspeedmult);
        Assert.Equal(regen * 3, player.manaregen, 0.0001f);
        Host.Run(2);
        Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.x, 0.1f);

        // Pattern 1 opens a second after the first jump.
        Host.Run(1.5f);
        // Turret 0 is firing and a bullet copy exists; its hit costs 10 and switches it off.
        Assert.True(boss.turret[0].GetComponent<CherylTurret>().firing);
        GameObject bullet = GameObject.Find("CherylBullet(Clone)");
        Assert.NotNull(bullet);
        float health = player.currenthealth;
        player.invulnerable = false;
        bullet.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(health - 10, player.currenthealth, 0.01f);
        Assert.False(bullet.activeSelf);

        Collider2D offense = Scenes.collider("Offense");
        // Seven hits of 5.2 give 36.4, under half of 80 (40), so no potion drops. The eighth
        // brings 41.6, past 40, and drops one.
        for (int i = 0; i < 7; i++) { offense.gameObject.SetActive(true); boss.SendMessage("OnTriggerEnter2D", offense); }
        Assert.False(boss.healthpot[0].activeSelf || boss.healthpot[1].activeSelf);
        offense.gameObject.SetActive(true);
        boss.SendMessage("OnTriggerEnter2D", offense);
        Assert.True(boss.healthpot[0].activeSelf || boss.healthpot[1].activeSelf);
        // Eight hits of 5.2 pass half of 80: enraged.
        Host.Frame();
        // One frame after the eighth hit the avalanche pool is active with one avalanche out. Snow
        // runs at rate 50 and x velocity -15, and regen falls from 3 to 1.5 times the default.
        Assert.True(boss.pool.activeSelf);
        Assert.True(boss.avalanche[0].activeSelf || boss.avalanche[1].activeSelf);
        Assert.Equal(50, player.snow.rateOverTime);
        Assert.Equal(-15, player.snow.velocityX);
        Assert.Equal(regen * 1.5f, player.manaregen, 0.0001f);

        // Eight more hits make 16 × 5.2 = 83.2, at least 80, so the boss dies. The reward is its
        // 100 experience plus the floor of the player's x.
        for (int i = 0; i < 8; i++) { offense.gameObject.SetActive(true); boss.SendMessage("OnTriggerEnter2D", offense); }
        Assert.True(boss.GetComponent<Animator>().GetBool("Dead"));
        Assert.Equal(100 + Mathf.Floor(player.transform.position.x), player.pickedexp);
        Assert.True(Scenes.skill.newlycleared[5]);
        // 3.1 s after the death the game is in scene 4 with a VictoryMusic object.
        Host.Run(3.1f);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(GameObject.Find("VictoryMusic"));
        Scenes.noerrors();
    }

    [Fact]
    public void icicles_warn_then_fly_and_hurt()
    {
        // Icicle 0 flies right at 20 and icicle 1 left at -20. Warnings 2 and 3 start with their
        // audio sources disabled.
        PlayerStat player = Scenes.stage(1, 3);
        player.gameObject.AddComponent<Collider2D>();
        GameObject[] parts = new GameObject[4];
        string[] names = { "IcicleLeft", "IcicleRight", "LeftWarning", "Rightwarning" };
        for (int i = 0; i < 4; i++)
        {
            parts[i] = GameScenes.obj(names[i]);
            parts[i].AddComponent<Rigidbody2D>();
            if (i < 2)
            {
                var icicle = parts[i].AddComponent<IcicleScript>();
                icicle.attackpower = 15;
                icicle.speed = i == 0 ? 20 : -20;
            }
            else parts[i].AddComponent<AudioSource>().enabled = false;
            parts[i].SetActive(true);
        }
        // The generator sits at x 20. Both warnings are hidden after switching on, so whichever
        // one the generator shows is its own doing.
        var gen = GameScenes.add<IcicleGen>("IcicleGen");
        gen.transform.position = new Vector3(20, 0, 0);
        GameScenes.on(gen);
        parts[2].SetActive(false);
        parts[3].SetActive(false);
        // Nothing flies in the first 2.1 s.
        Host.Run(2.1f);
        Assert.False(parts[0].activeSelf || parts[1].activeSelf);

        while (player.transform.position.x <= 20) Host.Frame();
        // One frame past x 20 the player's icicle flag is on and one warning, with its audio
        // enabled, marks the side; side 0 is the left warning.
        Host.Frame();
        Assert.True(player.icicle);
        int side = parts[2].activeSelf ? 0 : 1;
        Assert.True(parts[2 + side].activeSelf);
        Assert.True(parts[2 + side].GetComponent<AudioSource>().enabled);
        // After 2 s the warning gives way to the matching icicle and the flag clears. Side 0
        // starts at player x - 6 flying right at 20; side 1 starts at player x + 18 flying left at
        // -20. For example, a player at 30 puts the left icicle at 24.
        Host.Run(2);
        Assert.False(parts[2 + side].activeSelf);
        Assert.True(parts[side].activeSelf);
        Assert.False(player.icicle);
        Assert.Equal(player.transform.position.x + (side == 0 ? -6 : 18), parts[side].transform.position.x, 1f);
        Assert.Equal(side == 0 ? 20 : -20, parts[side].GetComponent<Rigidbody2D>().velocity.x);
        float health = player.currenthealth;
        parts[side].SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(health - 15, player.currenthealth, 0.01f);
        // The icicle is gone 2.1 s later, and 5 more seconds bring no second warning.
        Host.Run(2.1f);
        Assert.False(parts[side].activeSelf);
        // One generator fires once.
        Host.Run(5);
        Assert.False(parts[2].activeSelf || parts[3].activeSelf);
        Scenes.noerrors();
    }

    /// <summary>Enemy 1 under the manager with its special and shots, summoned 5 s after start.</summary>
    static Enemy1Behav summonpenny(int element, float hp, System.Action<PlayerSkill> trees)
    {
        var (player, m, pool) = arena(element);
        // trees edits Scenes.skill after the stage is built and before the enemy exists. Pool
        // fields are set before activation, and 5.1 s covers the first summon.
        trees(Scenes.skill);
        var penny = enemy<Enemy1Behav>("PennyElwood", m.gameObject, player, hp);
        penny.special = GameScenes.obj("PennySpecial");
        penny.special.AddComponent<Enemy1Special>().attackpower = 10;
        m.enemy = new[] { penny.gameObject };
        var shots = pool.AddComponent<ProjectilePooling>();
        shots.spawnproj = shot<ProjectileBehav>("Projectile", 10);
        shots.poolsize = 8;
        shots.playerchar = player.gameObject;
        pool.SetActive(true);
        GameScenes.on(m);
        Host.Run(5.1f);
        return penny;
    }

    /// <summary>Enemy 1 summoned and closed in, so that hits count.</summary>
    static Enemy1Behav attackingpenny(int element, float hp, System.Action<PlayerSkill> trees)
    {
        Enemy1Behav penny = summonpenny(element, hp, trees);
        while (!penny.GetComponent<Animator>().GetBool("Attacking")) Host.Frame();
        return penny;
    }

    static bool hit(Enemy1Behav penny)
    {
        // Reuses an Offense object when Find returns one and makes one otherwise; the result tells
        // whether this hit brought the KO.
        Collider2D offense = GameObject.Find("Offense")?.GetComponent<Collider2D>() ?? Scenes.collider("Offense");
        offense.gameObject.SetActive(true);
        penny.SendMessage("OnTriggerEnter2D", offense);
        return penny.GetComponent<Animator>().GetBool("KO");
    }

    [Fact]
    public void element_effects_on_hits_and_removal_by_speed_blast_or_boss_battle()
    {
        // Fire: a burn ticks three times a second apart, draining the player by firetree[6] meanwhile.
        Enemy1Behav penny = attackingpenny(1, 100, s => { s.firetree[3] = 2; s.firetree[6] = 1; });
        PlayerStat player = penny.targetplayer.GetComponent<PlayerStat>();
        // With firetree[3] at 2, one hit sets it burning; 1.05 s in, health degen is -0.012.
        hit(penny);
        Assert.True(penny.burnfire.activeSelf);
        Host.Run(1.05f);
        Assert.Equal(-0.012f, player.healthdegen, 0.0001f);
        // A pause and resume meanwhile keeps the burn's rate.
        MainUI pause = StageTests.ui();
        // One frame passes before the pause and resume, which leave the burn's rate unchanged.
        Host.Frame();
        pause.pausegame();
        pause.resumegame();
        Assert.Equal(-0.012f, player.healthdegen, 0.0001f);
        // Two more seconds, 3.05 s after the hit, the burn is over and degen is back to
        // defaultdegen.
        Host.Run(2);
        Assert.False(penny.burnfire.activeSelf);
        Assert.Equal(player.defaultdegen, player.healthdegen);

        // Ice: frostbite weakens the shots fired after it; Pickpocket drops a bonus coin.
        penny = attackingpenny(2, 100, s => { s.icetree[3] = 2; s.icetree[7] = 20; });
        player = penny.targetplayer.GetComponent<PlayerStat>();
        Assert.False(penny.frostbitten);
        hit(penny);
        // With icetree[3] at 2 the first hit frostbites it, and with icetree[7] at 20 a bonus coin
        // appears. A shot fired 1.2 s later deals 10 × 0.84 = 8.4.
        Assert.True(penny.frostbitten);
        Assert.NotNull(GameObject.Find("BonusCoin(Clone)"));
        Host.Run(1.2f);
        GameObject shot = active(GameObject.Find("ObstaclePool").transform)[^1];
        player.invulnerable = false;
        float health = player.currenthealth;
        shot.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(health - 10 * 0.84f, player.currenthealth, 0.01f);

        // Ice: Near-Perfect Cold kills at once on a roll below icetree[8] * 5 (seeded).
        penny = attackingpenny(2, 1000, s => { s.icetree[8] = 5; s.coldcount = 50; });
        bool ko = false;
        // With 1000 hit points, the KO within 20 hits is the instant kill; coldcount going from 50
        // to 51 records it.
        for (int i = 0; i < 20 && !ko; i++) ko = hit(penny);
        Assert.True(ko);
        Assert.Equal(51, Scenes.skill.coldcount);

        // Thunder: electrocute adds 16% of attack from the second hit, enough to kill with two.
        penny = attackingpenny(3, 9, s => s.thundertree[3] = 2);
        // With 9 hit points the first hit leaves it standing but electrocuted; the second, with
        // the added 16%, kills it.
        Assert.False(hit(penny));
        Assert.True(penny.electrocuted);
        Assert.True(hit(penny));

        // A speed blast removes it: no drops and no KO, but the kill counts.
        penny = attackingpenny(1, 100, s => { });
        player = penny.targetplayer.GetComponent<PlayerStat>();
        player.speedblast();
        // One frame after the blast the kill counts (enemycount 1) with neither the KO flag nor
        // drops.
        Host.Frame();
        Assert.Equal(1, player.enemycount);
        Assert.False(penny.GetComponent<Animator>().GetBool("KO"));
        Assert.False(penny.drops[0].activeSelf || penny.drops[1].activeSelf);

        // So does the boss battle.
        penny = attackingpenny(1, 100, s => { });
        player = penny.targetplayer.GetComponent<PlayerStat>();
        // Setting bossbattle directly removes it the same way one frame later.
        player.bossbattle = true;
        Host.Frame();
        Assert.Equal(1, player.enemycount);
        Scenes.noerrors();
    }
}
