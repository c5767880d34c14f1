extern alias melmedexcollaboration;

using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Melmedex.Collaboration.Panel;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.MelmedexCollaborationPlugin
{
    /// <summary>
    /// The collaboration plug-in (195) started as the host starts it: its factory makes 008's
    /// collaboration module, which composes the designer's and the panel's assemblies.
    /// </summary>
    public class CollaborationPluginTests
    {
        [Fact]
        public void HostStartsTheCollaborationModuleUpToItsWpfAssemblies()
        {
            var (code, output) = HostRun.Run(Path.Combine(HostRun.OutputFolder, "Melnotro.Melmedex.Collaboration.dll"),
                "Melmedex Collaboration:None");

            // Mono has no WPF: composing the panel's assemblies fails, and the factory answers the
            // host with no module rather than throwing.
            Assert.True(code == 1, output);
            Assert.Contains("returned no server module", output);

            // The same start in this process: the module was made with the factory's names before
            // its composition stopped.
            var client = HostObject.Of<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetProductName"] = a => "Host",
                ["ProductInfo"] = a => HostObject.Of<RT_ClientServerInterface.IProductInfo>(new Dictionary<string, Func<object[], object>>()),
            });
            Assert.Null(new melmedexcollaboration::CSharpPlugin.PluginFactory().InvokePluginFactory(client));
            var module = Assert.IsType<MelmedexCollaborationModule>(DXP.GlobalVars.Server);
            Assert.Equal("Melmedex Collaboration", module.ModuleName);
            // No caption among the host's product features: the plug-in's own; the product is the host's.
            Assert.Equal("Melmedex CoDesigner", module.Caption);
            Assert.Equal("Host", module.ProductName);
            Assert.Equal("MelmedexCollaboration.log", module.LogFileName);
            Assert.Equal("Melmedex CoDesigner Panel", Melnotro.Designer.Mechatronic.Contracts.PlatformStrings.ProductName);
        }
    }
}
