using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Xunit;
using PluginFactory = Melnotro.Sch.SchematicDialogs.Plugin.SchematicDialogsFactory;

namespace Melnotro.Tests.SchSchematicDialogsPlugin
{
    /// <summary>
    /// The schematic dialogs plug-in as the schematic data model loads it: its factory found by
    /// name beside the data model, and the host's common dialogs it asks through the client.
    /// </summary>
    public class SchematicDialogsFactoryTests : IDisposable
    {
        public void Dispose() => DXP.GlobalVars.Client = null;

        [Fact]
        public void The_data_model_loads_the_factory_whose_colour_dialog_asks_the_host_s_common_dialog()
        {
            // As shipped, the plug-in sits beside the data model (the test run may shadow-copy each assembly apart).
            var dataModelFolder = Path.GetDirectoryName(typeof(Melnotro.Sch.DataModel.Utils.SchematicDialogsFactory).Assembly.Location);
            var plugin = new Uri(typeof(PluginFactory).Assembly.CodeBase).LocalPath;
            if (!File.Exists(Path.Combine(dataModelFolder, Path.GetFileName(plugin))))
                File.Copy(plugin, Path.Combine(dataModelFolder, Path.GetFileName(plugin)));
            var factory = Assert.IsType<PluginFactory>(Melnotro.Sch.DataModel.Utils.SchematicDialogsFactory.Instance);
            var asked = new List<string>();
            string answer = null;
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["SendMessage"] = a =>
                {
                    asked.Add(a[0] + ": " + a[1]);
                    ((StringBuilder)a[1]).Clear().Append(answer);
                    return null;
                },
            }, typeof(IProcessLauncher));

            uint color = 7;
            answer = "Result=True|Color=255";
            Assert.True(factory.CreateColorDialog().Run(ref color));
            Assert.Equal(255u, color);
            Assert.Equal("Client:RunCommonDialog: Dialog = Color | Color =7", asked[0]);
            // Cancelled, or no colour given back: the colour stays.
            answer = "Result=False|Color=1";
            Assert.False(factory.CreateColorDialog().Run(ref color));
            answer = "Result=True";
            Assert.False(factory.CreateColorDialog().Run(ref color));
            Assert.Equal(255u, color);
            // No harness to choose from opens no dialog.
            Assert.False(factory.CreateSelectHarnessDialog().Run(""));
        }
    }
}
