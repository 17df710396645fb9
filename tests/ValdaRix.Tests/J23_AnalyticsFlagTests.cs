/*
 * Checks that an event marked as sent stays marked after a restart on the same data folder while
 * other events stay unsent. It also checks that a second param action under the same key does not
 * replace the first, reading it through a private static dictionary.
 */
using System.Collections;
using System.Reflection;
using Lanlezo.Core;
using Xunit;

namespace ValdaRix.Tests
{
    public class J23_AnalyticsFlagTests
    {
        [Fact]
        public void AnEventMarkedSentStaysSentAfterARestartAndTheFirstParamActionRegisteredUnderAKeyIsKept()
        {
            string dir = Game.Start();
            Assert.False(Analytics.IsSendedEvent("first_open"));
            Analytics.SetSendedEvent("first_open");
            Assert.True(Analytics.IsSendedEvent("first_open"));

            // Restarting on the same folder reloads the stored flags.
            Host.Start(dir);
            Assert.True(Analytics.IsSendedEvent("first_open"));
            Assert.False(Analytics.IsSendedEvent("first_tap"));

            var registered = (IDictionary)typeof(Analytics).GetField("_additionalParam", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Analytics.RegistParamAction("stage", () => "first");
            Analytics.RegistParamAction("stage", () => "second");
            Assert.Equal("first", ((Analytics.ParamAction)registered["stage"])());
        }
    }
}
