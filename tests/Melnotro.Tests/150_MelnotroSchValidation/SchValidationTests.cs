/*
 * Runs the design checks the way the schematic core reaches them. The checks assembly is copied
 * beside the core under the name the core loads, and the core's data model factory is created by
 * name so its registrations happen. A compilation controller is then registered in the shared
 * container. One test checks no-ERC suppression on a host-object violation. The others build a
 * sheet in memory, let a fresh dynamic compiler compile a one-sheet project from a temporary
 * project file, and run the violations checker on the compiled data to find one expected
 * violation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.Core.Validation;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Tests.GalroZo;
using rt_basic;
using Rt_Schematic;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.SchValidation
{
    /// <summary>
    /// The design checks as the schematic core joins them: Melnotro.Sch.Validation.dll beside the
    /// core, its violations checker created by name, run on a project compiled by 138 from a sheet
    /// made in 141's data model.
    /// </summary>
    public class SchValidationTests
    {
        static SchValidationTests()
        {
            // Sets the private static field encodingACP through reflection to a lazily created
            // code page 1252 encoding; if the field name doesn't match, GetField returns null and
            // SetValue throws NullReferenceException.
            typeof(DXP.Utils).GetField("encodingACP", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, new System.Lazy<System.Text.Encoding>(() => System.Text.Encoding.GetEncoding(1252)));
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
            // As shipped, the checks sit beside the core, whose data model factory the schematic server
            // creates by name: its context registers the provider the validator takes its checker from.
            string checksFile = Path.Combine(Path.GetDirectoryName(typeof(ProjectValidatorProvider).Assembly.Location), "Melnotro.Sch.Validation.dll");
            // The copy is skipped when the file is present, since File.Copy throws on an existing
            // target.
            if (!File.Exists(checksFile))
                File.Copy(typeof(SchViolationsChecker).Assembly.Location, checksFile);
            // Created only for its side effects; the instance itself is dropped.
            Activator.CreateInstance(typeof(ProjectValidatorProvider).Assembly.GetType("Melnotro.Sch.Core.SchDataModelFactory"));
            var builder = IoCProvider.GetBuilder();
            // Registers a utilities host object only when none is resolvable, so a registration
            // made earlier in the same process stays in place.
            if (IoCProvider.ResolveOptional<SCHInterfaces.ISchematicUtils>() == null)
            {
                builder.RegisterInstance(HostObject.Of<SCHInterfaces.ISchematicUtils>(new Dictionary<string, Func<object[], object>>())).As<SCHInterfaces.ISchematicUtils>();
            }
            builder.RegisterInstance(new CompilationController()).As<Melnotro.Sch.Interfaces.Compilation.ICompilationController>();
            IoCProvider.SetOrUpdateContainer(builder);
        }

        /// <summary>
        /// The shared data-model singleton that every object in these tests is created from.
        /// </summary>
        private static readonly Melnotro.Sch.DataModel.SchDataModel Model = Melnotro.Sch.DataModel.SchDataModel.Instance;

        /// <summary>
        /// Makes a horizontal wire at height y from x1 to x2, with exactly two vertices.
        /// </summary>
        private static ISchDataWire Wire(int x1, int x2, int y)
        {
            var wire = (ISchDataWire)Model.CreateDataModelObject(null, TObjectId.eWire);
            wire.GetVertices().Add(new TLocation { X = x1, Y = y });
            wire.GetVertices().Add(new TLocation { X = x2, Y = y });
            return wire;
        }

        private static ISchDataNetLabel Label(string text, int x, int y)
        {
            var label = (ISchDataNetLabel)Model.CreateDataModelObject(null, TObjectId.eNetLabel);
            label.SetText(text);
            label.SetLocation(new TLocation { X = x, Y = y });
            return label;
        }

        [Fact]
        public void ANoErcPairSuppressesItsConnectionViolationInEitherOrderAlsoWhereTheOtherObjectSuppressesAll()
        {
            // The short strings for input and output are joined by an underscore, input first; the
            // violation below lists them output first, so the match must not depend on order.
            string pair = RT_Workspace.Consts.cConnectionCodeShortStrings[TConnectionCode.eCC_PinInput] + "_" + RT_Workspace.Consts.cConnectionCodeShortStrings[TConnectionCode.eCC_PinOutput];
            // A marker limited to that code pair, with an empty error kind list and its final flag
            // false; the marker below has no pair and that flag true.
            var pairMarker = NoErcsCollectiveInfo.Create(new[] { new Melnotro.Sch.Core.Design.NoErc(Melnotro.Sch.Layer2Base.Design.Layer2Id.Create(), default, new TErrorKind[0], pair, false) });
            var allMarker = NoErcsCollectiveInfo.Create(new[] { new Melnotro.Sch.Core.Design.NoErc(Melnotro.Sch.Layer2Base.Design.Layer2Id.Create(), default, new TErrorKind[0], "", true) });
            // An output pin first and an input pin second on one net.
            var violation = HostObject.Of<Melnotro.Sch.Interfaces.Validation.IViolationBase>(new Dictionary<string, Func<object[], object>>
            {
                ["get_ErrorKind"] = _ => TErrorKind.eError_DifferentConnectionCodesOnNet,
                ["get_Code1"] = _ => TConnectionCode.eCC_PinOutput,
                ["get_Code2"] = _ => TConnectionCode.eCC_PinInput,
            });

            Assert.True(pairMarker.ShouldBeSuppressed(violation));
            // And combines the two markers' infos, and the pair marker's suppression survives the
            // combination.
            Assert.True(NoErcsCollectiveInfo.And(allMarker, pairMarker).ShouldBeSuppressed(violation));
        }

        [Fact]
        public void TheCoreLoadsTheChecksByNameAndAFloatingNetLabelOfACompiledProjectIsAViolation()
        {
            // The provider hands back a checker; the type assertion requires it to be the
            // SchViolationsChecker these tests also use directly.
            var checker = new ProjectValidatorProvider().GetChecker();
            Assert.IsType<SchViolationsChecker>(checker);

            // A unique folder per run keeps the tests' project files apart.
            var folder = Path.Combine(Path.GetTempPath(), "sch150-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var projectPath = Path.Combine(folder, "Board.PrjPcb");
            var sheetPath = Path.Combine(folder, "Sheet1.SchDoc");
            // The project lists only Sheet1.SchDoc; the sheet itself is never written there and
            // reaches the compiler through DocumentLoading below.
            File.WriteAllLines(projectPath, new[] { "[Design]", "[Document1]", "DocumentPath=Sheet1.SchDoc" });
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            sheet.AddEx(Wire(0, 1000000, 0));
            // RESET sits at x 500,000, within the wire's span from 0 to 1,000,000, so it is
            // attached; LOOSE at (5,000,000, 5,000,000) touches nothing.
            sheet.AddEx(Label("RESET", 500000, 0));
            sheet.AddEx(Label("LOOSE", 5000000, 5000000));

            var compilator = new DynamicCompilerChangesWatcher();
            var builder = IoCProvider.GetBuilder();
            // Registered under the compilator interface, so a lookup of that interface in the
            // container returns this watcher.
            builder.RegisterInstance(compilator).As<Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>();
            IoCProvider.SetOrUpdateContainer(builder);
            // The result is cast to ProjectContainer to reach its compiler and its compiled data.
            var container = (ProjectContainer)compilator.GetOrAddProjectContainer(projectPath);
            compilator.DocumentLoading(sheet, projectPath, sheetPath, false, SchematicDataState.eLoaded);
            ((BackgroundCompiler)container.Compiler).CompileIfNeeded(false, true);

            var violations = ((SchViolationsChecker)checker).Run(container.ProjectAdapter.CompiledData);

            var floating = violations.Where(violation => violation.ErrorKind == TErrorKind.TE_FLOATINGNETLABEL).ToList();
            // Exactly one floating label: RESET, which lies on the wire, must not be reported.
            Assert.Single(floating);
            Assert.Contains("LOOSE", floating[0].Description());
        }
    
        [Fact]
        public void ANetReachingOnlyOnePinIsADanglingNet()
        {
            var folder = Path.Combine(Path.GetTempPath(), "sch150-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var projectPath = Path.Combine(folder, "Board.PrjPcb");
            File.WriteAllLines(projectPath, new[] { "[Design]", "[Document1]", "DocumentPath=Sheet1.SchDoc" });
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            // R1-2 and R2-1 share the net MID; R1-1's wire leads nowhere; R2-2 is not wired.
            Melnotro.Tests.SchCompilation.CompileJobTests.Resistor(sheet, "R1", 0, -1000000, 1400000);
            Melnotro.Tests.SchCompilation.CompileJobTests.Resistor(sheet, "R2", 3000000, 1400000, null);
            sheet.AddEx(Label("MID", 1400000, 0));

            var compilator = new DynamicCompilerChangesWatcher();
            var builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(compilator).As<Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>();
            IoCProvider.SetOrUpdateContainer(builder);
            var container = (ProjectContainer)compilator.GetOrAddProjectContainer(projectPath);
            compilator.DocumentLoading(sheet, projectPath, Path.Combine(folder, "Sheet1.SchDoc"), false, SchematicDataState.eLoaded);
            ((BackgroundCompiler)container.Compiler).CompileIfNeeded(false, true);

            // A new checker is created directly here rather than through the provider.
            var violations = new SchViolationsChecker().Run(container.ProjectAdapter.CompiledData);

            var dangling = violations.Where(violation => violation.ErrorKind == TErrorKind.SingleNetPin).ToList();
            Assert.Single(dangling);
            Assert.Contains("R1-1", dangling[0].Description());
            Assert.Equal(RT_ClientServerInterface.TErrorLevel.eErrorLevelWarning, dangling[0].ErrorLevel);
        }

        [Fact]
        public void TwoLabelsOfDifferentNamesOnOneWireGiveOneViolationNamingBoth()
        {
            var folder = Path.Combine(Path.GetTempPath(), "sch150-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var projectPath = Path.Combine(folder, "Board.PrjPcb");
            File.WriteAllLines(projectPath, new[] { "[Design]", "[Document1]", "DocumentPath=Sheet1.SchDoc" });
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            // The upper wire at y 0 carries two differently named labels; the lower wire at y
            // 3,000,000 carries only SCL, so it must give no violation of this kind.
            sheet.AddEx(Wire(0, 2000000, 0));
            sheet.AddEx(Label("SDA", 500000, 0));
            sheet.AddEx(Label("DATA", 1500000, 0));
            sheet.AddEx(Wire(0, 2000000, 3000000));
            sheet.AddEx(Label("SCL", 500000, 3000000));

            var compilator = new DynamicCompilerChangesWatcher();
            var builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(compilator).As<Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>();
            IoCProvider.SetOrUpdateContainer(builder);
            var container = (ProjectContainer)compilator.GetOrAddProjectContainer(projectPath);
            compilator.DocumentLoading(sheet, projectPath, Path.Combine(folder, "Sheet1.SchDoc"), false, SchematicDataState.eLoaded);
            ((BackgroundCompiler)container.Compiler).CompileIfNeeded(false, true);

            // The project's options report a net of several names (off by default), as a user sets them.
            var compiledData = container.ProjectAdapter.CompiledData;
            // Set after compiling and before Run, on the compiled data's own options, so the
            // checker sees the raised level.
            compiledData.ProjectOptions.ErrorReporting.SetErrorLevel(TErrorKind.eParamDeclBadSymbol, RT_ClientServerInterface.TErrorLevel.eErrorLevelError);
            var violations = new SchViolationsChecker().Run(compiledData);

            var multipleNames = violations.Where(violation => violation.ErrorKind == TErrorKind.eParamDeclBadSymbol).ToList();
            // One violation for the net, not one per label, and its description names both labels.
            Assert.Single(multipleNames);
            Assert.Contains("SDA", multipleNames[0].Description());
            Assert.Contains("DATA", multipleNames[0].Description());
        }
    }
}
