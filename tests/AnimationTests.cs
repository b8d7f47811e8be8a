/*
 * Checks the animated behaviours and the one-action scripts in scenes built through SceneTest:
 * components are added, their fields set, the root turned on and frames run. Printed console
 * output is captured to see links, permission requests and quitting, and FileManager is tried in
 * the test folder dir.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalroDor.MathZoo;
using UnityEngine;
using Xunit;

public class AnimationTests : SceneTest
{
    [Fact]
    public void TheTitleScalesItsLettersDownAndBackAndStopsWhenDisabled()
    {
        var title = Add<AnimTitle>();
        Transform letter = new GameObject("M").transform;
        letter.parent = title.transform;
        new GameObject("Z").transform.parent = title.transform;
        root.SetActive(true);
        Run(12);
        // Twelve frames in, the letter is near 0.7 of its size; thirteen later it is back to 1,
        // and then it shrinks again.
        Assert.InRange(letter.localScale.x, 0.69f, 0.71f);
        Run(13);
        Assert.Equal(1f, letter.localScale.x);
        Run(20);
        Assert.InRange(letter.localScale.x, 0.7f, 0.95f);

        title.gameObject.SetActive(false);
        float stopped = letter.localScale.x;
        Run(30);
        // Once the title is inactive, its letter keeps the scale it had.
        Assert.Equal(stopped, letter.localScale.x);
    }

    [Fact]
    public void ButtonsAndHandsDriftWithinFiveUnitsAndGoOn()
    {
        var button = Add<MenuButtonMove>();
        button.transform.localPosition = new Vector3(100f, 50f, 0f);
        var hand = Add<AnimationMoveHand>();
        root.SetActive(true);
        var seen = new List<Vector3>();
        for (int i = 0; i < 50; i++)
        {
            Run(1);
            seen.Add(button.transform.localPosition - new Vector3(100f, 50f, 0f));
            seen.Add(hand.transform.localPosition);
        }
        Assert.All(seen, p => Assert.True(System.Math.Abs(p.x) <= 5f && System.Math.Abs(p.y) <= 5f));
        // Fifty runs log 100 offsets, one for the button and one for the hand each run. The last
        // 10 all differing shows that both still move at the end.
        Assert.Equal(10, seen.Skip(90).Distinct().Count());
    }

    [Fact]
    public void HandsTurnOnAQuestionChangeAndBack()
    {
        var left = Add<AnimationMoveHand>();
        var right = Add<AnimationMoveHand>();
        right.isRight = true;
        Game();
        root.SetActive(true);
        // Game() starts a question, which turns the hands: the left to 90 degrees and the right to
        // -90 after Run(2, 0.06f). Two more runs bring both back to 0.
        Run(2, 0.06f);
        Assert.Equal((90f, -90f), (left.transform.localEulerAngles.z, right.transform.localEulerAngles.z));
        Run(2);
        Assert.Equal((0f, 0f), (left.transform.localEulerAngles.z, right.transform.localEulerAngles.z));
    }

    [Fact]
    public void TheAnimalShowsItsObjectsForAMomentAfterAWrongAnswer()
    {
        var animal = Add<ButtonAnimalLogic>();
        var shown = new GameObject("cross");
        animal.toActivateIfBadAnswer = new[] { shown };
        var game = Game();
        root.SetActive(true);
        Run(1);
        Assert.False(shown.activeSelf);
        // A wrong answer turns the objects on at once; they stay on after two runs and are off
        // after two more.
        game.Answer(0);
        Assert.True(shown.activeSelf);
        Run(2);
        Assert.True(shown.activeSelf);
        Run(2);
        Assert.False(shown.activeSelf);
    }
}

public class OtherTests : SceneTest
{
    [Fact]
    public void TheLinksOpenTheirPages()
    {
        string printed = Printed(() =>
        {
            Add<ButtonFacebook>().OnClicked();
            Add<OpenMoreGames>().OnClicked();
        });
        Assert.Contains("OpenURL: fb://profile/YOUR_FACEBOOK_PAGE_ID", printed);
        Assert.Contains("OpenURL: https://www.facebook.com/example-studio", printed);
        Assert.Contains("OpenURL: http://u3d.as/9cs", printed);
    }

    [Fact]
    public void TheMicrophoneIsAskedForOnlyWhenNotGranted()
    {
        Add<AndroidPermission>();
        root.SetActive(true);
        // The permission stub's granted set outlives Unload, so the second scene finds the
        // microphone allowed and asks for nothing.
        Assert.Contains("RECORD_AUDIO", Printed(() => Run(1)));
        Host.Unload();
        NewScene();
        Add<AndroidPermission>();
        root.SetActive(true);
        Assert.Equal("", Printed(() => Run(1)));
    }

    [Fact]
    public void QuittingLeavesTheGame()
    {
        Add<TapTapManager>();
        root.SetActive(true);
        Run(1);
        Assert.Contains("left the game", Printed(Host.Quit));
    }

    [Fact]
    public void FilesAreSavedLoadedAndDeleted()
    {
        string file = Path.Combine(dir, "a.txt");
        FileManager.SaveFile(file, "old");
        FileManager.SaveFile(file, "new");
        // Saving again replaces the text, loading adds a trailing newline, and a missing file
        // loads as null.
        Assert.Equal("new\n", FileManager.LoadFile(file));
        Assert.Null(FileManager.LoadFile(Path.Combine(dir, "missing.txt")));

        File.WriteAllText(file + ".meta", "");
        // The .meta file beside it goes too, leaving the folder empty.
        FileManager.DeleteFile(file);
        Assert.Empty(Directory.GetFileSystemEntries(dir));

        string sub = Path.Combine(dir, "sub");
        FileManager.CreateDirectory(Path.Combine(sub, "inner"));
        FileManager.SaveFile(Path.Combine(sub, "inner", "b.txt"), "b");
        FileManager.DeleteDirectory(sub);
        Assert.False(Directory.Exists(sub));
    }
}
