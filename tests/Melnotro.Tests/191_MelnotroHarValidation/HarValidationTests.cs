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
        static HarValidationTests()
        {
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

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
            var diagramData = (ISchDataHarnessWiringDiagram)Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, TObjectId.eHarnessWiringDiagram);
            diagramData.SetDisplayUnit(TUnit.eMetric);
            var diagram = new HarnessWiringDiagram(Layer2Id.Create(), diagramData, new IdGenerator(), @"C:\harness\Main.WirDoc");
            diagram.AddObject(Wire("W1", "W1", "P1", "P2"));
            diagram.AddObject(Wire("W2", "W2", "P1", ""));
            var project = new HarnessProject(@"C:\harness\Main.HarPrj");
            project.AddDocumentIfNotExists(diagram);
            ProjectAdapter projectAdapter = null;
            var documents = new Dictionary<string, Lazy<DocumentAdapter>>
            {
                [diagram.FilePath] = new Lazy<DocumentAdapter>(() => new WiringDiagramAdapter(Guid.NewGuid(), diagram, projectAdapter)),
            };
            projectAdapter = new ProjectAdapter(project, new HarnessProjectOptions(), null, documents,
                new Dictionary<string, Lazy<DocumentAdapter>>(), new Dictionary<string, Lazy<DocumentAdapter>>(), null, diagram.FilePath);
            var options = HostObject.Of<IErrorReportingOptions>(new Dictionary<string, Func<object[], object>>
            {
                ["GetErrorLevelByErrorKind"] = _ => RT_ClientServerInterface.TErrorLevel.eErrorLevelError,
            });

            var violations = new HarnessViolationsCheckerProvider().GetViolationsChecker()
                .Run(projectAdapter, HarnessViolationsUtils.DefaultChecksTypes, options, null).ToList();

            var unterminated = Assert.Single(violations, v => v.ErrorKind == TErrorKind.WdiBranchNoEndJunction);
            Assert.Equal("Wire W2 is not terminated", unterminated.Description());
        }
    }
}
