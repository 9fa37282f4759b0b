/*
 * Checks the stage-select scene. Cleared-stage keys open stages and their clear marks, only the
 * first stage tap loads a scene, and the home button rebuilds the title scene.
 */
using System.Linq;
using Xunit;

public class SelectTests
{
    [Fact]
    public void ClearedStagesOpenAndOnlyFirstStageTapLoads()
    {
        var log = Host.Run("OnStageBtn Stage03\nOnStageBtn Stage01\nwait 3\n", "Select", "ClearStage1", "ClearStage2");

        // With ClearStage1 and ClearStage2 set, Stage02 and Stage03 come on first, then Stage01
        // and two clear marks.
        Assert.Equal(new[] { "Stage02 on", "Stage03 on", "Stage01 on", "clears0 on", "clears1 on" }, log.Where(l => l.EndsWith(" on")));
        Assert.True(Program.objects["Stage03"].GetComponent<UnityEngine.Collider2D>().enabled);
        Assert.Equal(new[] { "LoadScene Stage03" }, log.Where(l => l.StartsWith("LoadScene")));
    }

    [Fact]
    public void HomeButtonReturnsToTitle()
    {
        var log = Host.Run("OnHomeBtn\nwait 3\n", "Select");

        Assert.Contains("LoadScene Title", log);
        Assert.True(Program.objects.ContainsKey("TitleManager"));
    }
}
