// The start: does Unity's part. It builds the game's scene from the game's classes, with their fields set
// before the objects wake, runs its frames and turns each line of standard input into a player's tap.
using System;
using System.Collections.Generic;
using System.Linq;
using Mirror;
using TalroDor.MathZoo;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Root of everything Make builds when no parent is given; Main keeps it inactive while the
    /// scene is put together.
    /// </summary>
    static readonly GameObject canvas = new GameObject("Canvas");

    static GameObject Make(string name, GameObject parent = null)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = (parent ?? canvas).transform;
        return gameObject;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component => Make(name, parent).AddComponent<T>();

    static QuestionParam Param(QuestionParam.OperatorType type, bool allowNegative, params int[] bounds)
    {
        var param = new QuestionParam { operatorType = type, allowNegative = allowNegative };
        // Bounds come in min, max pairs, with one NumberRange per pair. For example, 2, 9, 2, 9,
        // 1, 20 gives the ranges 2–9, 2–9 and 1–20. An odd count makes the last pair read past the
        // array and throw.
        for (int i = 0; i < bounds.Length; i += 2) param.numbers.Add(new NumberRange { min = bounds[i], max = bounds[i + 1] });
        return param;
    }

    static void Main()
    {
        // While the root is inactive, every child is inactive in the hierarchy, so AddComponent
        // neither wakes nor enables the new components. The SetActive(true) further down does that
        // for all of them at once, after their fields are set.
        canvas.SetActive(false);
        Add<NetworkManager>("NetworkManager").gameObject.AddComponent<MirrorConfig>().isServer = false;
        var leaderBoard = Add<NetworkIdentity>("LeaderBoard").gameObject.AddComponent<LeaderBoardManager>();
        leaderBoard.rankText = Add<Text>("rank");
        leaderBoard.rankText2 = Add<Text>("rank (short)");

        var game = Add<GameManager>("GameManager");
        game.difficulty = ScriptableObject.CreateInstance<Difficulty>();
        game.difficulty.questionParams.Add(Param(QuestionParam.OperatorType.加, true, 1, 10, 1, 10));
        game.difficulty.questionParams.Add(Param(QuestionParam.OperatorType.减, false, 5, 20, 1, 10));
        game.difficulty.questionParams.Add(Param(QuestionParam.OperatorType.加减乘, true, 2, 9, 2, 9, 1, 20));
        game.questionText = Add<Text>("question");
        game.leaderBoard = leaderBoard;

        Add<AnimationMoveHand>("LeftHand");
        Add<AnimationMoveHand>("RightHand").isRight = true;
        var animal = Add<ButtonAnimalLogic>("Animal");
        animal.toActivateIfBadAnswer = new[] { Make("Cross", animal.gameObject) };
        var title = Add<AnimTitle>("Title");
        foreach (char letter in "MathZoo") Make(letter.ToString(), title.gameObject);

        var mainMenu = Make("MainMenu");
        var buttons = new Dictionary<string, MonoBehaviour>();
        Type[] menuButtons = { typeof(ButtonSetting), typeof(RefreshButton), typeof(ButtonFacebook), typeof(ButtonLeaderboard), typeof(ButtonShare), typeof(MoreGamesButton), typeof(OpenMoreGames) };
        // Zip pairs each tap name with the type at the same place, so the two lists must stay in
        // the same order; each button also gets a MenuButtonMove, which the tests show drifting.
        foreach (var (tap, type) in new[] { "settings", "refresh", "facebook", "leaderboard", "share", "moregames", "openmoregames" }.Zip(menuButtons))
        {
            var button = Make(tap, mainMenu);
            // Kept as MonoBehaviour because these types share no shown base; OnClicked is later
            // found by name.
            buttons[tap] = (MonoBehaviour)button.AddComponent(type);
            button.AddComponent<MenuButtonMove>();
        }

        var settings = Add<SettingManager>("SettingsPanel");
        settings.slider = Add<Slider>("slider", settings.gameObject);
        settings.volumeText = Add<Text>("volume", settings.gameObject);
        buttons["close"] = Add<ButtonCloseSetting>("close", settings.gameObject);

        Add<AudioSource>("Music");
        var menu = Add<MenuManager>("MenuManager");
        menu.mainMenu = mainMenu;
        menu.settingsPanel = settings.gameObject;
        Add<AndroidPermission>("AndroidPermission");
        Add<TapTapManager>("TapTapManager");
        canvas.SetActive(true);

        // Holds the last printed text of each watched label, starting from the empty string a Text
        // starts with, so a label is printed only once it has been filled or changed.
        var shown = new[] { game.questionText, leaderBoard.rankText, leaderBoard.rankText2, settings.volumeText }.ToDictionary(t => t, t => "");
        string help = "Type a whole number to answer, a button (" + string.Join(", ", buttons.Keys) + ") or volume N (0-100).";
        Console.WriteLine(help);
        // The first pass runs with an empty line, so the scene starts and its first texts print
        // before any input. The loop ends when standard input ends and ReadLine gives null.
        for (string line = ""; line != null; line = Console.ReadLine()?.Trim())
        {
            // A whole number is tried before anything else. "volume 40" passes 40, read after the
            // seven-character prefix. Any other non-empty line prints the help.
            if (int.TryParse(line, out int answer)) game.Answer(answer);
            else if (buttons.TryGetValue(line, out var button)) button.GetType().GetMethod("OnClicked").Invoke(button, null);
            else if (line.StartsWith("volume ") && float.TryParse(line.Substring(7), out float volume)) settings.SetMasterVolume(volume);
            else if (line != "") Console.WriteLine(help);

            // Each line read moves the scene on by one second of game time, as ten frames of 0.1
            // s, so Starts, coroutines and tweens can advance.
            for (int frame = 0; frame < 10; frame++) Host.Frame(0.1f);
            foreach (var text in shown.Keys.Where(t => shown[t] != t.text).ToList())
            {
                shown[text] = text.text;
                Console.WriteLine(text.gameObject.name + ": " + text.text);
            }
            Console.WriteLine("main menu " + (mainMenu.activeSelf ? "shown" : "hidden") + ", settings panel " + (settings.gameObject.activeSelf ? "shown" : "hidden"));
        }
        Host.Quit();
    }
}
