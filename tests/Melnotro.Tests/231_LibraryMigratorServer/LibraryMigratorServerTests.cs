using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;
using LibraryMigrator.Engine.ModelManager.Types;
using LibraryMigrator.Engine.Report;
using LibraryMigrator.Infrastructure.InversionOfControl;
using Bootstrapper = LibraryMigrator.Server.Bootstrapper;
using LibraryMigrator.Server;
using LibraryMigrator.Server.Services.Interfaces;
using LibraryMigrator.Server.Utils;
using LibraryMigrator.Server.ViewModels;
using LibraryMigrator.Server.ViewModels.AdvancedMigration;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;
using LibraryMigrator.Server.ViewModels.SimpleMigration;
using Melnotro.Tests.HostTests;
using Melnotro.Tests.LibraryMigratorEngine;
using Xunit;

namespace Melnotro.Tests.LibraryMigratorServer
{
    /// <summary>
    /// The library migrator plug-in: its start under the host stand-in, each command's objects, a
    /// migration to its report and log, the preview's entities, and how the violations that stop a
    /// migration are summed up and shown.
    /// </summary>
    public class LibraryMigratorServerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lm231-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The host stand-in starts the plug-in through its factory: the plug-in's container registers
        // the engine, whose parameter value convertor the host's native vault library makes, which
        // Mono on Linux cannot load.
        [Fact]
        public void Plugin_builds_its_container_up_to_the_hosts_native_vault_library()
        {
            string plugin = HostRun.CopyPlugin("LibraryMigrator.Server.dll", dir);

            var (code, output) = HostRun.Run(plugin, "LibraryMigrator:MigrateCurrentLibrary=LibraryPath=" + Path.Combine(dir, "Resistors.IntLib"));

            Assert.True(code == 1, output);
            Assert.Contains("LibraryMigrator.Server.dll could not be loaded", output);
            Assert.Contains("LoadLibrary", output);
        }

        /// <summary>
        /// The plug-in's container as its factory builds it, up to the host's native vault library
        /// (Mono cannot load it): there the engine's parameter value convertor is the managed one
        /// (part 184) and the engine's last registrations are made after it. The views, WPF's, are
        /// plain ones.
        /// </summary>
        private static DependencyContainer Container()
        {
            var container = new DependencyContainer();
            var stop = Assert.ThrowsAny<Exception>(() => Bootstrapper.Initialize(container));
            Assert.Contains("LoadLibrary", stop.ToString());
            return container
                .RegisterInstanceFactoryMethodFor<Rt_EDMS.IParameterValueConvertorFactory>(new Melnotro.Data.Dimensional.Edms.ParameterValueConverter(), Lifetime.Singleton)
                .Register<ParameterValueConvertor>()
                .Register<ServerParameterFactory>()
                .Register<ISimpleMigrationView, DialogView>()
                .Register<ILibrarySplittingDialogView, DialogView>();
        }

        private sealed class DialogView : ISimpleMigrationView, ILibrarySplittingDialogView
        {
            public object DataContext { get; set; }
            public bool? DialogResult { get; set; }
            public bool? ShowDialog() => DialogResult;
            public void Close() { }
            public event EventHandler<EventArgs> ViewLoaded { add { } remove { } }
        }

        // Each command's objects come from the plug-in's container (a dialog's and a document's
        // container are made by the same registrations): the simple migration dialog
        // (MigrateCurrentLibrary, MigrateLibraryList of one library) over its view model, which starts
        // at the analysis; the migrator document's view model (ShowAdvancedMigrator,
        // MigrateLibraryList, the configuration's export and import), made up to its source libraries'
        // commands, which take WPF's drag arguments, and its preview of component types, folders and
        // entities.
        [Fact]
        public void Each_commands_objects_resolve_from_the_plugins_container()
        {
            var container = Container();

            var view = new DialogView();
            container.RegisterInstanceFactoryMethodFor<ISimpleMigrationView>(view);
            Assert.Equal(CloseReason.Cancel, container.Resolve<ISimpleMigrationDialog>().CloseReason);
            var simple = Assert.IsType<SimpleMigrationViewModel>(view.DataContext);
            Assert.IsType<SimpleMigrationAnalyzeViewModel>(simple.CurrentStageViewModel);

            var stop = Record.Exception(() => container.Resolve<AdvancedMigrationViewModel>()).GetBaseException();
            Assert.Contains("PresentationCore", Assert.IsType<FileNotFoundException>(stop).Message);
            Assert.IsType<MigrationPreviewViewModel>(container.Resolve<IMigrationPreviewViewModel>());
        }

