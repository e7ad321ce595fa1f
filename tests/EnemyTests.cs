using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests
{
    /// <summary>An enemy object as the scene holds it under the EnemyManager, inactive until summoned.</summary>
    static T enemy<T>(string name, GameObject manager, PlayerStat player) where T : MonoBehaviour
    {
        GameObject go = GameScenes.obj(name, "Enemy", manager);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    static GameObject[] drops()
    {
        var all = new GameObject[2];
        for (int i = 0; i < 2; i++) { all[i] = GameScenes.obj("Drop" + i); all[i].AddComponent<Rigidbody2D>(); }
        return all;
    }

    static GameObject bar()
    {
        GameObject go = GameScenes.obj("EnemyBar");
        go.AddComponent<Image>();
        go.SetActive(true);
        return go;
    }

    static EnemyManagerScript manager(params GameObject[] enemies)
    {
        var m = GameScenes.add<EnemyManagerScript>("EnemyManager");
        m.enemy = enemies;
        return m;
    }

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
        e5.targetplayer = player.gameObject;
        e5.startdist = 5;
        e5.maxhitpoint = 10;
        e5.expval = 10;
        e5.burnfire = GameScenes.obj("Burn");
        e5.healthbar = bar();
        e5.drops = drops();
        GameScenes.on(m);
        Host.Run(5.1f);
        Assert.True(e5.gameObject.activeSelf);
        Assert.True(m.enemyactive);
        Host.Run(6);
        var control = player.GetComponent<PlayerControl>();
        Assert.Equal(0.5f, control.penalty);
        Assert.Equal(5, player.GetComponent<Rigidbody2D>().velocity.x, 0.2f);

        Collider2D offense = Scenes.collider("Offense");
        hit(e5, offense);
        Assert.False(offense.gameObject.activeSelf);
        Assert.Equal(0.5f, control.penalty);
        hit(e5, offense);
        Assert.Equal(0, control.penalty);
        Assert.Equal(1, player.enemycount);
        Assert.Equal(10, player.pickedexp);
        Assert.True(e5.GetComponent<Animator>().GetBool("KO"));
        Host.Run(4);
        Assert.Equal(10, player.GetComponent<Rigidbody2D>().velocity.x, 0.2f);
        Scenes.noerrors();
    }
}
