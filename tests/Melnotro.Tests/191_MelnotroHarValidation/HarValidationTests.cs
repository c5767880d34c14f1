/*
 * Builds small harness wiring diagrams from data-model objects, wraps them in project and document
 * adapters, and runs the checker that HarnessViolationsCheckerProvider makes. Validate does this
 * wiring for every test. It filters the reported kinds through a stubbed error-reporting options
 * object, so a test can switch on a single check and assert on its violations alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Core;
using Melnotro.Har.Core.Design;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.Core.Validation;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Model.ConsistencyStrategy;
using Melnotro.Tests.GalroZo;
using Rt_Schematic;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.HarValidation
{
    /// <summary>
    /// A harness design validated as the core runs its checks: the checker the core's provider makes.
    /// </summary>
    public class HarValidationTests
    {
        /// <summary>
        /// Runs once, before the first test in the class, so the process context is set and the
        /// model initialized before any data-model object is created.
        /// </summary>
        static HarValidationTests()
        {
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        /// <summary>
        /// An empty end id leaves that end unconnected. The name becomes the designator text that
        /// violation descriptions quote, and the geometry is a straight run from (0,0) to (1000,0).
        /// </summary>
        private static HarnessWire Wire(string id, string name, string end1, string end2)
        {
            var data = (ISchDataHarnessWire)Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, TObjectId.eHarnessWire);
            data.EndVertex1ConnectedObjectUniqueId = end1;
            data.EndVertex2ConnectedObjectUniqueId = end2;
            data.GetDesignator().SetText(name);
            return new HarnessWire(new Layer2Id(id), data, new[] { new Point(0, 0), new Point(1000, 0) });
        }

        [Fact]
        public void A_wire_with_an_open_end_is_reported_unterminated()
        {
            // With no kind given every check runs, so other violations may appear; only the single
            // violation of the unterminated kind is asserted, for W2, whose second end is empty.
            var violations = Validate(null, Wire("W1", "W1", "P1", "P2"), Wire("W2", "W2", "P1", ""));

            var unterminated = Assert.Single(violations, v => v.ErrorKind == TErrorKind.WdiBranchNoEndJunction);
            Assert.Equal("Wire W2 is not terminated", unterminated.Description());
        }

        /// <summary>
        /// A wiring diagram holding the objects given, validated with only the check of the kind given
        /// switched on (with none given, every check).
        /// </summary>
        private static List<IViolationBase> Validate(TErrorKind? kind, params Melnotro.Har.Base.Design.PlaceableObject[] objects)
        {
            var diagramData = (ISchDataHarnessWiringDiagram)Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, TObjectId.eHarnessWiringDiagram);
            diagramData.SetDisplayUnit(TUnit.eMetric);
            var diagram = new HarnessWiringDiagram(Layer2Id.Create(), diagramData, new IdGenerator(), @"C:\harness\Main.WirDoc");
            objects.ToList().ForEach(diagram.AddObject);
            var project = new HarnessProject(@"C:\harness\Main.HarPrj");
            project.AddDocumentIfNotExists(diagram);
            // Declared before the lambda that captures it, so the lazily built
            // WiringDiagramAdapter receives the project adapter assigned two statements later, as
            // long as the lazy value is first read after that assignment.
            ProjectAdapter projectAdapter = null;
            var documents = new Dictionary<string, Lazy<DocumentAdapter>>
            {
                [diagram.FilePath] = new Lazy<DocumentAdapter>(() => new WiringDiagramAdapter(Guid.NewGuid(), diagram, projectAdapter)),
            };
            projectAdapter = new ProjectAdapter(project, new HarnessProjectOptions(), null, documents,
                new Dictionary<string, Lazy<DocumentAdapter>>(), new Dictionary<string, Lazy<DocumentAdapter>>(), null, diagram.FilePath);
            // Every kind except the chosen one maps to no-report, so Run yields only that kind;
            // with kind null, every kind is reported as an error.
            var options = HostObject.Of<IErrorReportingOptions>(new Dictionary<string, Func<object[], object>>
            {
                ["GetErrorLevelByErrorKind"] = a => kind == null || (TErrorKind)a[0] == kind ? RT_ClientServerInterface.TErrorLevel.eErrorLevelError : RT_ClientServerInterface.TErrorLevel.eErrorLevelNoReport,
            });
            return new HarnessViolationsCheckerProvider().GetViolationsChecker()
                .Run(projectAdapter, HarnessViolationsUtils.DefaultChecksTypes, options, null).ToList();
        }

        private static T Data<T>(TObjectId kind) => (T)Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, kind);

        [Fact]
        public void A_splice_joining_a_wire_and_an_id_that_is_no_wire_is_checked_without_aborting_the_run()
        {
            var splice = new HarnessSplice(new Layer2Id("S1"), Data<ISchDataHarnessSplice>(TObjectId.eHarnessSplice), THarnessSpliceStyle.eCircle);
            foreach (var id in new[] { "W1", "X1" })
            {
                // Each id is connected once with each flag value, so the splice holds W1, which is
                // in the diagram, and X1, which matches no wire.
                splice.ConnectWire(new Layer2Id(id), false);
                splice.ConnectWire(new Layer2Id(id), true);
            }

            // An empty result, rather than an exception out of Run, shows that the non-wire id was
            // handled.
            Assert.Empty(Validate(TErrorKind.WdiSpliceWithTwoBundles, Wire("W1", "W1", "P1", "S1"), splice));
        }

        /// <summary>
        /// Signal SJ1 leaves pin PJ1 and SJ2 leaves connector J2's pin PJ2, each open at its other
        /// end; wire W1 joins PJ1 to PJ2, which SJ1 does not lead to.
        /// </summary>
        [Fact]
        public void A_wire_from_a_signal_open_at_one_end_to_another_such_signals_connector_pin_is_reported_terminated_at_a_wrong_pin()
        {
            var pin = Data<ISchDataHarnessPin>(TObjectId.eHarnessPin);
            pin.SetUniqueId("PJ2");
            var objects = new List<Melnotro.Har.Base.Design.PlaceableObject>
            {
                Wire("W1", "W1", "PJ1", "PJ2"),
                new HarnessComponent(new Layer2Id("J2"), Data<ISchDataHarnessComponent>(TObjectId.eHarnessComponent), new[] { pin }, "J2"),
            };
            // The names build the ids: J1 gives signal SJ1 from pin PJ1, and J2 gives SJ2 from
            // PJ2.
            foreach (var name in new[] { "J1", "J2" })
            {
                var signal = Data<Melnotro.Sch.DataModel.Objects.Harness.SchDataHarnessLogicalSignal>(TObjectId.eHarnessLogicalSignal);
                signal.SetConnection1(name, "P" + name);
                signal.SetConnection2("", "");
                objects.Add(new HarnessLogicalSignal(new Layer2Id("S" + name), signal));
            }

            Assert.Single(Validate(TErrorKind.WireTerminatedAtWrongPin, objects.ToArray()));
        }
    }
}
