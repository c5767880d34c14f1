using System;
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.HarnessInterfaces;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Tests.GalroZo;
using RT_SchDataModel;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.HarCore
{
    /// <summary>
    /// A harness layout's wire list (the manufacturing data the BOM export reads), compiled from its
    /// components and wires.
    /// </summary>
    public class HarCoreWireListTests
    {
        /// <summary>
        /// A static constructor runs before the class is first used, so the context is set before
        /// any data object is created.
        /// </summary>
        static HarCoreWireListTests()
        {
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        private static T Create<T>(TObjectId kind, string uniqueId)
        {
            // The object is created for the given kind with a null first argument, then given the
            // unique id that wires and adapters refer to.
            var data = Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, kind);
            data.SetUniqueId(uniqueId);
            return (T)data;
        }

        /// <summary>
        /// The bridge's id is the data object's unique id, and "Harness.LayDoc" is the name that
        /// appears as the row's Layout_Document.
        /// </summary>
        private static FlattenedComponentAdapter Adapter(ISchDataObject data) =>
            new FlattenedComponentAdapter(Guid.NewGuid(), HostObject.Of<IHarnessComponentBridge>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Id"] = _ => new Layer2Id(data.GetUniqueId()),
                ["get_DataObject"] = _ => data,
                ["GetDocumentName"] = _ => "Harness.LayDoc",
                ["CollectParameterAdapters"] = _ => new List<ParameterAdapterBase>(),
            }), new List<PinAdapter>(), null);

        private static (ISchDataHarnessComponent Component, ISchDataHarnessPin Pin) Connector(string designator, string pinName)
        {
            var component = Create<ISchDataHarnessComponent>(TObjectId.eHarnessComponent, designator);
            component.GetDesignator().SetText(designator);
            // The pin's unique id joins the two names, so J1's pin 3 becomes "J13". Its designator
            // is the bare pin name, which is listed as the cavity.
            var pin = Create<ISchDataHarnessPin>(TObjectId.eHarnessPin, designator + pinName);
            pin.SetDesignator(pinName);
            component.Add(pin);
            return (component, pin);
        }

        [Fact]
        public void A_wire_is_listed_from_its_first_end_to_its_second()
        {
            var j1 = Connector("J1", "3");
            var j2 = Connector("J2", "7");
            var wire = Create<ISchDataHarnessWireData>(TObjectId.eHarnessWireData, "W");
            wire.Name = "W1";
            // Each end of the wire refers to a pin by its unique id, not by an object reference.
            wire.EndVertex1ConnectedObjectUniqueId = j1.Pin.GetUniqueId();
            wire.EndVertex2ConnectedObjectUniqueId = j2.Pin.GetUniqueId();
            var layout = new FlattenedDocumentAdapter(Guid.NewGuid(), new List<Melnotro.Har.Base.Design.HarnessDocument>(), null)
            {
                ComponentAdapters = new[] { Adapter(wire), Adapter(j2.Component), Adapter(j1.Component) },
            };

            // Exactly one wire gives one row, and a single layout leaves multipleLayouts false.
            var row = Assert.Single(((IHarnessManufacturingDataSource)layout).GetWiresList(out var multipleLayouts));

            Assert.False(multipleLayouts);
            Assert.Equal("W1", row[HarnessManufacturingDataWireParameters.Designator]);
            // From follows the wire's first end (J1, cavity 3), and To follows its second end (J2,
            // cavity 7).
            Assert.Equal(new[] { "J1", "3", "J2", "7", "Harness.LayDoc" }, new[]
            {
                row[HarnessManufacturingDataWireParameters.From_Component], row[HarnessManufacturingDataWireParameters.From_Cavity],
                row[HarnessManufacturingDataWireParameters.To_Component], row[HarnessManufacturingDataWireParameters.To_Cavity],
                row[HarnessManufacturingDataWireParameters.Layout_Document],
            });
        }
    }
}
