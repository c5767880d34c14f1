/*
 * Runs the file version report through the whole project path. A sheet is saved as JSON, and its
 * header is edited into a newer format carrying one note. The sheet is loaded back, compiled into
 * its project by the dynamic compiler, and then opened, which must write the project's HTML report
 * and post one request to open it. The test swaps the global client and the registered settings
 * provider, and Dispose puts both back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autofac;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.HTMLReports.FileVersionInfo;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.SchCompilation;
using RT_ClientServerInterface;
using RT_SchDataModel;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SchHTMLReports
{
    /// <summary>
    /// The file version report as the compiled project writes it: a sheet of a newer version, compiled
    /// into its project by 138, is opened in the editor, and the project's report lists its notes.
    /// </summary>
    public class ProjectReportJobTests : IDisposable
    {
        // The data model and compiler set up as the compile job tests have them.
        static ProjectReportJobTests()
        {
            // Running CompileJobTests' static constructor sets up the data model and compiler as
            // those tests have them. This happens before any instance field here resolves from the
            // container.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompileJobTests).TypeHandle);
        }

        /// <summary>
        /// The settings provider registered before this test is kept so that Dispose can register
        /// it again after the test replaces it.
        /// </summary>
        private readonly IGlobalSettingsProvider settings = IoCProvider.Resolve<IGlobalSettingsProvider>();

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            var builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(settings).As<IGlobalSettingsProvider>();
            // Re-registering the saved provider undoes the GlobalSettingsProvider(false)
            // registered during the test.
            IoCProvider.SetOrUpdateContainer(builder);
        }

        [Fact]
        public void A_newer_sheet_opened_in_a_compiled_project_gets_its_notes_in_the_project_s_report()
        {
            var folder = Path.Combine(Path.GetTempPath(), "sch144-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var projectPath = Path.Combine(folder, "Board.PrjPcb");
            var sheetPath = Path.Combine(folder, "Sheet1.SchDoc");
            // A minimal project file whose single document entry is the sheet, given by a path
            // relative to the project folder.
            File.WriteAllLines(projectPath, new[] { "[Design]", "[Document1]", "DocumentPath=Sheet1.SchDoc" });
            // The sheet file a newer version saved: its format one past this version's, a note of what this one loses.
            var model = Melnotro.Sch.DataModel.SchDataModel.Instance;
            var saved = (ISchDataSheet)model.CreateDataModelObject(null, TObjectId.eSheet);
            saved.SetDefault(TUnitSystem.eImperial);
            var wire = (ISchDataWire)model.CreateDataModelObject(null, TObjectId.eWire);
            wire.GetVertices().Add(new rt_basic.TLocation { X = 0, Y = 0 });
            wire.GetVertices().Add(new rt_basic.TLocation { X = 1000000, Y = 0 });
            saved.AddEx(wire);
            // The sheet is first saved normally, so the file has this build's own JSON layout to
            // edit.
            Assert.True(model.ExportObject(saved, sheetPath, TSerializerType.eSerializeParamJSON, TFileFormatVersion.FFV_V5, new SchSheetV5SaveEventHandler(false), out var error), error);
            var note = FileVersionInfoUtils.Pack(new CompatibilityData(Guid.Parse("{0F9C1C3A-4A4B-4C51-9C8E-2B1B1A7E0003}"),
                FileVersionDocumentType.SchDoc, 14, "30.1.0", CompatibilityType.BackwardCompatibility, "Widgets are lost.").ToString());
            // Both Replace calls must match the serializer's exact text, spacing included; if a
            // text is not found, Replace changes nothing. The first call raises the format from 13
            // to 14. The second inserts the packed note as a FileVersionInfo field after each
            // occurrence of that record field.
            File.WriteAllText(sheetPath, File.ReadAllText(sheetPath).Replace("\"MinorVersion\": \"13\"", "\"MinorVersion\": \"14\"")
                .Replace("\"RECORD\": \"31\",", "\"RECORD\": \"31\",\n    \"FileVersionInfo\": \"" + note + "\","));
            var sheet = (ISchDataSheet)model.CreateDataModelObject(null, TObjectId.eSheet);
            // Loading the edited file into a fresh sheet is what reads the note from its header.
            Assert.True(model.ImportObject(sheet, sheetPath, TSerializerType.eSerializeParamJSON, TFileFormatVersion.FFV_V5, new SchSheetV5LoadEventHandler(false), out error), error);
            var posted = new List<string>();
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["PostMessage"] = a => { posted.Add(a[0] + " " + a[1]); return null; },
            }, typeof(IProcessLauncher));

            // The watcher is registered as ISchDynamicCompilatorExt, so code that resolves the
            // compiler from the container finds this instance.
            var compilator = new DynamicCompilerChangesWatcher();
            var builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(compilator).As<Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>();
            IoCProvider.SetOrUpdateContainer(builder);
            // Creates or fetches the container for the project path; the cast exposes its
            // Compiler.
            var container = (ProjectContainer)compilator.GetOrAddProjectContainer(projectPath);
            // Reports the already loaded sheet as a document of the project, so the compile that
            // follows includes it.
            compilator.DocumentLoading(sheet, projectPath, sheetPath, false, SchematicDataState.eLoaded);
            ((BackgroundCompiler)container.Compiler).CompileIfNeeded(false, true);
            // Opened in the editor, whose settings show the reports (the process without a user interface shows none).
            builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(new GlobalSettingsProvider(false)).As<IGlobalSettingsProvider>();
            IoCProvider.SetOrUpdateContainer(builder);
            // Opening the sheet in its project is the step that writes the report and posts the
            // open request.
            compilator.DocumentOpening(projectPath, sheetPath);

            var report = Path.Combine(folder, "Board.html");
            // Exactly one message must be posted, and it names the report beside the project.
            Assert.Equal(new[] { "WorkspaceManager:OpenObject Filename=" + report }, posted);
            var html = File.ReadAllText(report);
            Assert.Contains("Widgets are lost.", html);
            Assert.Contains("<acronym title=\"Sheet1.SchDoc\">Sheet1.SchDoc</acronym>", html);
        }
    }
}
