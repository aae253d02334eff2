// The start's scene builder: builds in code the scene that the game's scene files hold, and
// loads it. The tests build it through here too.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    private const int CHARACTER_LAYER = 8;
    private const float GROUND_TOP = -231;

    /// <summary>
    /// The scene's objects by name, inactive ones included.
    /// </summary>
    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

    public static void Build()
    {
        // Resetting the engine, the name table and the AudioManager instance lets Build run again.
        // A stale instance would make the new AudioManager destroy itself as a second copy.
        Engine.Reset();
        Objects.Clear();
        AudioManager.instance = null;
        // Characters share layer 8, which ignores itself, so the Dog never blocks the Character.
        Physics2D.IgnoreLayerCollision(CHARACTER_LAYER, CHARACTER_LAYER);

        // Centred 5 below GROUND_TOP with a height of 10, its top lies at GROUND_TOP, -231.
        Box(Make("Ground", 140, GROUND_TOP - 5), 380, 10, false);
        // Its right face is at x -50, so a 1 wide character stops with its centre near -49.5.
        Box(Make("Wall", -50.5f, GROUND_TOP + 20), 1, 40, false);

        GameObject character = Character("Character", 0, GROUND_TOP, 1, 2, ("Pain", 1), ("Founding", 1), ("StandUpAnimation", 1));
        character.tag = Tags.PLAYER;
        character.AddComponent<ControlledCharacter>();
        FollowingCharacter playerFollowing = character.AddComponent<FollowingCharacter>();
        // Starts off, so at first only input moves the character.
        playerFollowing.enabled = false;
        playerFollowing.minFollowDistance = 0.5f;

        Character("Dog", -4, GROUND_TOP, 1, 1, ("Bark", 1), ("Eat", 1)).AddComponent<FollowingCharacter>().target = character.transform;

        Trigger("GarbageBin", 20).tag = Tags.GARBAGE_BIN;
        Trigger("GarbageTrigger", 22).AddComponent<GarbageTrigger>();
        Trigger("Laugh1", 40).AddComponent<Laugh1>();
        Trigger("PainTrigger", 60).AddComponent<PainTrigger>();
        Trigger("FollowTrigger", 80).AddComponent<FollowTrigger>().target = Trigger("FollowTarget", 100).transform;

        Trigger("Metro", 140).AddComponent<MetroScript>();
        GameObject allieTarget = Make("AllieTarget", 120, GROUND_TOP + 1);
        FollowingCharacter allie = Character("Allie", 120, GROUND_TOP, 1, 2).AddComponent<FollowingCharacter>();
        allie.target = allieTarget.transform;
        allie.minFollowDistance = 0.5f;
        Trigger("PlayerMetroOut", 190);
        Make("Grand", 200, GROUND_TOP + 1);

        Trigger("DeathTriggerEnabler", 230).AddComponent<DeathTriggerEnabler>();
        Trigger("DeathTrigger", 250).AddComponent<DeathTrigger>();
        Make("The End", 250, GROUND_TOP + 5).AddComponent<Text>().enabled = false;

        GameObject mainCamera = Make("MainCamera", 0, 0);
        GameObject background = Make("Background", 0, 0);
        BgParalax paralax = background.AddComponent<BgParalax>();
        paralax.paralax = true;
        paralax.paralaxSpeed = 0.5f;
        paralax.mainCamera = mainCamera;
        GameObject mainMenu = Make("MainMenu", 0, 0);
        mainMenu.AddComponent<CanvasGroup>();
        mainMenu.AddComponent<MainMenu>();
        CameraFollow cameraFollow = mainCamera.AddComponent<CameraFollow>();
        cameraFollow.target = character.transform;
        // The tests expect the camera to start about 22 above the character (20 plus the offset's
        // 2) and to settle at 2.
        cameraFollow.offset = new Vector3(0, 2, -10);
        cameraFollow.startTopPosY = 20;
        cameraFollow.stopBottomPos = 0;
        cameraFollow.speedMoveCamera = 5;
        cameraFollow.cameraMoveDown = true;
        cameraFollow.moveBackground = true;
        cameraFollow.moveBackgroundDownY = -20;
        cameraFollow.backgroundDayNight = Make("BackgroundDayNight", 0, 0);
        cameraFollow.mainMenu = mainMenu;

        AudioManager audioManager = Make(ObjectNames.AUDIO_MANAGER, 0, 0).AddComponent<AudioManager>();
        // Every sound starts at volume 0.8, which the volume settings scale. Only Music and Rain
        // loop.
        List<Sound> sounds = new List<Sound> { Sound("Music", TypeSound.Music, true), Sound("Rain", TypeSound.Effects, true) };
        // Names must match the scripts' Play calls exactly; an unknown name only prints a warning.
        foreach (string name in new[] { "Hungry", "Lough1", "Allie", Sounds.DOG_BARK, Sounds.DOG_CHEW, Sounds.DOG_SNIFFING,
            Sounds.DOG_WHINE, Sounds.END_LINE, "Phrase1", "Phrase2", "Phrase3", "Phrase4", "Phrase5" })
        {
            sounds.Add(Sound(name, TypeSound.Effects, false));
        }
        audioManager.soundsEn = sounds.ToArray();

        GameObject gameController = Make("GameController", 0, 0);
        gameController.AddComponent<GameController>();
        Plot plot = gameController.AddComponent<Plot>();
        // Phrase1 plays 1 s after start, and each later phrase plays 3 s after the one before.
        plot.Phrase1 = 1;
        plot.Phrase2 = plot.Phrase3 = plot.Phrase4 = plot.Phrase5 = 3;

        // The Jumper's own floor, with its top at -300, far below the story ground.
        Box(Make("JumperGround", 0, -305), 2000, 10, false);
        Character("Jumper", 0, -300, 1, 2).AddComponent<PlayerPlatformerController>();
        GameObject runner = Make("Runner", 0, -400);
        runner.AddComponent<Rigidbody2D>();
        runner.AddComponent<SpriteRenderer>();
        runner.AddComponent<Animator>();
        runner.AddComponent<PlayerMovement>().moveOn = true;

        GameObject portal = new GameObject("Portal");
        portal.AddComponent<Portal>();
        // Close lasts 2 s, and the clone is gone after it.
        portal.AddComponent<Animator>().lengths["Close"] = 2;
        // Kept only as a resource, outside Objects. PortalController.Create makes clones named
        // "Portal(Clone)".
        Resources.Add("Common/Portal/Portal", portal);

        // Load comes last so every object exists. Start runs only with the first frame.
        Engine.Load();
    }

    private static GameObject Make(string name, float x, float y)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y);
        // A repeated name replaces the earlier entry.
        Objects[name] = gameObject;
        return gameObject;
    }

    private static BoxCollider2D Box(GameObject gameObject, float width, float height, bool isTrigger)
    {
        BoxCollider2D box = gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        return box;
    }

    /// <summary>
    /// A 2 by 2 trigger box standing on the ground.
    /// </summary>
    private static GameObject Trigger(string name, float x)
    {
        GameObject trigger = Make(name, x, GROUND_TOP + 1);
        Box(trigger, 2, 2, true);
        return trigger;
    }

    /// <summary>
    /// A character a little above the given ground, with its animator's timed states.
    /// </summary>
    private static GameObject Character(string name, float x, float ground, float width, float height, params (string state, float length)[] states)
    {
        // The bottom sits 1 above the ground so the character drops onto it: a height of 2 on -231
        // gives a centre of -229.
        GameObject character = Make(name, x, ground + 1 + height / 2);
        character.layer = CHARACTER_LAYER;
        character.AddComponent<Rigidbody2D>();
        Box(character, width, height, false);
        character.AddComponent<SpriteRenderer>();
        Animator animator = character.AddComponent<Animator>();
        foreach ((string state, float length) in states)
        {
            animator.lengths[state] = length;
        }
        return character;
    }

    private static Sound Sound(string name, TypeSound type, bool loop)
    {
        return new Sound { name = name, clip = new AudioClip(name), volume = 0.8f, pitch = 1, loop = loop, TypeSource = type };
    }
}
