/*
 * Base for tests that build a scene by hand: the constructor points persistentDataPath at a fresh
 * temp directory, fixes the device identifier and creates an inactive root. Helpers hang
 * components under that root, wire up networking, leaderboard and game objects, step frames
 * through Host and capture console output. Dispose unloads through Host.
 */
using System;
using System.IO;
using Mirror;
using TalroDor.MathZoo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share static state (the scene, PlayerPrefs, the static events, persistentDataPath): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each scene hangs on a root that wakes once the fields are set, as a loaded scene does.
public abstract class SceneTest : IDisposable
{
    protected GameObject root;
    /// <summary>
    /// Each test instance gets its own temp directory, so files saved by one test never reach
    /// another.
    /// </summary>
    protected readonly string dir = Directory.CreateTempSubdirectory().FullName;

    protected SceneTest()
    {
        Application.persistentDataPath = dir;
        SystemInfo.deviceUniqueIdentifier = "me";
        NewScene();
    }

    protected void NewScene()
    {
        root = new GameObject("root");
        // The root stays inactive so Add and the builders can set fields on its children before
        // anything wakes.
        root.SetActive(false);
    }

    public void Dispose() => Host.Unload();

    protected T Add<T>(Transform parent = null) where T : Component
    {
        var gameObject = new GameObject(typeof(T).Name);
        // With no parent given, the object goes under root.
        gameObject.transform.parent = parent ?? root.transform;
        return gameObject.AddComponent<T>();
    }

    protected static void Run(int frames, float seconds = 0.1f)
    {
        // Calls Host.Frame with the same step each time, so Run(3) means three calls of
        // Host.Frame(0.1f).
        for (int i = 0; i < frames; i++) Host.Frame(seconds);
    }

    protected static string Printed(Action action)
    {
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        action();
        Console.SetOut(console);
        return printed.ToString();
    }

    protected static QuestionParam Param(QuestionParam.OperatorType type, params int[] values)
    {
        var param = new QuestionParam { operatorType = type };
        // Each value becomes a range with min equal to max, so Param(乘, 3, 4) pins the numbers to
        // exactly 3 and 4.
        foreach (int v in values) param.numbers.Add(new NumberRange { min = v, max = v });
        return param;
    }

    protected void Network(bool isServer = false)
    {
        var config = Add<MirrorConfig>();
        config.gameObject.AddComponent<NetworkManager>();
        config.isServer = isServer;
    }

    protected LeaderBoardManager Board(bool identity = true)
    {
        var board = Add<LeaderBoardManager>();
        // Passing identity: false builds a board without a NetworkIdentity.
        if (identity) board.gameObject.AddComponent<NetworkIdentity>();
        board.rankText = Add<Text>();
        board.rankText2 = Add<Text>();
        return board;
    }

    protected GameManager Game(LeaderBoardManager board = null)
    {
        var game = Add<GameManager>();
        game.difficulty = ScriptableObject.CreateInstance<Difficulty>();
        // The default difficulty holds a single question param built from the fixed numbers 3 and
        // 4.
        game.difficulty.questionParams.Add(Param(QuestionParam.OperatorType.乘, 3, 4));
        game.questionText = Add<Text>();
        game.leaderBoard = board;
        return game;
    }

    protected string BoardFile => Path.Combine(dir, "playerData.txt");
}
