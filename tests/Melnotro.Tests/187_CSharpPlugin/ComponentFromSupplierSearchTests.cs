using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using RT_ClientServerInterface;
using Rt_ComponentLibrary;
using Xunit;

namespace Melnotro.Tests.ComponentFromSupplierSearch
{
    /// <summary>
    /// Part 187's command Execute (a component from a supplier part search into a component
    /// library): on the host stand-in in a view that is no component library it does nothing; in a
    /// library in single editor mode it hands the work to the single component editor. (Its state and
    /// the batch mode ask the host's native library for the supplier manager, which Mono cannot load.)
    /// </summary>
    public class ComponentFromSupplierSearchTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cfss-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        [Fact]
        public void Execute_in_a_schematic_view_does_nothing()
        {
            string plugin = HostRun.CopyPlugin("ComponentFromSupplierSearch.dll", dir);
            string file = Path.Combine(dir, "Sheet.SchDoc");
            File.WriteAllText(file, "document");

            var (code, output) = HostRun.Run("--document", file, plugin, "ComponentFromSupplierSearch:Execute");

            Assert.True(code == 0, output);
            Assert.Contains("Host: ComponentFromSupplierSearch:Execute: done", output);
        }

        [Fact]
        public void Execute_in_single_editor_mode_hands_the_work_to_the_single_component_editor()
        {
            var posted = new List<string>();
            var client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["PostMessage"] = a => { posted.Add(a[0].ToString()); return null; },
            }, typeof(IProcessLauncher));
            DXP.GlobalVars.Client = client;
            var document = HostObject.Of<IServerDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["GetIsSingleEditorMode"] = a => true,
            }, typeof(IComponentLibraryDocument));
            var view = HostObject.Of<IServerDocumentView>(new Dictionary<string, Func<object[], object>>
            {
                ["GetOwnerDocument"] = a => document,
            });
            // Several parts name their factory CSharpPlugin.PluginFactory: this one by its assembly, as the host does.
            dynamic factory = Activator.CreateInstance(Type.GetType("CSharpPlugin.PluginFactory, ComponentFromSupplierSearch", true));
            var module = (IServerModule)factory.InvokePluginFactory(client);
            ICommandLauncher launcher = module.GetCommandLauncher();

            string parameters = "";
            Assert.True(launcher.LaunchCommand("Execute", ref parameters, view));
            Assert.Equal(new[] { "SingleComponentEditor:CreateFromPartSearch" }, posted);
        }
    }
}
