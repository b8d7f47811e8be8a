/*
 * Tests question generation, the difficulty's pick, answering, the leaderboard and the menus, each
 * on a scene built through SceneTest. Type stands for QuestionParam.OperatorType. The leaderboard
 * tests read the saved board file and check that a second server scene loads it again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalroDor.MathZoo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Type = QuestionParam.OperatorType;

public class QuestionTests : SceneTest
{
    [Theory]
    [InlineData(Type.加, @"^1\+2\+3$", @"^1\+2$")]
    [InlineData(Type.减, @"^1-2-3$", @"^1-2$")]
    [InlineData(Type.乘, @"^1\*2\*3$", @"^1\*2$")]
    [InlineData(Type.加减, @"^1\+2[+-]3$", @"^1\+2$")]
    [InlineData(Type.加减乘, @"^1\*2[+-]3$", @"^1\*2$")]
    public void GenerateFormulaUsesTheOperatorsOfItsType(Type type, string threeNumbers, string twoNumbers)
    {
        Assert.Matches(threeNumbers, Param(type, 1, 2, 3).GenerateFormula());
        Assert.Matches(twoNumbers, Param(type, 1, 2).GenerateFormula());
    }

    [Fact]
    public void WithoutNegativesTheSecondNumberStaysBelowTheFirst()
    {
        var param = Param(Type.减, 5, 10);
        param.allowNegative = false;
        for (int i = 0; i < 50; i++)
        {
            // With 5 and 10 and no negatives, the second number always comes out 0 to 4, below the
            // first.
            Assert.InRange(int.Parse(param.GenerateFormula().Split('-')[1]), 0, 4);
        }
    }

    [Fact]
    public void DifficultyPicksFromItsListAndACopyHasItsOwnRanges()
    {
        var difficulty = ScriptableObject.CreateInstance<Difficulty>();
        difficulty.questionParams.Add(Param(Type.加, 1, 2));
        difficulty.questionParams.Add(new QuestionParam(difficulty.questionParams[0]));
        difficulty.questionParams[0].numbers[0].max = 9;
        // The copy keeps max 1 after the original's becomes 9, and 50 picks see both sets.
        var picked = Enumerable.Range(0, 50).Select(i => difficulty.GetQuestionParam().numbers[0].max).Distinct().OrderBy(m => m);
        Assert.Equal(new[] { 1, 9 }, picked);
    }
}

public class GameTests : SceneTest
{
    [Fact]
    public void ARightAnswerScoresAndMovesOnAWrongOneStays()
    {
        Network();
        var game = Game(Board());
        var answers = new List<bool>();
        int changes = 0;
        GameManager.OnAnswerEvent += answers.Add;
        GameManager.OnChangeQuestion += () => changes++;
        root.SetActive(true);
        Run(1);
        // This set-up asks 3*4, so 12 is right. An answer of 11 raises false and keeps the
        // question, while 12 raises true, asks a new question and saves score 1.
        Assert.Equal("3*4=?", game.questionText.text);
        Assert.Equal(1, changes);

        game.Answer(11);
        Assert.Equal(new[] { false }, answers);
        Assert.Equal(1, changes);

        game.Answer(12);
        Assert.Equal(new[] { false, true }, answers);
        Assert.Equal(2, changes);
        Assert.Contains("\"score\": 1", File.ReadAllText(BoardFile));
    }
}

public class LeaderboardTests : SceneTest
{
    [Fact]
    public void PlayersRankBestFirstKeepTheirBestSeeOnlyTheirOwnRankAndALaterServerStartLoadsThem()
    {
        Network(isServer: true);
        var board = Board();
        root.SetActive(true);
        Run(1);
        board.CmdUploadScore("a", 5);
        board.CmdUploadScore("me", 6);
        // Rank and total are kept for this device, "me". Its 6 over a's 5 gives 1 of 2. They
        // change only when this device's rank is refreshed, so b's 7 and a's refresh leave 1 of 2.
        Assert.Equal((1, 2), (board.GetRank(), board.GetTotal()));
        board.CmdUploadScore("b", 7);
        board.CmdRefreshRank("a");
        Assert.Equal((1, 2), (board.GetRank(), board.GetTotal()));
        board.CmdUploadScore("me", 4);
        // A lower 4 keeps the best score, 6, which is now behind b's 7: rank 2 of 3.
        Assert.Equal((2, 3), (board.GetRank(), board.GetTotal()));
        Host.Unload();

        NewScene();
        Network(isServer: true);
        board = Board();
        root.SetActive(true);
        Run(1);
        board.CmdRefreshRank("me");
        // A new server scene reads the saved board, and me is still 2 of 3.
        Assert.Equal((2, 3), (board.GetRank(), board.GetTotal()));
    }

    [Fact]
    public void AClientStartAddsThisDeviceAfterTheBoardIsLoaded()
    {
        File.WriteAllText(BoardFile, "[{\"playerID\": \"other\", \"score\": 3}]");
        Network();
        var board = Board();
        root.SetActive(true);
        Run(1);
        // The saved player with 3 is loaded first; this device then joins with 0 and comes second
        // of two.
        Assert.Equal(("全球排名：2/2", "2/2"), (board.rankText.text, board.rankText2.text));
        Assert.Matches("\"other\",\\s+\"score\": 3[^]]+\"me\",\\s+\"score\": 0", File.ReadAllText(BoardFile));
    }

    [Fact]
    public void WithoutANetworkIdentityNothingIsUploadedAndARankCallBackIsForThisDeviceOnly()
    {
        Network();
        var board = Board(identity: false);
        root.SetActive(true);
        Run(1);
        board.UploadScore(5);
        // The labels keep 获取中, and no board file is made.
        Assert.Equal(("全球排名：获取中", "获取中"), (board.rankText.text, board.rankText2.text));
        Assert.False(File.Exists(BoardFile));

        board.RpcRefreshRank("other", 3, 4);
        // A call-back for another player leaves the rank at -1; one for me sets 3 of 4.
        Assert.Equal(-1, board.GetRank());
        board.RpcRefreshRank("me", 3, 4);
        Assert.Equal((3, 4), (board.GetRank(), board.GetTotal()));
    }
}

public class MenuTests : SceneTest
{
    SettingManager settings;
    MenuManager menu;

    (bool, bool) Shown => (menu.mainMenu.activeSelf, menu.settingsPanel.activeSelf);

    void Scene()
    {
        // The flag lives on the shared MenuLogic.Instance, so it is set back to true before each
        // scene.
        MenuLogic.Instance.showMainMenu = true;
        settings = Add<SettingManager>();
        settings.slider = Add<Slider>(settings.transform);
        settings.volumeText = Add<Text>(settings.transform);
        menu = Add<MenuManager>();
        menu.mainMenu = Add<Text>().gameObject;
        menu.settingsPanel = settings.gameObject;
    }

    [Fact]
    public void TheVolumeIsSavedAppliedAndShown()
    {
        Scene();
        var sources = new[] { Add<AudioSource>(), Add<AudioSource>() };
        sources[0].volume = 0f;
        root.SetActive(true);
        // The slider reads 100 before any frame, so it is set on waking, ahead of any Start.
        Assert.Equal(100f, settings.slider.value);
        Run(1);
        // After a frame, each source plays at 1, including the one set to 0, and MenuManager's
        // Start has hidden the panel.
        Assert.Equal(new[] { 1f, 1f }, sources.Select(s => s.volume));
        Assert.False(settings.gameObject.activeSelf);

        settings.SetMasterVolume(40f);
        // A volume of 40 on the 0–100 scale becomes 0.4 on each AudioSource.
        Assert.Equal(new[] { 0.4f, 0.4f }, sources.Select(s => s.volume));
        menu.OpenSettings();
        Assert.Equal((40f, "40"), (settings.slider.value, settings.volumeText.text));
    }

    [Fact]
    public void TheButtonsOpenCloseAndRefreshTheMenu()
    {
        Scene();
        var open = Add<ButtonSetting>();
        var close = Add<ButtonCloseSetting>();
        var refresh = Add<RefreshButton>();
        root.SetActive(true);
        Run(1);
        Assert.Equal((true, false), Shown);
        open.OnClicked();
        Assert.Equal((false, true), Shown);
        close.OnClicked();
        Assert.Equal((true, false), Shown);
        open.OnClicked();
        refresh.OnClicked();
        // Refresh shows the main menu again while the settings panel stays open.
        Assert.Equal((true, true), Shown);
    }
}
