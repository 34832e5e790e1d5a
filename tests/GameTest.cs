/*
 * What every test shares: the start, begun from empty PlayerPrefs on the default screen, driven by
 * its own commands. A test fails when the game or a command printed an error.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Run("screen 800 1280");
        Program.Start();
    }

    /// <summary>Commands as typed at the start, separated by semicolons.</summary>
    protected static void Run(string commands)
    {
        foreach (string command in commands.Split(';')) Program.Execute(command);
    }

    /// <summary>Stage 1 loaded from the menu, its first ball waiting on the paddle.</summary>
    protected static void Level() { Run("click Menu LoadLevel Stage1; frames 6"); }

    /// <summary>The ball breaks every brick of the level.</summary>
    protected static void ClearBricks()
    {
        foreach (string powerUp in Scenes.PowerUps) Run("collide Boll Brick" + powerUp);
    }

    protected static void Launch() { Run("touch 400 200 2; frames 2; release"); }

    /// <summary>The ball breaks the power-up's brick and the paddle catches what drops.</summary>
    protected static void PickUp(string powerUp)
    {
        Run("collide Boll Brick" + powerUp + "; trigger PowerUp" + powerUp + " Player; frames 1");
    }

    protected int Count(string text) { return Regex.Matches(output.ToString(), Regex.Escape(text)).Count; }
    protected static GameObject Obj(string name) { return Program.Find(name); }
    protected static T Get<T>(string name) where T : class { return Obj(name).GetComponent<T>(); }
    protected static string Text(string name) { return Get<Text>(name).text; }
    protected static bool Active(string name) { return Engine.objects.Any(g => g.name == name && g.activeInHierarchy); }
    protected static int Live(string name) { return Engine.objects.Count(g => g.name == name && g.activeInHierarchy); }
    protected static Vector3 Position(string name) { return Obj(name).transform.position; }
    protected static Vector2 Velocity(string name) { return Get<Rigidbody2D>(name).velocity; }

    public void Dispose()
    {
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.DoesNotContain("Exception", output.ToString());
        Assert.DoesNotContain("error:", output.ToString());
    }
}