        // A migration runs through the engine with its progress dialog and ends in a result for the
        // report, whose log the host opens. Here the engine, logged in to a vault that serves nothing,
        // has no library to import (libraries are read by the host's native library reader).
        [Fact]
        public void A_migration_runs_through_the_engine_to_its_report_whose_log_the_host_opens()
        {
            string opened = null;
            var container = Container()
                .RegisterInstanceFactoryMethodFor(HostObject<IServerDataProvider>.Of(new Dictionary<string, Func<object[], object>> { ["CheckLoginToServer"] = a => true }), Lifetime.Singleton)
                .RegisterInstanceFactoryMethodFor(HostObject<IInteractionService>.Of(new Dictionary<string, Func<object[], object>> { ["OpenAndShowDocument"] = a => { opened = (string)a[0]; return null; } }), Lifetime.Singleton);

            var result = container.Resolve<IMigrationProgressDialogRunner>().RunAsync(container.Resolve<ILibraryMigratorService>()).Result;
            var report = container.Resolve<MigrationReportViewModel>();
            report.LoadFromResult(result);
            Assert.Equal(("Import Failed", "No libraries to import."), (report.StatusMessage, report.Details));

            container.Resolve<IMigrationLogReporter>().Show(new List<ReportData>
            {
                new ReportData { Id = 1, Time = "10:00:00", Event = "Import Resistors library", Details = "Success" },
                new ReportData { Id = 2, Time = "10:00:01", Event = "Create component type", SourceEntity = @"Passive\Resistor", Details = "Error: <no rights>" },
            });
            var log = File.ReadAllText(opened);
            File.Delete(opened);
            Assert.EndsWith(".html", opened);
            Assert.Equal(2, log.Split(new[] { "<tr><td>" }, StringSplitOptions.None).Length - 1);
            Assert.Contains(@"<td>Passive\Resistor</td><td></td><td>Error: &lt;no rights&gt;</td></tr>", log);
        }

        // The preview lists the entities of the component types selected (a type with those below it;
        // the root, an empty path, all) or of the folders selected (each folder itself); its bulk
        // changes act on the listed components and have the engine work out the models again.
        [Fact]
        public void The_preview_lists_the_entities_of_the_selected_types_or_folders_and_changes_them_in_bulk()
        {
            ServerComponent Component(string name, string type, string folder) =>
                new ServerComponent(null, new ComponentData(HostObject<RT_IntegratedLibrary.ILibraryComponentData>.Of(new Dictionary<string, Func<object[], object>> { ["Name"] = a => name }),
                    LibraryMigrator.Contracts.TLibraryKind.IntegratedLibrary, null, null)) { ComponentTypeName = type, FolderPath = folder };
            var components = new List<ServerComponent>
            {
                Component("RES-10K", @"Passive\Resistor", "Resistors"), Component("CAP-1U", @"Passive\Capacitor", "Capacitors"),
                Component("LM358", "Active", "Resistors"), Component("X1", "", "Other"),
            };
            var library = HostObject<ILibrary>.Of(new Dictionary<string, Func<object[], object>> { ["get_Kind"] = a => LibraryMigrator.Contracts.TLibraryKind.eComponent, ["get_ComponentList"] = a => components });
            var modelUpdates = 0;
            var engine = HostObject<ILibraryMigratorService>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetLibraryListToProcess"] = a => new List<ILibrary> { library },
                ["get_ComponentTemplateManager"] = a => HostObject<ILibraryComponentTemplateManager>.Of(new Dictionary<string, Func<object[], object>> { ["get_TemplateList"] = b => new List<ComponentTemplate>() }),
                ["get_ModelManager"] = a => HostObject<ILibraryModelManager>.Of(new Dictionary<string, Func<object[], object>> { ["GetModelList"] = b => new List<LibraryModel>() }),
                ["UpdateModelsAttributes"] = a => { modelUpdates++; return null; },
            });
            var browser = new EntityBrowserViewModel(engine);
            var bulkChanges = 0;
            browser.EntityBulkChanged += (s, e) => bulkChanges++;
            string[] Listed() => browser.Entities.Select(entity => entity.Name).ToArray();

            browser.Reload(new List<string> { "Passive" });
            Assert.Equal(new[] { "RES-10K", "CAP-1U" }, Listed());
            browser.Reload(new List<string> { "" });
            Assert.Equal(4, Listed().Length);
            browser.ReloadFromFolder(new List<string> { "resistors" });
            Assert.Equal(new[] { "RES-10K", "LM358" }, Listed());

            browser.ExcludeComponentsFromMigration(onlySelected: false);
            browser.ChangeTypeForAllComponents(@"Passive\Resistor");
            Assert.Equal(new[] { true, false, true, false }, components.Select(c => c.IsSkipped));
            Assert.Equal(@"Passive\Resistor", components[2].ComponentTypeName);
            Assert.Equal((1, 2), (modelUpdates, bulkChanges));
        }

        [Fact]
        public void Violations_that_stop_a_migration_are_counted_by_level_and_a_status_shows_the_worst()
        {
            var violations = new List<ViolationMessageDto>
            {
                new ViolationMessageDto { Level = ViolationLevel.Error, Text = "HRID empty", EntityName = "R1" },
                new ViolationMessageDto { Level = ViolationLevel.Warning, Text = "No datasheet", EntityName = "R2" },
                new ViolationMessageDto { Level = ViolationLevel.Error, Text = "HRID duplicated", EntityName = "R3" },
                new ViolationMessageDto { Level = ViolationLevel.NoReport, Text = "Hidden", EntityName = "R4" },
            };

            var text = MigratorUtils.BuildValidationSummaryText(violations);
            Assert.Contains(" - Errors: 2", text);
            Assert.Contains(" - Warnings: 1", text);
            Assert.DoesNotContain("Fatal", text);

            var status = new ViolationSummaryViewModel(new[]
            {
                new ViolationPair { Level = ViolationLevel.Warning, Description = "No datasheet" },
                new ViolationPair { Level = ViolationLevel.FatalError, Description = "Footprint not found" },
            });
            Assert.Equal(ViolationLevel.FatalError, status.WorstLevel);
            Assert.Equal("Footprint not found", status.Lines[0].Description);
            Assert.True(status.IsViolation);
            Assert.Equal("Fatal Error", status.ToString());
            Assert.False(new ViolationSummaryViewModel(new ViolationPair[0]).IsViolation);
        }
    }
}
