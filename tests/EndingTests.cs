/*
 * Replays taps on the two ending scenes and checks, in order, the logged tween, button and
 * scene-load lines. NormalEnd should return to Title and HalfEnd should load Stage11.
 */
using Xunit;

public class EndingTests
{
    [Fact]
    public void NormalEndShowsFramesThenSecondTapLoadsTitle()
    {
        var log = Host.Run("wait 6\nOnTapBtn\nwait 5\nOnTapBtn\nwait 5\n", "NormalEnd");

        // The final "privacy on" shows that the Title scene was actually built after the load.
        Host.InOrder(log, "frames0 PlayForward", "btn on", "frames0 PlayReverse", "frames1 PlayForward", "btn on",
            "frames1 PlayReverse", "fade PlayReverse", "LoadScene Title", "privacy on");
    }

    [Fact]
    public void HalfEndShowsTextsThenTapLoadsStage11()
    {
        var log = Host.Run("wait 14\nOnTapBtn\nwait 4\n", "HalfEnd");

        Host.InOrder(log, "texts0 PlayForward", "fade PlayForward", "texts1 PlayForward", "texts2 PlayForward",
            "texts3 PlayForward", "btn on", "btn off", "back PlayForward", "LoadScene Stage11");
    }
}
