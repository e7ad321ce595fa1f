using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: objects as a scene would hold them, made inactive so the public
/// fields can be set as the inspector would before the lifecycle runs.
/// </summary>
static class Scenes
{
    public static string datapath;

    public static void fresh()
    {
        Host.Reset();
        datapath = Path.Combine(Path.GetTempPath(), "gametests-" + System.Guid.NewGuid().ToString("N"));
        Host.SetDataPath(datapath);
    }

    public static GameObject obj(string name, string tag = null, GameObject parent = null)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.SetActive(false);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    public static T add<T>(string name, string tag = null, GameObject parent = null) where T : Component
        => obj(name, tag, parent).AddComponent<T>();

    public static Text text(string name = "Text")
    {
        var t = add<Text>(name);
        t.gameObject.SetActive(true);
        return t;
    }

    public static Text[] texts(int n)
    {
        var all = new Text[n];
        for (int i = 0; i < n; i++) all[i] = text();
        return all;
    }

    /// <summary>Scene 0 as the game starts it: the title's ButtonScript makes the managers.</summary>
    public static ButtonScript title()
    {
        GameObject skillprefab = Host.Prefab("SkillManager");
        skillprefab.tag = "SkillManager";
        skillprefab.AddComponent<PlayerSkill>();
        GameObject achprefab = Host.Prefab("AchievementManager");
        achprefab.tag = "AchievementManager";
        achprefab.AddComponent<PlayerAchievement>();
        var button = add<ButtonScript>("StartButton");
        button.skillmanager = skillprefab;
        button.achievementmanager = achprefab;
        button.filecanvas = obj("FileCanvas");
        button.filecanvas.SetActive(true);
        button.infotext = texts(12);
        button.gameObject.SetActive(true);
        return button;
    }

    public static PlayerSkill skill => GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>();
    public static PlayerAchievement achievement => GameObject.FindGameObjectWithTag("AchievementManager").GetComponent<PlayerAchievement>();

    /// <summary>A fresh world with the managers made on the title screen and kept into scene.</summary>
    public static void managers(int scene)
    {
        fresh();
        title();
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Host.Frame();
    }
}
