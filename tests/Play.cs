/*
 * Test helpers that reset the game and drive it through Host commands. Start boots the engine,
 * removes saved prefs, runs the optional prefs callback, seeds the random generator with 7, then
 * starts the host. Do feeds command lines to the host one by one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 测试的入口：每个测试从头开始（删掉 PlayerPrefs 文件，固定随机数），经由 example 的场景驱动游戏
/// </summary>
static class Play
{
    public static void Start(Action prefs = null, bool mobile = false)
    {
        Engine.Boot(null, null);
        File.Delete("PlayerPrefs.txt");
        // Runs after the delete, so anything the callback saves starts from an empty prefs file.
        prefs?.Invoke();
        UnityEngine.Random.InitState(7);
        Host.Start(mobile);
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            // A failed line still passes once a quit is requested, and the line text is the
            // assertion message.
            Assert.True(Host.Run(line) || Engine.QuitRequested, line);
        }
    }

    /// <summary>
    /// 载入场景 index 并走完它的第一帧
    /// </summary>
    public static void Load(int index)
    {
        SceneManager.LoadScene(index);
        Do("frames 2");
    }

    public static GameObject Find(string path)
    {
        return Host.Find(path);
    }

    public static T Get<T>(string path)
    {
        return Host.Find(path).GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<Text>(path).text;
    }

    public static int Count(string name)
    {
        // Counts only active root objects whose name matches exactly.
        return Engine.Roots.Count(go => go.name == name && go.activeSelf);
    }

    public static GameManager GM => GameManager.Instance;

    /// <summary>
    /// 控制台上写出的内容
    /// </summary>
    public static string Log(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally so a throwing action doesn't leave the console redirected. The
            // exception still propagates and no log is returned.
            Console.SetOut(old);
        }
        return log.ToString();
    }
}
