/*
 * Sends trigger and collision messages for Ball and Stone, and expects only Ball, the single
 * target, to fire the events in both kinds of message.
 */
using Xunit;

public class TriggerTests
{
    [Fact]
    public void EventsFireForTargetOnlyByTriggerAndCollision()
    {
        var log = Host.Run("OnTriggerEnter Stone\nOnTriggerEnter Ball\nOnTriggerStay Ball\nOnTriggerExit Ball\n"
            + "OnCollisionEnter Ball\nOnCollisionStay Stone\nOnCollisionExit Stone\nOnCollisionExit Ball\n", "UnityPhysicsTrigger");

        Assert.Equal(new[] { "Lamp on", "Stay Ball", "Lamp off", "Lamp on", "Lamp off" }, log);
    }
}
