using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests, on top of the start's scene builders (GameScenes): a fresh world
/// with its own save folder, and the managers made by the title screen as in the game.
/// </summary>
static class Scenes
{
    public static void fresh()
    {
        Host.Reset();
        Random.InitState(1);
        Host.SetDataPath(Path.Combine(Path.GetTempPath(), "gametests-" + System.Guid.NewGuid().ToString("N")));
    }

    public static PlayerSkill skill => GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>();
    public static PlayerAchievement achievement => GameObject.FindGameObjectWithTag("AchievementManager").GetComponent<PlayerAchievement>();

    /// <summary>A fresh world whose managers come from the title screen, then an empty scene.</summary>
    public static void managers(int scene)
    {
        fresh();
        GameScenes.title(1);
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>Scene 1 for one element and level, with the Floor the enemies stand on.</summary>
    public static PlayerStat stage(int element, int level, float speed = 10, float distance = 10000)
    {
        managers(1);
        skill.activetree = element;
        skill.selectedlevel = level;
        GameScenes.shown("Floor").transform.position = new Vector3(0, -3, 0);
        return GameScenes.stage(speed, new[] { distance, distance, distance, distance, distance, distance });
    }

    public static Collider2D collider(string tag)
    {
        var c = GameScenes.add<Collider2D>(tag, tag);
        c.gameObject.SetActive(true);
        return c;
    }

    public static void noerrors() => Assert.Empty(Host.errors);
}
