/*
 * Checks the title scene under different launch keys: fade-in order and the input block, the
 * package panel on later launches, the start button, privacy, the boku jump guard and the
 * safe-area anchors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void FirstLaunchFadesInTitleAndButtonsThenLiftsBlock()
    {
        var log = Host.Run("wait 5\n", "Title");

        Host.InOrder(log, "i_fade alpha 1", "i_fade alpha 0", "titles PlayForward", "btns PlayForward", "block off");
        Assert.DoesNotContain("actpackage on", log);
    }

    [Fact]
    public void LaterLaunchOpensPackageAndKeepsBlockUntilClosed()
    {
        // Passing the launch key as an argument makes this a later launch, so the package panel
        // opens first.
        var log = Host.Run("wait 5\nOnActPackageClose\nwait 4\n", "Title", "初回起動");

        Host.InOrder(log, "actpackage on", "Play cancel", "actpackage off", "titles PlayForward", "btns PlayForward", "block off");
    }

    [Fact]
    public void StartButtonMarksLaunchAndLoadsStageAfterClearShowsExtras()
    {
        var log = Host.Run("wait 5\nOnStartBtn\nwait 1\n", "Title", "ClearStage8");

        Host.InOrder(log, "back2 on", "omikuji on", "block off", "block on", "LoadScene Stage01");
        // PlayerPrefs outlives Main, so a key set during the run can be read afterwards.
        Assert.True(PlayerPrefs.HasKey("初回起動"));
    }

    [Fact]
    public void PrivacyOpensPolicyAndSetsExclusion()
    {
        // IsExclusion is static and outlives other tests, so it is reset first.
        AdInterstitial.IsExclusion = false;

        var log = Host.Run("OnPrivacy\n", "Title");

        Assert.Contains("OpenURL https://games.example/api/template/escape/privacypolicy.html", log);
        Assert.True(AdInterstitial.IsExclusion);
    }

    [Fact]
    public void BokuJumpsOnceUntilAnimationEnds()
    {
        // The second OnBoku comes before BokuAnimaEnd, so it must not start another jump.
        var log = Host.Run("OnBoku\nOnBoku\nBokuAnimaEnd\nOnBoku\n", "Title");

        Assert.Equal(new[] { "boku Play jump", "boku Play wait", "boku Play jump" }, log.Where(l => l.StartsWith("boku")));
        Assert.False(Program.objects["boku"].GetComponent<Collider>().enabled);
    }

    [Fact]
    public void SafeAreaClampsAnchors()
    {
        Host.Run("", "Title");

        var rect = Program.objects["SafeArea"].GetComponent<RectTransform>();
        Assert.Equal("(0.05, 0.05)-(0.95, 0.95)", rect.anchorMin + "-" + rect.anchorMax);
    }
}
