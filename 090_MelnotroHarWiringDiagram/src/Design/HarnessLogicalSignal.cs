/*
 * Holds a harness logical signal read from a data object: its name, a system design origin id, a
 * fully connected flag, and the pin and component at each of its two ends. The constructor
 * resolves each end once to one of three states: pin plus component, component only, or neither.
 * Layer2Id.Empty marks the missing part in each case. The copy constructor duplicates these
 * values, and the signal takes no location from its data object.
 */
using System.Diagnostics;
using Melnotro.Har.Base.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.WiringDiagram.Design
{
    public class HarnessLogicalSignal : PlaceableObject
    {
        public string SystemDesignOriginUniqueId { get; }

        public Layer2Id EndJunction1ConnectedPinId { get; }

        public Layer2Id EndJunction1ConnectedComponentId { get; }

        public Layer2Id EndJunction2ConnectedPinId { get; }

        public Layer2Id EndJunction2ConnectedComponentId { get; }

        public string Name { get; }

        public bool IsFullyConnected { get; }

        protected override string DebuggerDisplay => $"HarnessLogicalSignal ({Id})";
        
        public HarnessLogicalSignal(Layer2Id id, ISchDataHarnessLogicalSignal dataObject) : base(id, dataObject)
        {
            // A missing system design id becomes an empty string, so this property is never null.
            SystemDesignOriginUniqueId = dataObject.SystemDesignUniqueId ?? string.Empty;
            // A pin connection is checked first and fills both ids, a component-only connection
            // leaves the pin id empty, and an unconnected end leaves both empty; end 2 below
            // follows the same order.
            if (dataObject.IsEndVertex1ConnectedToAnyPin())
            {
                EndJunction1ConnectedPinId = new Layer2Id(dataObject.Connection1Pin);
                EndJunction1ConnectedComponentId = new Layer2Id(dataObject.Connection1Comp);
            }
            else if (dataObject.IsEndVertex1ConnectedToAnyComponent())
            {
                EndJunction1ConnectedPinId = Layer2Id.Empty;
                EndJunction1ConnectedComponentId = new Layer2Id(dataObject.Connection1Comp);
            }
            else
            {
                EndJunction1ConnectedPinId = Layer2Id.Empty;
                EndJunction1ConnectedComponentId = Layer2Id.Empty;
            }

            if (dataObject.IsEndVertex2ConnectedToAnyPin())
            {
                EndJunction2ConnectedPinId = new Layer2Id(dataObject.Connection2Pin);
                EndJunction2ConnectedComponentId = new Layer2Id(dataObject.Connection2Comp);
            }
            else if (dataObject.IsEndVertex2ConnectedToAnyComponent())
            {
                EndJunction2ConnectedPinId = Layer2Id.Empty;
                EndJunction2ConnectedComponentId = new Layer2Id(dataObject.Connection2Comp);
            }
            else
            {
                EndJunction2ConnectedPinId = Layer2Id.Empty;
                EndJunction2ConnectedComponentId = Layer2Id.Empty;
            }

            Name = dataObject.Name;
            IsFullyConnected = dataObject.IsFullyConnected;
        }

        public HarnessLogicalSignal(HarnessLogicalSignal harnessLogicalSignal) : base(harnessLogicalSignal)
        {
            SystemDesignOriginUniqueId = harnessLogicalSignal.SystemDesignOriginUniqueId;
            EndJunction1ConnectedPinId = harnessLogicalSignal.EndJunction1ConnectedPinId;
            EndJunction1ConnectedComponentId = harnessLogicalSignal.EndJunction1ConnectedComponentId;
            EndJunction2ConnectedPinId = harnessLogicalSignal.EndJunction2ConnectedPinId;
            EndJunction2ConnectedComponentId = harnessLogicalSignal.EndJunction2ConnectedComponentId;
            Name = harnessLogicalSignal.Name;
            // When the shared data object is a logical signal data object, the flag is read from
            // it again so the copy reflects its current state; otherwise the source's stored value
            // is kept.
            IsFullyConnected = (harnessLogicalSignal.DataObject 
                as ISchDataHarnessLogicalSignal)?.IsFullyConnected ?? harnessLogicalSignal.IsFullyConnected;
        }

        protected override Point GetLocationToUse(ISchDataGraphicalObject dataObject)
        {
            // Point.Empty is returned for every data object, so no location is read from the data.
            return Point.Empty;
        }

        public override void Accept(IObjectVisitor visitor)
        {
            // Visitors that are not wiring-diagram visitors are ignored without error.
            if (visitor is IHarnessWiringDiagramObjectsVisitor v)
            {
                v.Visit(this);
            }
        }
    }
}
