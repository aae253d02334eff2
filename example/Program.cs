// The start: builds the scene, then turns each typed command into input or a call, runs its frames
// and prints one line of what a player would see.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Invariant culture makes float.Parse read "0.5" and the status print with a dot on any machine
// locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene.Build();
GameObject portal = null;
string line;
// Ends at the end of input or once "exit" has stopped the game.
while (Application.isPlaying && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A missing number gives 0, and a word that is not a number throws.
    float value = words.Length > 1 ? float.Parse(words[1]) : 0;
    MainMenu menu = Scene.Objects["MainMenu"].GetComponent<MainMenu>();
    switch (words.Length > 0 ? words[0] : "")
    {
        case "wait":
            Engine.Run(value);
            break;
        case "right":
        case "left":
            // The axis is held only for the given seconds and then released, so the next command
            // starts with no input.
            Input.SetAxis("Horizontal", words[0] == "right" ? 1 : -1);
            Engine.Run(value);
            Input.SetAxis("Horizontal", 0);
            break;
        case "jump":
            Input.SetButton("Jump", true);
            Engine.Run(value);
            Input.SetButton("Jump", false);
            break;
        case "play":
            menu.Play();
            break;
        case "exit":
            menu.ExitGame();
            break;
        case "music":
            AudioManager.instance.SetMusicVolume(value);
            break;
        case "effects":
            AudioManager.instance.SetEffectsVolume(value);
            break;
        case "sound":
            AudioManager.instance.SetSoundVolume(value);
            break;
        case "save":
            AudioManager.instance.SaveSoundSettings();
            break;
        case "portal":
            // Needs both x and y, as in "portal 5 -229".
            portal = PortalController.Create(value, float.Parse(words[2]));
            break;
        case "close":
            // Needs an earlier "portal" command in this run.
            portal.GetComponent<Portal>().Close();
            break;
        default:
            Console.WriteLine("unknown command: " + line);
            // Skips the status line.
            continue;
    }
    Console.WriteLine(Status());
}

static string Status()
{
    string status = $"{Time.time:0.00}s";
    foreach (string name in new[] { "Character", "Dog", "Allie", "Jumper", "Runner", "MainCamera", "Background", "BackgroundDayNight" })
    {
        status += $" {name} {Position(Scene.Objects[name])}";
    }
    GameObject menu = Scene.Objects["MainMenu"];
    // Find gives the first clone made, so with several portals only that one is shown.
    GameObject portal = GameObject.Find("Portal(Clone)");
    return status + $" | menu {menu.GetComponent<CanvasGroup>().alpha:0.00} {(menu.activeSelf ? "active" : "inactive")}"
        + $" | The End {Shown(Scene.Objects["The End"].GetComponent<Text>().enabled)}"
        + $" | Grand {Shown(Scene.Objects["Grand"].activeSelf)}"
        + $" | portal {(portal == null ? "none" : Position(portal))}"
        + $" | at garbage bin {Scene.Objects["Character"].GetComponent<ControlledCharacter>().HasGarbageBinCollision()}";
}

static string Position(GameObject gameObject) => $"({gameObject.transform.position.x:0.00}, {gameObject.transform.position.y:0.00})";

static string Shown(bool shown) => shown ? "shown" : "hidden";
