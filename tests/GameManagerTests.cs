/*
 * Drives the opening and normal-ending scenes through GameManager's dialogue, back-button and
 * screen methods and checks the logged order. It then calls TextShow and TapBtnAction directly to
 * pin down how a block ends.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameManagerTests
{
    static string Taps(int count) => string.Concat(Enumerable.Repeat("TapBtnAction\n", count));

    [Fact]
    public void OpeningRunsDialogueMovesScreenThenLoadsStage()
    {
        // Commands listed between two waits run with no frames passing between them.
        var log = Host.Run("wait 2\n" + Taps(5) + "wait 1\nBackBtnAction\nwait 2\n" + Taps(2) + "wait 1\nBackBtnAction\nwait 3\n", "Openning");

        Host.InOrder(log, "Text オープニングセリフ 0", "PlayMusic bgm_insects", "Text オープニングセリフ 3", "move on",
            "Screen_00 off", "Screen_01 on", "move off", "Text オープニングセリフ 5", "Text オープニングセリフ 6", "move on", "LoadScene Stage01");
        // Row 4 is never shown between the two blocks, and the move panel comes on exactly once
        // per event block.
        Assert.DoesNotContain("Text オープニングセリフ 4", log);
        Assert.Equal(2, log.Count(l => l == "move on"));
    }

    [Fact]
    public void NormalEndingStepsThroughBlackScreenToResult()
    {
        var input = "wait 2\n" + Taps(7) + "BackBtnAction\n" + Taps(4) + "BackBtnAction\nwait 2\n" + Taps(2) + "BackBtnAction\nwait 4\n"
            + "OnBlackBackBtn\nwait 3\nOnBlackBackBtn\nwait 3\nOnBlackBackBtn\nwait 4\n" + Taps(6) + "BackBtnAction\n" + Taps(2)
            + "BackBtnAction\nwait 8\nOnBlackBackBtn\nwait 6\nOnLineFriends\n";

        var log = Host.Run(input, "NormalEndManager");

        Host.InOrder(log, "PlayMusic end", "Text ノーマルエンドセリフ 6", "move on", "Text ノーマルエンドセリフ 8", "boynObj01 PlayForward",
            "boynobj02 on", "boynobj02 PlayReverse", "Text ノーマルエンドセリフ 13", "black PlayForward", "girlnobj02 off",
            "label01 PlayForward", "blackbackbtn on", "label02 PlayForward", "label03 PlayForward", "black PlayReverse",
            "PlayMusic bgm", "Text ノーマルエンドセリフ 16", "Text ノーマルエンドセリフ 23", "moya PlayForward", "black PlayForward",
            "label04 PlayForward", "label05 PlayForward", "blackbackbtn on", "label05 PlayReverse", "black off", "result on",
            "neobj on", "OpenURL https://friends.example/line");
    }

    [Fact]
    public void BlankRowEndsBlockAndOnlyEventBlockShowsMovePanel()
    {
        // The scene is built first, then standard output is swapped so that only the direct calls
        // below are captured.
        Host.Run("wait 2\n", "Openning");
        var manager = Program.objects["OpeningManager"].GetComponent<OpeningManager>();
        var output = new StringWriter();
        System.Console.SetOut(output);

        manager.TextShow("オープニングセリフ", 5, false);
        manager.TapBtnAction();
        manager.TapBtnAction();
        // The third tap finds rows null and returns, so it logs nothing.
        manager.TapBtnAction();

        Assert.Equal(new[] { "Text オープニングセリフ 5", "Text オープニングセリフ 6", "Up_Text off" }, Host.Lines(output));
        // isevent was false, so closing the block leaves move off.
        Assert.False(Program.objects["move"].activeSelf);
    }
}
