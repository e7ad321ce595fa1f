/*
 * Program calls one of these builders from its sceneLoaded handler each time a scene index loads,
 * and each builder returns the script that Program then drives. Objects that several scripts
 * share, such as the menu's select mark and value texts, are made once and handed to each script.
 * obj, add and on split the work into three steps: create the object, fill it, switch it on. shown
 * and text give ready, active leaf objects that scripts only point at. Children are made under a
 * parent that is still inactive, so they wake only when that parent is switched on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes the start plays: the objects each scene holds, with the names,
/// tags and inspector values the scripts look for. Each object is filled while inactive and then
/// activated, so the stand-in runs Awake, OnEnable and Start as Unity would.
/// </summary>
public static class GameScenes
{
    public static GameObject obj(string name, string tag = null, GameObject parent = null)
    {
        // Every object gets a RectTransform, so UI objects and world objects share one kind of
        // transform here.
        var go = new GameObject(name, typeof(RectTransform));
        // Deactivating right after construction means later AddComponent calls do not wake the
        // component, so its Awake waits for activation.
        go.SetActive(false);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Returns the component, not the object; the component stays asleep until on, or a
    /// SetActive(true) on its object or its parent.
    /// </summary>
    public static T add<T>(string name, string tag = null, GameObject parent = null) where T : Component
        => obj(name, tag, parent).AddComponent<T>();

    public static T on<T>(T component) where T : Component
    {
        // Activation wakes every component on the object and on its active children, in order;
        // Start follows later in the frame loop, before the first Update.
        component.gameObject.SetActive(true);
        return component;
    }

    public static Text text(string name = "Text") => on(add<Text>(name));

    /// <summary>
    /// Active at once and without components, for objects that scripts only hold a reference to.
    /// </summary>
    public static GameObject shown(string name) { var go = obj(name); go.SetActive(true); return go; }

    public static T prefab<T>(string name, string tag) where T : Component
    {
        GameObject go = Host.Prefab(name);
        go.tag = tag;
        return go.AddComponent<T>();
    }

    /// <summary>Scene 0: the title's ButtonScript makes the managers; one play button for the slot.</summary>
    public static ButtonScript title(int slot)
    {
        // Every field is filled before on(button) below, so the button's Awake and OnEnable
        // already find them set.
        var button = add<ButtonScript>("StartButton");
        button.skillmanager = prefab<PlayerSkill>("SkillManager", "SkillManager").gameObject;
        button.achievementmanager = prefab<PlayerAchievement>("AchievementManager", "AchievementManager").gameObject;
        button.filecanvas = shown("FileCanvas");
        // Twelve texts, four for each of the three slots; Program reads slot s at indices s*4 to
        // s*4+3, so slot 2's coins sit at index 7.
        button.infotext = new Text[12];
        for (int i = 0; i < 12; i++) button.infotext[i] = text("SlotInfo" + i);
        on(button);
        // Named after the slot so that Program can reach it with GameObject.Find, which only sees
        // active objects; the on(play) below is therefore needed.
        var play = add<LoadSlotMenu>("PlaySlot" + slot);
        play.slotid = slot;
        on(play);
        return button;
    }

    /// <summary>Scene 5: the notice board, the music manager, a level-0 map node and the element buttons.</summary>
    public static MainMenuScript[] menu()
    {
        var board = add<AchNotif>("Achboard");
        board.offscreen = shown("Offscreen");
        board.inscreen = shown("Inscreen");
        on(board);
        var music = add<MusicManagerScript>("MusicManager");
        music.menumusic = prefab<MenuMusicScript>("MenuMusic", "Music").gameObject;
        music.menumusic.AddComponent<AudioSource>();
        on(music);

        // These objects are shared: every button built below points at the same select mark, map
        // number, animations, level images, particle and value texts.
        GameObject selectmark = shown("SelectMark"), mapnum = shown("MapNum");
        GameObject[] anims = { shown("FireAnim"), shown("IceAnim"), shown("ThunderAnim") };
        GameObject[] levels = new GameObject[3];
        // The Image is added while each level object is inactive and wakes when the object is
        // activated; indices 0 to 2 are named ElementLevel1 to ElementLevel3.
        for (int i = 0; i < 3; i++) { levels[i] = obj("ElementLevel" + (i + 1)); levels[i].AddComponent<Image>(); levels[i].SetActive(true); }
        Text coins = text("CoinVal"), health = text("MaxHealth"), mana = text("MaxMana"), level = text("LevelVal"), exp = text("ExpVal");
        ParticleSystem particle = on(add<ParticleSystem>("ElementParticle"));

        // Builds one inactive button. anim picks its own animation and level image from the shared
        // arrays, so Ice passes 1 and gets IceAnim and ElementLevel2, yet every button also gets
        // the whole arrays. mapinfo is an empty array, not null.
        MainMenuScript button(string name, int elementnum, int anim)
        {
            var b = add<MainMenuScript>(name);
            b.elementnum = elementnum;
            b.selectmark = selectmark; b.mapnum = mapnum;
            b.thiselementanim = anims[anim]; b.elementanim = anims;
            b.thiselementlevel = levels[anim]; b.elementlevel = levels;
            b.thiselementparticle = particle;
            b.thiselementlevelval = level; b.thiselementexpval = exp;
            b.coinval = coins; b.maxhealthval = health; b.maxmanaval = mana;
            b.mapinfo = new GameObject[0];
            return b;
        }
        var node = button("MapNode0", 0, 0);
        // MapSelectionScript joins the node's MainMenuScript while the node is still inactive, so
        // both scripts wake together in on(node) with levelnum already 0.
        var map = node.gameObject.AddComponent<MapSelectionScript>();
        map.isalevelnode = true;
        map.levelnum = 0;
        on(node);
        // The order is relied on: Program uses index element-1 for the element buttons and index 3
        // for the map node.
        var buttons = new[] { button("Fire", 1, 0), button("Ice", 2, 1), button("Thunder", 3, 2), node };
        // Only the three element buttons are switched on here, because the node was activated
        // above.
        for (int i = 0; i < 3; i++) on(buttons[i]);
        return buttons;
    }

    /// <summary>Scene 1: the Player with its stats, flight, shots and music, the bars, the camera and the distance text.</summary>
    public static PlayerStat stage(float speed, float[] leveldistance)
    {
        var bar = add<Image>("LifeBar"); on(bar);
        var mana = add<Image>("ManaBar"); on(mana);
        // The player stays inactive until every component and child below is in place; the
        // SetActive(true) further down wakes them all in one pass.
        GameObject player = obj("Player", "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        var stat = player.AddComponent<PlayerStat>();
        var control = player.AddComponent<PlayerControl>();
        control.speed = speed;
        control.shotspeed = 5;
        control.potionheal = 20;
        // Makes an inactive body with Rigidbody2D and Collider2D; nothing in this file activates
        // these objects.
        GameObject thrown(string name, string tag)
        {
            GameObject go = obj(name, tag);
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<Collider2D>();
            return go;
        }
        control.shots = new GameObject[5];
        for (int i = 0; i < 5; i++) control.shots[i] = thrown("Shot" + i, "Offense");
        control.firefields = new[] { thrown("FireField", "Firefield") };
        stat.leveldistance = leveldistance;
        // Seven slots: 0 to 5 are LevelMusic0 to LevelMusic5, and slot 6 is the victory music;
        // none of them is activated here.
        stat.musicplayer = new GameObject[7];
        for (int i = 0; i < 6; i++) stat.musicplayer[i] = obj("LevelMusic" + i);
        // The clear jingle keeps itself through the load into the result scene.
        stat.musicplayer[6] = add<MenuMusicScript>("VictoryMusic").gameObject;
        // Shield and DamageFlash are inactive children, and they stay inactive when the player is
        // switched on, because activation only reaches children whose own active flag is set.
        stat.shield = obj("Shield", null, player);
        stat.damageflash = obj("DamageFlash", null, player);
        // on only sets this child's own flag; its components wake at the player's activation
        // below, since the parent is still inactive.
        stat.rodaura = on(add<ParticleSystem>("RodAura", null, player));
        stat.snow = on(add<ParticleSystem>("Snow"));
        stat.exptext = text("ExpText");
        stat.cointext = text("CoinText");
        stat.coinpick = on(add<AudioSource>("CoinPick", null, player));
        stat.powerpick = on(add<AudioSource>("PowerPick", null, player));
        stat.takedamage = on(add<AudioSource>("TakeDamage", null, player));
        stat.shoot = on(add<AudioSource>("Shoot", null, player));
        // Wakes PlayerStat and PlayerControl with their fields already set, and with them RodAura
        // and the four AudioSource children.
        player.SetActive(true);

        var camera = add<CameraFollow>("Main Camera", "MainCamera");
        camera.gameObject.AddComponent<Camera>();
        camera.targetplayer = player;
        camera.iscamera = true;
        camera.disttokeep = 6;
        on(camera);
        var distance = add<Distance>("Distance");
        distance.disttext = text("DistText");
        // Distance starts with level 0's entry, which is 500 with Program's table.
        distance.mapdistance = leveldistance[0];
        on(distance);
        return stat;
    }

    /// <summary>Scene 4: the result texts and the success and fail banners.</summary>
    public static ResultScript result()
    {
        var result = add<ResultScript>("Result");
        // Both banners are left inactive; after the stage, Program reads success.activeSelf to
        // report success or fail.
        result.success = obj("Success");
        result.fail = obj("Fail");
        result.distval = text("DistVal"); result.enemyval = text("EnemyVal");
        result.expval = text("ExpVal"); result.coinval = text("CoinVal");
        result.expmult = text("ExpMult"); result.coinmult = text("CoinMult");
        // Activated last, so ResultScript wakes with every text and banner already assigned.
        return on(result);
    }
}
