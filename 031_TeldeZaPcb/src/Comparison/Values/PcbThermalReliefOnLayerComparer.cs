/*
 * Compares thermal-relief settings of pads or vias on each signal layer. A layer is skipped only
 * when both sides report the no-change defined type. Otherwise the defined type, connect style,
 * rotation and entry count must be identical, and the air-gap and conductor widths must agree
 * within the length-unit tolerance.
 */
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using Basic;
using RT_PCB;
using System;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbThermalReliefOnLayerComparer : PcbPropertyOnLayerComparer<TPadViaThermalReliefData>
    {
        public PcbThermalReliefOnLayerComparer(IPcbComparisonContext context, Func<IPCB_Primitive, TV7_Layer, TPadViaThermalReliefData> propOnLayerCallback) : base(context, propOnLayerCallback)
        {

        }

        protected override bool CanCompare(TPadViaThermalReliefData value1, TPadViaThermalReliefData value2)
        {
            // If only one side is ePropertyNoChange, the layer is still compared, and the
            // defined-type check in CompareValues then fails it.
            return value1.DefinedType != TThermalReliefDefinedType.ePropertyNoChange || value2.DefinedType != TThermalReliefDefinedType.ePropertyNoChange;
        }

        protected override bool CompareValues(TPadViaThermalReliefData value1, TPadViaThermalReliefData value2)
        {
            if (value1.DefinedType != value2.DefinedType)
            {
                return false;
            }

            if (value1.ConnectStyle != value2.ConnectStyle)
            {
                return false;
            }

            // Rotation is compared exactly here, with no angle tolerance.
            if (value1.Rotation != value2.Rotation)
            {
                return false;
            }

            if (value1.Entries != value2.Entries)
            {
                return false;
            }

            // Only the two widths are coordinates, so only they use the length-unit tolerance.
            if (!MathHelper.CoordValuesEqual(value1.AirGapWidth, value2.AirGapWidth, Context.LengthUnit))
            {
                return false;
            }

            if (!MathHelper.CoordValuesEqual(value1.ConductorWidth, value2.ConductorWidth, Context.LengthUnit))
            {
                return false;
            }

            return true;
        }
    }
}
