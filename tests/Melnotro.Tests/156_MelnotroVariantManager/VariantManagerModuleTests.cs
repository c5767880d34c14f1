using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Reflection;
using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Tests.HostTests;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.UI.Messages;
using Melnotro.VariantManager.UI.Models.Enums;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.ViewModels;
using Melnotro.VariantManager.UI.ViewModels.Groups;
using Melnotro.VariantManager.UI.ViewModels.Variants;
using RT_ClientServerInterface;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.VariantManager
{
    /// <summary>
    /// Part 156, the variant manager (module VariantManager), with its view models (157): opening the
    /// manager on the project in focus starts the project's variant document on the host stand-in up
    /// to its container (its UI service's dialogs are WPF windows, which Mono lacks), so the
    /// document's objects are joined here as its container joins them: its main view model loads the
    /// project, its variants view adds a variant, and SaveVariantsToProject (the command the
    /// document's save reaches through the command proxy) saves it into the project's variant manager
    /// (163's), from which a new document reads it back; SaveVariantsToFile (the document's save of
    /// another kind) writes the variants to the file it names.
    /// </summary>
    public class VariantManagerModuleTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "vm-" + Guid.NewGuid().ToString("N"));

        public VariantManagerModuleTests()
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Board.PrjPcb"), "R1\tAAA\nR2\tBBB\n");
        }

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            Directory.Delete(dir, true);
        }

        private string Project => Path.Combine(dir, "Board.PrjPcb");

        [Fact]
        public void Opening_the_manager_on_the_project_starts_its_variant_document_up_to_its_UI_service()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.VariantManager.dll", dir);

            var (code, output) = HostRun.Run("--project", Project, plugin, "VariantManager:OpenVariantManagerDocument=Project=" + Project);

            Assert.Contains("as module VariantManager", output);
            Assert.True(code == 3, output);
            Assert.Contains("Could not load signature of Melnotro.VariantManager.Services.UIService:ShowDialog", output);
            Assert.Contains("VariantManager:OpenVariantManagerDocument: failed: TypeLoadException: Could not resolve the signature of a virtual method", output);
        }

        [Fact]
        public void A_variant_added_in_the_variants_view_is_saved_to_the_project_and_read_back()
        {
            IProject project = StartHost();

            var (main, variants) = Open(project);
            var v1 = variants.AddVariant("V1");
            var r1 = variants.Items.OfType<VariantComponentViewModel>().Single(row => row.Designator == "R1");
            var cell = r1.GetValue(r1, v1);
            r1.SetValue(cell, r1.GetAvailableValues(cell).Cast<VariantValueViewModel>().Single(part => part.VariationKind == VariationKind.NotFitted));
            main.CommandProxy.ExecuteCommand(MainViewModel.SaveVariantsToProjectCommand, null);

            Assert.Equal(1, project.DM_ProjectVariantCount());
            var saved = project.DM_ProjectVariants(0);
            Assert.Equal("V1", saved.DM_Description());
            Assert.Equal(TVariationKind.eVariation_NotFitted, saved.DM_FindComponentVariationByUniqueId("AAA").DM_VariationKind());
            Assert.Null(saved.DM_FindComponentVariationByUniqueId("BBB"));

            var (_, reread) = Open(project);
            var column = Assert.Single(reread.Variants);
            Assert.Equal("V1", column.Name);
            var rows = reread.Items.OfType<VariantComponentViewModel>().ToDictionary(row => row.Designator);
            Assert.Equal("Not fitted", rows["R1"].GetDisplayValue(rows["R1"].GetValue(rows["R1"], column)));
            Assert.Equal("Fitted", rows["R2"].GetDisplayValue(rows["R2"].GetValue(rows["R2"], column)));
        }

        [Fact]
        public void A_variant_deleted_in_the_variants_view_leaves_the_project_on_save()
        {
            IProject project = StartHost();
            var (main, variants) = Open(project);
            variants.AddVariant("V1");
            variants.AddVariant("V2");
            main.CommandProxy.ExecuteCommand(MainViewModel.SaveVariantsToProjectCommand, null);

            (main, variants) = Open(project);
            variants.DeleteVariant(variants.Variants.Single(column => column.Name == "V1"));
            main.CommandProxy.ExecuteCommand(MainViewModel.SaveVariantsToProjectCommand, null);

            Assert.Equal(1, project.DM_ProjectVariantCount());
            Assert.Equal("V2", project.DM_ProjectVariants(0).DM_Description());
        }

        [Fact]
        public void A_saved_variant_renamed_and_then_deleted_leaves_the_project_on_save()
        {
            IProject project = StartHost();
            var (main, variants) = Open(project);
            variants.AddVariant("V1");
            variants.AddVariant("V2");
            main.CommandProxy.ExecuteCommand(MainViewModel.SaveVariantsToProjectCommand, null);

            (main, variants) = Open(project);
            var v1 = variants.Variants.Single(column => column.Name == "V1");
            Field<IVariantManagerRepository>(variants, "repository").RenameVariant(v1.DataModel, "V1 renamed");
            variants.DeleteVariant(v1);
            main.CommandProxy.ExecuteCommand(MainViewModel.SaveVariantsToProjectCommand, null);

            Assert.Equal(1, project.DM_ProjectVariantCount());
            Assert.Equal("V2", project.DM_ProjectVariants(0).DM_Description());
        }

        [Fact]
        public void A_variant_parameter_renamed_to_a_name_in_use_keeps_its_name_and_is_the_one_deleted()
        {
            var (_, variants) = Open(StartHost());
            var variant = variants.AddVariant("V1").DataModel;
            var repository = Field<IVariantManagerRepository>(variants, "repository");
            var document = Field<IVariantManagerDocument>(variants, "document");
            var first = repository.AddVariantParameter(document, variant);
            var second = repository.AddVariantParameter(document, variant);
            var secondName = second.Name;

            Assert.ThrowsAny<ArgumentException>(() => repository.RenameVariantParameter(variant, second, first.Name.ToUpperInvariant()));
            repository.DeleteVariantParameters(document, variant, new[] { second });

            Assert.Equal(secondName, second.Name);
            Assert.Same(first, Assert.Single(variant.Parameters));
        }

        [Fact]
        public void Variants_saved_to_a_file_list_the_part_each_component_takes_in_each_variant()
        {
            var (main, variants) = Open(StartHost());
            var v1 = variants.AddVariant("V1");
            var r1 = variants.Items.OfType<VariantComponentViewModel>().Single(row => row.Designator == "R1");
            var cell = r1.GetValue(r1, v1);
            r1.SetValue(cell, r1.GetAvailableValues(cell).Cast<VariantValueViewModel>().Single(part => part.VariationKind == VariationKind.NotFitted));
            var file = Path.Combine(dir, "Board.vm");

            main.CommandProxy.ExecuteCommand(MainViewModel.SaveVariantsToFileCommand, file);

            Assert.Equal(new[] { "Component name\tDesignator\tV1", "", "\tR1\tNot fitted", "\tR2\tFitted" }, File.ReadAllLines(file));
        }

        /// <summary>A private field of the view model: the repository and document it was given.</summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>The host stand-in's client with the project in focus, as the plug-in finds it.</summary>
        private IProject StartHost()
        {
            var client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            client.Workspace = Host.HostWorkspace.Create(TextWriter.Null, Project, client.OpenedDocument);
            DXP.GlobalVars.Client = client;
            return ((IWorkspace)client.Workspace).DM_FocusedProject();
        }

        /// <summary>
        /// The variant document's objects joined as its container joins them (the repository, its
        /// modification decorator, the document, the command proxy, the content and main view
        /// models; the container itself cannot be built under Mono, whose WPF lacks the Window that
        /// the UI service's dialogs return), the repository on the project with a document whose
        /// modified flag follows the repository's messages, as the variant document's does; the main
        /// view model loaded.
        /// </summary>
        private static (MainViewModel Main, VariantsViewModel Variants) Open(IProject project)
        {
            var module = typeof(global::Melnotro.VariantManager.Services.ContainerBuilderService).Assembly;
            object Create(string type, params object[] arguments) =>
                Activator.CreateInstance(module.GetType("Melnotro.VariantManager." + type, true), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, arguments, null);
            var messenger = new Messenger();
            var repository = (IVariantManagerRepository)Create("Repositories.VariantManagerRepositoryModificationDecorator",
                Create("Repositories.VariantManagerRepository", Create("Services.VariantsExporter"), Create("Services.VariantsImporter"), Create("Services.AnalyticsMonitor"), messenger),
                messenger);
            var document = (IVariantManagerDocument)Create("DataModel.VariantManagerDocument");
            var modified = false;
            messenger.Register<DocumentModifiedMessage>(project, message => modified = message.Modified);
            var serverDocument = Host.HostObject.Of<IServerDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["GetModified"] = a => modified,
            });
            repository.Initialize(project, serverDocument);
            document.Initialize(project.DM_ProjectFullPath());
            var variants = new VariantsViewModel(document, repository, null, messenger);
            var main = new MainViewModel(new IContentViewModel[] { variants, new GroupsViewModel(document, repository, messenger) },
                (ICommandProxyManager)Create("Services.CommandProxyManager"), repository, document, messenger);
            main.LoadData();
            Assert.True(SpinWait.SpinUntil(() => main.IsLoaded, TimeSpan.FromSeconds(20)), "the document did not load");
            return (main, variants);
        }
    }
}
