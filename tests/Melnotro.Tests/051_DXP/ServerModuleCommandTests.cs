/*
 * Defines a minimal ServerModule that registers one command, then launches that command through
 * the module's command launcher as the host would, with the parameters passed as a ref string.
 */
using System.Text;
using DXP;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.Dxp
{
    public class ServerModuleCommandTests
    {
        // A module as a plug-in writes it: its commands are registered in InitializeCommands.
        private sealed class GreeterModule : ServerModule
        {
            public GreeterModule() : base(null, "Greeter")
            {
            }

            protected override void InitializeCommands()
            {
                // Commands registered here become the ones the launcher can find by name.
                CommandLauncher.RegisterCommand("Greet", Greet);
            }

            protected override IServerDocument NewDocumentInstance(string kind, string fileName) => null;

            private static void Greet(IServerDocumentView view, StringBuilder parameters)
            {
                string name = new ParameterList(parameters.ToString()).GetParameterValue("Name");
                // The builder is cleared before appending, so the result replaces the input, and
                // the test expects the builder's text to come back through the ref string.
                parameters.Clear().Append("Result=Hello " + name);
            }
        }

        [Fact]
        public void HostLaunchesRegisteredCommandByNameAndLearnsOfUnknownOnes()
        {
            IServerModule module = new GreeterModule();
            ICommandLauncher launcher = module.GetCommandLauncher();

            string parameters = "Name=World";
            // The command name is looked up ignoring case, so "greet" finds "Greet".
            Assert.True(launcher.LaunchCommand("greet", ref parameters));
            Assert.Equal("Result=Hello World", parameters);

            string untouched = "Name=World";
            // An unknown command returns false and leaves the parameter string as it was.
            Assert.False(launcher.LaunchCommand("Wave", ref untouched));
            Assert.Equal("Name=World", untouched);
        }
    }
}
