using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using Xunit;

namespace Melnotro.Tests.ComponentSearchPlugin
{
    /// <summary>
    /// Part 062's commands that open a dialog. The host stand-in cannot build the module under Mono
    /// (its constructor stops at the search's container, ComponentSearchPluginTests), so each command
    /// runs here on the module as the host's command launcher calls it, on the host stand-in's client,
    /// up to the WPF it reaches. (SearchComponent and SearchComponentAllRevisions search in the panel's
    /// view model, made only when the panel is shown, on WPF's application dispatcher.)
    /// </summary>
    public class ComponentSearchCommandsTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly object module = FormatterServices.GetUninitializedObject(
            Assembly.Load("Melnotro.Edp.ComponentSearch.Plugin").GetType("Melnotro.Edp.ComponentSearch.Plugin.PluginServerModule", true));

        public ComponentSearchCommandsTests()
        {
            DXP.GlobalVars.Client = new Host.HostClient(output, null, new Dictionary<string, string>());
        }

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
        }

        // Mono tells a WPF assembly missing the first time as such, later as a type it could not load.
        private void RunUpToWpf(string command, StringBuilder parameters, string stopsIn)
        {
            var e = Assert.Throws<TargetInvocationException>(() => module.GetType().GetMethod(command, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(module, new object[] { null, parameters })).InnerException;
            Assert.True(e is FileNotFoundException { FileName: var name } ? name.StartsWith("PresentationFramework") : e is TypeLoadException, e.ToString());
            Assert.StartsWith("  at " + stopsIn + " ", e.StackTrace);
        }

        // ReplaceManagedComponent and ChangeComponentType read their GUIDs and call their dialog, whose
        // code (the dialog helper's replace, 064's change-type dialog) names its WPF control, so Mono
        // cannot compile it: no answer is appended to the host's parameters.
        [Fact]
        public void The_replace_and_change_type_dialogs_stop_at_their_wpf_controls()
        {
            var replace = new StringBuilder("VaultGUID=V1|ItemGUID=I1|RevisionGUID=R1");
            RunUpToWpf("ReplaceManagedComponent", replace, "Melnotro.Edp.ComponentSearch.Plugin.Utils.ComponentSearchDialogHelper.Replace");
            Assert.Equal("VaultGUID=V1|ItemGUID=I1|RevisionGUID=R1", replace.ToString());

            var changeType = new StringBuilder("CurrentComponentTypeGUID=T2");
            RunUpToWpf("ChangeComponentType", changeType, "Melnotro.Edp.ComponentSearch.Plugin.PluginServerModule.ChangeComponentType");
            Assert.Equal("CurrentComponentTypeGUID=T2", changeType.ToString());
        }

        // OpenMultipleComponents_URL shows and activates the Components panel in the host's current
        // form, then checks the link: a vault GUID that is no GUID is told in the WPF error box.
        [Fact]
        public void Opening_components_from_a_link_shows_the_panel_then_stops_at_the_error_box()
        {
            RunUpToWpf("OpenMultipleComponents", new StringBuilder("VaultGUID=not-a-guid|RevisionGUID=" + Guid.NewGuid()),
                "Melnotro.Edp.ComponentSearch.Plugin.PluginServerModule.OpenMultipleComponents");

            Assert.Contains("Host: panel Melnotro.Edp.ComponentSearch.Plugin visible", output.ToString());
            Assert.Contains("Host: panel Melnotro.Edp.ComponentSearch.Plugin active", output.ToString());
        }
    }
}
