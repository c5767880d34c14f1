using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using DevExpress.Mvvm;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Views.Dialogs;
using Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.PartSearchPlugin
{
    /// <summary>
    /// Part 068's command EditManufacturerLinksDB: the host hands a component's "Supplier N" /
    /// "Supplier Part Number N" pairs, the command opens 069's part choice list dialog over them and
    /// answers in the same buffer. The host stand-in cannot build the module under Mono (its
    /// constructor stops at 069's WPF dialog service, PartSearchPluginTests), so the command runs on
    /// the module with what its constructor sets up before that step (075's supply chain start, the
    /// services, the part search);
    /// the WPF dialog is the test's modal dialog service, which takes the view model and answers.
    /// </summary>
    [Collection("Supply chain vaults")]
    public class EditManufacturerLinksCommandTests : IDisposable
    {
        private sealed class Dialogs : IModalDialogService
        {
            public readonly List<NotifyPropertyChangedBase> Opened = new List<NotifyPropertyChangedBase>();
            public bool Answer;

            public bool Open(NotifyPropertyChangedBase viewModel)
            {
                Opened.Add(viewModel);
                return Answer;
            }
        }

        public void Dispose()
        {
            typeof(SupplyChainEntry).GetProperty(nameof(SupplyChainEntry.Instance)).SetValue(null, null);
            VaultManagerField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
        }

        private static readonly FieldInfo VaultManagerField = typeof(EDP.Utils).GetField("vaultManager", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly Assembly Plugin = Assembly.Load("Melnotro.Edp.PartSearch.Plugin");

        private static string Run(object module, string parameters)
        {
            var buffer = new StringBuilder(parameters);
            module.GetType().GetMethod("ExecuteEditManufacturerLinksDBCommand", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(module, new object[] { null, buffer });
            return buffer.ToString();
        }

        [Fact]
        public void The_dialog_gets_the_numbered_supplier_pairs_and_the_answer_replaces_the_input()
        {
            // The module's start: the supply chain server (075) on the host's client, the services, the part search.
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            VaultManagerField.SetValue(null, HostObject.Of<Rt_EDMS.IEDMS_VaultManager>(new Dictionary<string, Func<object[], object>>()));
            Melnotro.Edp.SupplyChain.SupplyChainInitialization.Run();
            var module = FormatterServices.GetUninitializedObject(Plugin.GetType("Melnotro.Edp.PartSearch.Plugin.PluginServerModule", true));
            Melnotro.Edp.PartSearch.Engine.Interfaces.ServiceFactory.Init((Melnotro.Edp.PartSearch.Engine.Interfaces.IServiceProvider)Activator.CreateInstance(Plugin.GetType("Melnotro.Edp.PartSearch.Plugin.ServiceProvider", true), true));
            PartSearchEntry.Init((IPartSearch)Activator.CreateInstance(Plugin.GetType("Melnotro.Edp.PartSearch.Plugin.PartSearchManager", true), module));
            var dialogs = new Dialogs { Answer = true };
            ServiceContainer.Default.RegisterService(dialogs);

            // Pairs are read from 1 up to the first one missing: the 4th is not reached.
            string answer = Run(module, "Supplier 1=Digi-Key|Supplier Part Number 1=311-10KGRCT|Supplier 2=Mouser|Supplier Part Number 2=603-RC0603|Supplier 4=Farnell|Supplier Part Number 4=9330402");

            var viewModel = Assert.IsType<EditPartChoiceListDialogViewModel>(Assert.Single(dialogs.Opened));
            Assert.Equal(EditPartChoiceListDialogViewModel.Mode.ManufacturerLinks, viewModel.EditMode);
            Assert.Equal(new[] { "Digi-Key", "Mouser" }, viewModel.Items.Select(i => i.ManufacturerName));
            Assert.Equal(new[] { "311-10KGRCT", "603-RC0603" }, viewModel.Items.Select(i => i.MPN));
            Assert.Equal("DialogResult=True|Supplier 1=Digi-Key|Supplier Part Number 1=311-10KGRCT|Supplier 2=Mouser|Supplier Part Number 2=603-RC0603", answer);

            dialogs.Answer = false;
            Assert.Equal("DialogResult=False", Run(module, "Supplier 1=Digi-Key|Supplier Part Number 1=311-10KGRCT"));
        }
    }
}
