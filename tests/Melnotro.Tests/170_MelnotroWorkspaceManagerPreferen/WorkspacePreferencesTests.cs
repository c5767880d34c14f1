/*
 * Round-trips preference objects through the options manager of a HostClient. One is a variant
 * display option resolved from the container, and the other is a mouse-button action reached by
 * reflection. Writers and readers are always taken for the same "WorkspaceManager" name, so a
 * reader sees what a writer stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autofac;
using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.Preferences;
using RT_ClientServerInterface;
using RT_MouseConfigurationOptions;
using RT_Workspace;
using WS_Interfaces;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerPreferences
{
    /// <summary>
    /// The variant display option as the workspace manager's entry (169) registers it (a new one per
    /// request), kept in the client's options (the host stand-in's) and read back by another. (The
    /// workspace preferences themselves start from the host's folders through Win32 calls and the
    /// native workspace library, which Mono lacks.)
    /// </summary>
    public class WorkspacePreferencesTests
    {
        /// <summary>
        /// The HostClient gets a discarding writer, a null second argument and an empty options
        /// dictionary, and its options manager is reached through IClient.
        /// </summary>
        private readonly IOptionsManager options = ((IClient)new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>())).GetOptionsManager();

        public WorkspacePreferencesTests()
        {
            // 169's PreferencesContext (the option part).
            var builder = IoCProvider.GetBuilder();
            // Registered without SingleInstance, so every Resolve builds a new VariantOption. The
            // first test relies on this with Assert.NotSame.
            builder.Register(compContext => new VariantOption()).As<IVariantOption>();
            IoCProvider.SetOrUpdateContainer(builder);
        }

        [Fact]
        public void A_variant_option_saved_to_the_clients_options_is_read_back_by_another()
        {
            var saved = IoCProvider.Resolve<IVariantOption>();
            // The setter interface is reached by casting the same object.
            var setter = (IVariantOptionSetter)saved;
            setter.SetPCBGraphics(TVariantGraphics.eVariantGraphics_MeshBox);
            setter.SetSCHParamSuffix("_NF");
            setter.SetSCHParamColor(0xFF00FF00);
            // Written before the second option is resolved, so the import below finds these
            // values.
            saved.ExportToOptions(options.GetOptionsWriter("WorkspaceManager"));

            var read = IoCProvider.Resolve<IVariantOption>();
            Assert.NotSame(saved, read);
            // A fresh option starts with Cross PCB graphics until it imports.
            Assert.Equal(TVariantGraphics.eVariantGraphics_Cross, read.DM_PCBGraphics());
            read.ImportFromOptions(options.GetOptionsReader("WorkspaceManager"));
            Assert.Equal(TVariantGraphics.eVariantGraphics_MeshBox, read.DM_PCBGraphics());
            Assert.Equal("_NF", read.DM_SCHParamSuffix());
            Assert.Equal(0xFF00FF00u, read.DM_SCHParamColor());
        }

        [Fact]
        public void Unknown_graphics_names_and_missing_keys_keep_the_current_values()
        {
            var writer = options.GetOptionsWriter("WorkspaceManager");
            // Neither string is taken as a graphics name on import, so both are ignored.
            writer.WriteString("Workspace Preferences", "Variant_SCHGraphics", "Blue Circle");
            writer.WriteString("Workspace Preferences", "Variant_PCBGraphics", "gray box");

            var option = IoCProvider.Resolve<IVariantOption>();
            ((IVariantOptionSetter)option).SetSCHGraphics(TVariantGraphics.eVariantGraphics_MeshBox);
            option.ImportFromOptions(options.GetOptionsReader("WorkspaceManager"));

            Assert.Equal(TVariantGraphics.eVariantGraphics_MeshBox, option.DM_SCHGraphics());
            Assert.Equal(TVariantGraphics.eVariantGraphics_MeshBox, option.DM_PCBGraphics());
            // Keys that were never written keep their starting values: bold is on and the text
            // height is 600000.
            Assert.True(option.DM_SCHParamBold());
            Assert.Equal(600000, option.DM_PCBTextHeight());
        }

        [Fact]
        public void A_mouse_button_action_is_read_back_from_its_parameter_string_and_the_clients_options()
        {
            // The type is loaded by name from VariantOption's assembly. Passing true makes a
            // missing type throw instead of returning null.
            var type = typeof(VariantOption).Assembly.GetType("Melnotro.WorkspaceManager.Preferences.ConfigMouseAction", true);
            // Finds a method by name alone and invokes it on the given action.
            object Call(object action, string method, params object[] args) => type.GetMethod(method).Invoke(action, args);
            // All three actions are constructed for the eZoom action kind.
            var saved = Activator.CreateInstance(type, TMouseActionKind.eZoom);
            Call(saved, "SetState_MouseButtonAction", TMouseButtonActionKind.eMiddleButtonClick);
            Call(saved, "ExportToOptionsWriter", options.GetOptionsWriter("WorkspaceManager"));

            var fromString = Activator.CreateInstance(type, TMouseActionKind.eZoom);
            // The string round trip exports the saved action's parameter string and imports it
            // into a new action.
            Call(fromString, "ImportFromString", Call(saved, "ExportToString"));
            var fromOptions = Activator.CreateInstance(type, TMouseActionKind.eZoom);
            // The options round trip reads what the saved action wrote under "WorkspaceManager".
            Call(fromOptions, "ImportFromOptionsReader", options.GetOptionsReader("WorkspaceManager"));

            Assert.Equal(TMouseButtonActionKind.eMiddleButtonClick, Call(fromString, "GetState_MouseButtonAction"));
            Assert.Equal(TMouseButtonActionKind.eMiddleButtonClick, Call(fromOptions, "GetState_MouseButtonAction"));
        }
    }
}
