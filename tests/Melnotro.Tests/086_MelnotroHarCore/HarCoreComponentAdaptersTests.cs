/*
 * Builds a standalone wiring diagram and feeds its multipart collector two parts of one component,
 * parts the diagram itself never holds. It then checks that the diagram still lists one component
 * when multipart components are asked for. The wiring component adapter collector, built over that
 * diagram, must give no component adapters and no part adapters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Core.Interfaces;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.Core.UDM.Adapters.Collectors;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Model.ConsistencyStrategy;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using Melnotro.Tests.GalroZo;
using RT_SchDataModel;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.HarCore
{
    /// <summary>
    /// A wiring diagram's compiled components: single components and multipart components with their parts.
    /// </summary>
    public class HarCoreComponentAdaptersTests
    {
        /// <summary>
        /// Sets the standalone process context and initialises the model once, before any test
        /// creates data-model objects.
        /// </summary>
        static HarCoreComponentAdaptersTests()
        {
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        /// <summary>
        /// Both parts built here share designator U1 and a part count of 3. They differ only in
        /// unique id and current part id, so parts 1 and 2 of three exist.
        /// </summary>
        private static HarnessComponent Part(string id, int partId)
        {
            var data = (ISchDataHarnessComponent)Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, TObjectId.eHarnessComponent);
            ((ISchDataObject)data).SetUniqueId(id);
            data.GetDesignator().SetText("U1");
            data.SetPartCount(3);
            data.SetCurrentPartID(partId);
            return new HarnessComponent(new Layer2Id(id), data, new ISchDataHarnessPin[0]);
        }

        [Fact]
        public void A_multipart_component_whose_parts_are_not_in_the_diagram_is_left_out_of_the_components()
        {
            var diagramData = (ISchDataHarnessWiringDiagram)Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, TObjectId.eHarnessWiringDiagram);
            diagramData.SetDisplayUnit(TUnit.eMetric);
            var diagram = new HarnessWiringDiagram(Layer2Id.Create(), diagramData, new IdGenerator(), @"C:\harness\Main.WirDoc");
            // The multipart collector knows parts U1:1 and U1:2, which the diagram does not hold.
            diagram.MultipartComponentCollector.CollectChanges(new[] { Part("U1A", 1), Part("U1B", 2) }
                .Select(part => new ChangeData<HarnessComponent>(null, part)));
            // The two collected parts count as one component here. The adapter collector below
            // then leaves that same component out.
            Assert.Single(diagram.GetComponents(withMultipartComponents: true));
            var adapter = new WiringDiagramAdapter(Guid.NewGuid(), diagram, HostObject.Of<IProjectAdapter>(new Dictionary<string, Func<object[], object>>()));
            // The collector works over the diagram's adapter and a fresh net index collector.
            var collector = new WiringComponentAdaptersCollector(adapter, new NetIndexCollector());

            // Neither the component adapters nor the part adapters include U1 or its parts.
            Assert.Empty(collector.GetComponentAdapters());
            Assert.Empty(collector.GetPartAdapters());
        }
    }
}
