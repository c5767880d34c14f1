using System.Collections.Generic;
using System.IO;
using Melnotro.InternalOptions;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.InternalOptions
{
    /// <summary>
    /// Part 098 on the host stand-in's client: the options hold the built-in features from the
    /// start; a name (any case) is defined once, the first definition wins; a registered option can
    /// be removed; each change is broadcast to the client as the internal options changing.
    /// </summary>
    public class InternalOptionsRegistryTests
    {
        [Fact]
        public void Features_are_defined_once_registered_and_removed_with_a_notification_each()
        {
            var output = new StringWriter();
            DXP.GlobalVars.Client = new Host.HostClient(output, null, new Dictionary<string, string>());
            try
            {
                IInternalOptions options = new InternalOptionsFactory().GetInternalOptions();

                Assert.True(options.OptionExists("ui.fastpaneldrag"));
                Assert.False(options.DefineFeatureBoolean("", "UI.FASTPANELDRAG", TStateOfFeature.isBeta, false, false, "again", ""));
                Assert.True(options.DefineFeatureString("", "Test.Text", TStateOfFeature.isUndefined, "a", "b", "text", ""));

                Assert.NotNull(options.RegisterBoolean("Test.Switch", true, "[Beta] a switch"));
                Assert.True(options.OptionExists("Test.Switch"));
                options.RemoveFeature("test.switch");
                Assert.False(options.OptionExists("Test.Switch"));

                Assert.Contains($"Host: notification {Consts.cSystemNotification} {Consts.cInternalOptionsChanged}", output.ToString());
            }
            finally
            {
                DXP.GlobalVars.Client = null;
            }
        }
    }
}
