// Plays the Unity player's part: builds the scenes in code and plays a frame for each line of input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Shared clips. AudioSource.Play only prints its clip's name, so these names are what the log
    /// shows, as in "plays music".
    /// </summary>
    static AudioClip music = new() { name = "music" }, intro = new() { name = "intro" }, shift = new() { name = "shift" };
    /// <summary>
    /// Built once and left inactive, so Engine.Active never yields its colliders or behaviours.
    /// Placed stairs are copies of it.
    /// </summary>
    static GameObject stairPrefab = Stairs();

    public static void Main()
    {
        Start(0);
        // Each input line is handled, then the loop's third clause plays one frame. Input ends
        // when ReadLine returns null at the end of the stream.
        for (string line; (line = Console.ReadLine()) != null; Engine.Frame())
        {
            var w = line.Split(' ');
            // Every word after the command is parsed as a float, so a key line gives an empty
            // array and a word that is not a number throws FormatException; "move 1 -4 0" gives f
            // = {1, -4, 0}.
            var f = w.Skip(1).Select(float.Parse).ToArray();
            if (w[0] == "mouse")
                Input.mousePosition = new Vector3(f[0], f[1], 0);
            else if (w[0] == "move")
                Engine.objects.First(o => o.name == "player").transform.position = new Vector3(f[0], f[1], f[2]);
            else if (w[0] == "wait")
                for (int i = 0; i < f[0]; i++)
                    Engine.Frame();
            else if (w[0] == "look")
                foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
                    Console.WriteLine($"{o.name} {o.transform.position} up {o.transform.up} scale {o.transform.lossyScale} {o.GetComponent<Image>()?.color}");
            else if (Enum.TryParse(w[0], out KeyCode key))
                Engine.keys.Add(key);
        }
    }

    public static void Start(int scene)
    {
        // Index 0 is the intro, and 1 and 2 both build the same level, so a request for scene 3
        // finds nothing.
        Engine.Scenes = new() { Intro, Level, Level };
        // Clears even kept objects, which Engine.Load would spare, so a new start drops everything
        // an earlier one left. Routines of dropped objects are removed at the next frame.
        Engine.objects.Clear();
        Engine.Load(scene);
    }

    // A box with a Collider when it has a size.
    static GameObject Make(string name, float x, float y, float z, GameObject parent = null, float size = 0)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        // Set after the position because the parent setter keeps the world position, so x, y, z
        // stay world coordinates under a parent.
        made.transform.parent = parent?.transform;
        if (size > 0)
        {
            made.AddComponent<Collider>();
            made.transform.localScale = new Vector3(size, size, size);
        }
        return made;
    }

    static GameObject Stairs()
    {
        var stairs = new GameObject("stair");
        var setter = stairs.AddComponent<stairSetter>();
        // Two small boxes under the stair root: down on the root's level at z -0.5, and up one
        // unit higher at z 0.5. Local and world coordinates match here since the root sits
        // unturned at the origin.
        setter.down = Make("coll", 0, 0, -0.5f, stairs, 0.3f).AddComponent<betweenwat>();
        setter.up = Make("coll", 0, 1, 0.5f, stairs, 0.3f).AddComponent<betweenwat>();
        stairs.SetActive(false);
        return stairs;
    }

    static void Music()
    {
        var music = new GameObject("music");
        music.AddComponent<AudioSource>().clip = Game.music;
        music.AddComponent<PlayMusic>();
    }

    static void Intro()
    {
        Music();
        var intro = new GameObject("intro");
        intro.AddComponent<AudioSource>().clip = Game.intro;
        intro.AddComponent<playFuckingSoundIntro>();
        intro.AddComponent<IntroAdvance>();
    }

    static void Level()
    {
        Music();
        var overlay = new GameObject("overlay");
        var image = overlay.AddComponent<Image>();
        image.color = Color.white;
        overlay.AddComponent<FadeInOut>().screenOver = image;
        overlay.AddComponent<Restart>().screenOver = image;

        var field = new GameObject("field");
        // Six plates, each 5 from the centre. The scale below makes each one 10 by 10 and 0.2
        // thick along its own axis; for example, normal at y -5 gets (10, 0.2, 10), the plate
        // under the player.
        foreach (var (side, x, y, z) in new[] { ("normal", 0, -5, 0), ("upside", 0, 5, 0), ("left", -5, 0, 0), ("right", 5, 0, 0), ("front", 0, 0, -5), ("back", 0, 0, 5) })
        {
            var wall = Make(side, x, y, z, field, 10);
            wall.tag = "wall";
            wall.transform.localScale = new Vector3(x == 0 ? 10 : 0.2f, y == 0 ? 10 : 0.2f, z == 0 ? 10 : 0.2f);
        }
        Make("end", 0, 3, 0, field, 1);
        var stairs = Make("stairs", 0, 0, 0, field);
        Make("spinner", 0, 0, 0, field).AddComponent<TexRota>().rotation = new Vector3(0, 0, 2);

        // Not a child of field, so turning field leaves the player where it is.
        var player = Make("player", 0, -4, 0, null, 1);
        var persp = player.AddComponent<PerspShift>();
        persp.rotatedGameField = field;
        persp.transEffect = shift;
        player.AddComponent<nextLevelAdvance>();

        var camera = Make("camera", 0, 0, -4);
        var placer = camera.AddComponent<StairPlacer>();
        placer.kamera = camera.AddComponent<Camera>();
        placer.cursorTry = new GameObject("cursor");
        placer.stairPrefab = stairPrefab;
        placer.ParentOfAllThemStairs = stairs;
    }
}
