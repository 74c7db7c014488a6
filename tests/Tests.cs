/*
 * Plays the game's scenes frame by frame through Engine, setting keys, mouse and player position
 * directly, then checks objects and console text. Tests share Engine's static state and one
 * StringWriter holding every line written, so parallel runs are off, each test resets with
 * Game.Start, and log checks use EndsWith.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static PerspShift;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
    static StringWriter log = new();
    static Tests() => Console.SetOut(log);

    static void Play(int frames, params KeyCode[] keys)
    {
        // Engine.Frame clears keys after the first frame, so each key is down for that frame only.
        Engine.keys.UnionWith(keys);
        while (frames-- > 0)
            Engine.Frame();
    }

    /// <summary>
    /// FindLast gives the newest object of that name, since objects are appended when made, so the
    /// latest placed stair wins.
    /// </summary>
    static Transform Find(string name) => Engine.objects.FindLast(o => o.name == name).transform;
    static bool Under(string wall) => Find(wall).position.y < Find("player").position.y;

    static void Walk(Component to)
    {
        Find("player").position = to.transform.position;
        Play(45);
    }

    static stairSetter Stairs(float x)
    {
        // Screen y 17 aims the camera ray along a direction proportional to (0, -0.54, 1) from z
        // -4. It meets the back plate's face at z 4.9 near y -4.85, just above the floor.
        Input.mousePosition = new Vector3(x, 17, 0);
        Play(60, KeyCode.Mouse0);
        return Find("stair").GetComponent<stairSetter>();
    }

    [Fact]
    public void IntroLeadsToTheLevelWithOneMusic()
    {
        Game.Start(0);
        var music = Find("music");
        Play(3, KeyCode.Space);
        Assert.Same(music, Find("music"));
        Assert.EndsWith("Scene 0 loaded\nplays music\nplays intro\nScene 1 loaded\n", log.ToString());
    }

    [Fact]
    public void LevelFadesInAndRestarts()
    {
        Game.Start(2);
        Play(350);
        var fade = FadeInOut.instance;
        Assert.True(fade.screenOver.color != Color.clear);
        Play(20);
        Assert.True(fade.screenOver.color == Color.clear);
        fade.StartCoroutine(fade.FadeToWhite());
        Play(400);
        Assert.True(fade.screenOver.color == Color.white);

        var restart = fade.GetComponent<Restart>();
        restart.StartCoroutine(restart.RestartLvl());
        Play(59);
        Assert.Same(fade, FadeInOut.instance);
        Play(31);
        // The first argument is read before the assignment, so the old fade is compared with the
        // new instance, which fade then holds.
        Assert.NotSame(fade, fade = FadeInOut.instance);
        Play(25, KeyCode.R);
        Assert.True(fade.screenOver.color.r > 0.9f);
        Assert.NotSame(fade, FadeInOut.instance);
        Assert.EndsWith("Scene 2 loaded\n", log.ToString());
    }

    [Fact]
    public void StairsTurnTheRoomAndBack()
    {
        Game.Start(1);
        var stairs = Stairs(400);
        Assert.True(Find("cursor").position == new Vector3(0, -4, 4.9f));
        Assert.True(stairs.transform.rotation * Vector3.forward == Vector3.right);
        Assert.Same(Find("stairs"), stairs.transform.parent);
        Assert.Equal(3, stairs.transform.localScale.x, 0.01);
        Assert.Equal(sideOfGrav.left, Stairs(0).up.turnToThis);
        Assert.Equal(sideOfGrav.back, stairs.up.turnToThis);

        Walk(stairs.down);
        Assert.True(Under("normal"));
        Walk(stairs.up);
        Play(1, KeyCode.Space);
        Assert.EndsWith("plays shift\nback\n", log.ToString());
        Assert.True(Under("back"));
        Walk(stairs.down);
        Assert.True(Under("normal"));
    }

    [Fact]
    public void EndLoadsTheNextSceneUpToTheLast()
    {
        Game.Start(1);
        Walk(Find("end"));
        Walk(Find("end"));
        // The second walk asks for scene 3, which Load refuses without unloading, so scene 2
        // stays.
        Assert.EndsWith("Scene 2 loaded\nScene 3 is not in the build\n", log.ToString());
    }

    [Fact]
    public void TexRotaSpins()
    {
        Game.Start(1);
        Play(45);
        // A quarter turn about z takes up, (0, 1, 0), to left, (-1, 0, 0).
        Assert.True(Find("spinner").up == Vector3.left);
    }
}
