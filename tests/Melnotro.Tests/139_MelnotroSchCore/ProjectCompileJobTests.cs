using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.SchCompilation;
using RT_ClientServerInterface;
using RT_SchDataModel;
using Rt_Schematic;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.SchCore
{
    /// <summary>
    /// A project compiled as the host joins the schematic parts: the schematic server creates the
    /// core's data model factory by name (whose context registers the core's providers), the workspace
    /// loads the compilator by name (060 EDP.RtSchUtils.SchCompilator), tells it the project is
    /// active (the core's reader loads its saved sheets, the editor's open one is handed over) and
    /// asks the compiled project for its nets and, once validated, its violations: the checks the
    /// core's validator loads by name (Melnotro.Sch.Validation.dll beside the core). The standalone
    /// schematic process's context: the full suite's compilator loads the integrated library's native
    /// model types.
    /// </summary>
    public class ProjectCompileJobTests : IDisposable
    {
        static ProjectCompileJobTests()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompileJobTests).TypeHandle);
            // As shipped, the checks sit beside the core (the test run may shadow-copy each assembly apart).
            Beside(typeof(Melnotro.Sch.Core.Validation.ProjectValidator), typeof(Melnotro.Sch.Validation.CheckEngine.SchViolationsChecker));
        }

        private static void Beside(Type loader, Type loaded)
        {
            var file = Path.Combine(Path.GetDirectoryName(loader.Assembly.Location), Path.GetFileName(loaded.Assembly.Location));
            if (!File.Exists(file))
                File.Copy(new Uri(loaded.Assembly.CodeBase).LocalPath, file);
        }

        public void Dispose() => DXP.GlobalVars.Client = null;

        /// <summary>A project of one sheet open in the editor, activated and compiled, as the host asks for it.</summary>
        private static IDDMBoardProject CompiledProject()
        {
            var folder = Path.Combine(Path.GetTempPath(), "sch139-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var projectPath = Path.Combine(folder, "Board.PrjPcb");
            var sheetPath = Path.Combine(folder, "Sheet1.SchDoc");
            File.WriteAllLines(projectPath, new[] { "[Design]", "[Document1]", "DocumentPath=Sheet1.SchDoc", "[OutputGroup1]", "Name=Netlist Outputs" });
            // R1-2 and R2-1 on the net OUT; R1-1's wire leads nowhere, R2-2 is not wired.
            var model = Melnotro.Sch.DataModel.SchDataModel.Instance;
            var sheet = (ISchDataSheet)model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            CompileJobTests.Resistor(sheet, "R1", 0, -1000000, 1400000);
            CompileJobTests.Resistor(sheet, "R2", 3000000, 1400000, null);
            var label = (ISchDataNetLabel)model.CreateDataModelObject(null, TObjectId.eNetLabel);
            label.SetText("OUT");
            label.SetLocation(new rt_basic.TLocation { X = 1400000, Y = 0 });
            sheet.AddEx(label);
            var systemFolder = Path.GetDirectoryName(typeof(Melnotro.Sch.Compilation.SchCompilatorFactory).Assembly.Location);
            var clientApi = HostObject.Of<IClientAPI_Interface>(new Dictionary<string, Func<object[], object>>
            {
                ["SpecialFolder_MelnotroSystem"] = a => systemFolder,
            });
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientAPI"] = a => clientApi,
            });

            var factory = (ISchDataModelFactory)Activator.CreateInstance(typeof(Melnotro.Sch.Core.SchCoreUtils).Assembly.GetType("Melnotro.Sch.Core.SchDataModelFactory"));
            Assert.NotNull(factory.CreateSchematicUtils());
            Melnotro.Tests.SchDataModel.SheetFileTests.MeasureTextsEmpty();
            var compilator = EDP.RtSchUtils.SchCompilator(false);
            // The sheet is open in the editor, not yet saved: the editor hands it to the compilator.
            Melnotro.Sch.Base.Utils.IoCProvider.Resolve<Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>().DocumentLoading(sheet, projectPath, sheetPath, false, Melnotro.Sch.Interfaces.Design.SchematicDataState.eLoaded);
            var projectDocument = HostObject.Of<IServerDocument>(new Dictionary<string, Func<object[], object>> { ["GetFileName"] = a => projectPath });
            ((INotificationHandler)compilator).HandleNotification(HostObject.Of<IDocumentNotification>(new Dictionary<string, Func<object[], object>>
            {
                ["GetCode"] = a => DXP.NotificationCode.DocumentNotificationCode.ProjActive,
                ["GetServerDocument"] = a => projectDocument,
                ["GetFileName"] = a => projectPath,
            }));
            return compilator.GetDDMProject(projectPath);
        }

        private static List<IViolation> Violations(IDDMBoardProject project) =>
            Enumerable.Range(0, project.GetViolationsCount()).Select(project.GetViolation).ToList();

        [Fact]
        public void An_activated_project_is_compiled_and_checked_through_what_the_host_creates_by_name()
        {
            var project = CompiledProject();
            project.Validate();
            var violations = Violations(project);

            var flattened = project.GetDocumentFlattened();
            var nets = Enumerable.Range(0, flattened.DM_NetCount()).Select(flattened.DM_Nets)
                .ToDictionary(net => net.DM_NetName(), net => Enumerable.Range(0, net.DM_PinCount()).Select(j => net.DM_Pins(j).DM_FullPinName()).OrderBy(p => p).ToArray());
            Assert.Equal(new[] { "R1-2", "R2-1" }, nets["OUT"]);
            var dangling = Assert.Single(violations, violation => violation.DM_ErrorKind() == TErrorKind.SingleNetPin);
            Assert.Contains("R1-1", dangling.DM_DetailString());
        }

        [Fact]
        public void Violations_are_checked_on_demand_and_again_once_an_error_level_changes()
        {
            var project = CompiledProject();
            // Not yet validated: nothing is checked.
            Assert.Empty(Violations(project));
            project.Validate();
            Assert.Contains(Violations(project), violation => violation.DM_ErrorKind() == TErrorKind.SingleNetPin);

            project.SetErrorLevels(TErrorKind.SingleNetPin, TErrorLevel.eErrorLevelNoReport);

            Assert.DoesNotContain(Violations(project), violation => violation.DM_ErrorKind() == TErrorKind.SingleNetPin);
        }
    }
}
