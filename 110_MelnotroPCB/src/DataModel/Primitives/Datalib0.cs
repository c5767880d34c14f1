/*
 * Holds shared constants and three tests that say whether a primitive belongs to a net, a
 * component or a polygon, each by checking whether the matching logical lookup returns an object.
 */
using System;
using RT_PCB;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_ParameterList;
using RT_Arcs;

namespace Melnotro.Pcb.DataModel.Primitives
{
    public static class Datalib0
    {
        public const sbyte cVirtualPinSize = 1;

        public const Int16 c_MultifocusMargin = 20000;


        public const String cAllLayersString = "All Layers";
        public const String cElectricalLayersString = "Electrical Layers";
        public const String cSignalLayersString = "Signal Layers";
        public const String cComponentLayersString = "Component Layers";


        public static Boolean InNet (Primitive p)
        {
            return (p.GetLogicalNet() != null);
        }

        public static Boolean InComponent(Primitive p)
        {
            // A component object is excluded, so a component is never counted as lying inside a
            // component, whatever its own lookup returns.
            return (p.GetLogicalComponent() != null) && (p.ObjectID != TObjectId.eComponentObject);
        }

        public static Boolean InPolygon(Primitive p)
        {
            return (p.GetLogicalPolygon()) != null;
        }
    }

}
