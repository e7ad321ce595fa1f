/*
 * Drives one scripted pass through the game. A sceneLoaded handler builds each scene's objects by
 * build index as the scene loads, and Main then calls the scripts' button methods in the order a
 * player would, stepping frames between the calls and printing what the texts show. Scenes other
 * than 0, 1, 4 and 5 get no objects. The exit code is 1 when Host.errors holds any entry, and 0
 * otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part that Unity and the scene files would do, and plays one pass
/// through the game: title and slot, main menu, the level-0 stage, the result and back to the menu.
/// Arguments: slot (1-3) and element (1-3), 1 and 1 by default.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // int.Parse throws on a non-number. slot names the PlaySlot object, and element picks
        // menu[element - 1], where 1 to 3 are Fire, Ice and Thunder.
        int slot = args.Length > 0 ? int.Parse(args[0]) : 1;
        int element = args.Length > 1 ? int.Parse(args[1]) : 1;
        ButtonScript title = null;
        MainMenuScript[] menu = null;
        PlayerStat player = null;
        ResultScript result = null;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            switch (scene.buildIndex)
            {
                case 0: title = GameScenes.title(slot); break;
                case 5: menu = GameScenes.menu(); break;
                case 1: player = GameScenes.stage(20, new float[] { 500, 600, 700, 800, 900, 1000 }); break;
                case 4: result = GameScenes.result(); break;
            }
        };
        SceneManager.LoadScene(0);
        Host.Frame();
        Host.Frame();

        title.begingame();
        for (int s = 0; s < 3; s++)
            Console.WriteLine($"Slot {s + 1}: {title.infotext[s * 4].text}, {title.infotext[s * 4 + 1].text}, {title.infotext[s * 4 + 2].text}, coins {title.infotext[s * 4 + 3].text}");
        GameObject.Find("PlaySlot" + slot).GetComponent<LoadSlotMenu>().pressed();
        Host.Run(0.5f);

        menu[element - 1].selectthiselement();
        menu[3].selectthismap();
        Console.WriteLine($"Menu: coins {menu[0].coinval.text}, max health {menu[0].maxhealthval.text}, max mana {menu[0].maxmanaval.text}");
        menu[element - 1].begingame();
        Host.Frame();

        Text distance = GameObject.Find("DistText").GetComponent<Text>();
        // Stops as soon as the active scene is no longer 1, or after at most 10000 frames.
        for (int frame = 0; SceneManager.GetActiveScene().buildIndex == 1 && frame < 10000; frame++)
        {
            Host.Frame();
            if (frame % 250 == 0) Console.WriteLine($"Stage: distance {distance.text}, health {player.currenthealth:F1}");
            // At frames 100, 350, 600 and so on, one Space press gets a frame of its own, so the
            // mana change can be read right after it.
            if (frame % 250 == 100)
            {
                float mana = player.currentmana;
                Host.PressKey(KeyCode.Space);
                Host.Frame();
                Console.WriteLine($"Attack (Space): mana {mana:F1} -> {player.currentmana:F1}");
            }
        }
        Host.Frame();

        Console.WriteLine($"Result: {(result.success.activeSelf ? "success" : "fail")}, distance {result.distval.text}, enemies {result.enemyval.text}, exp {result.expval.text}, coins {result.coinval.text}, exp {result.expmult.text}, coins {result.coinmult.text}");
        result.returntomainmenu();
        Host.Run(0.5f);
        Console.WriteLine($"Saved slot {slot} in {Application.persistentDataPath}");
        foreach (Exception e in Host.errors) Console.WriteLine("Script error: " + e.Message);
        return Host.errors.Count == 0 ? 0 : 1;
    }
}
