/*
 * Adds orientation, IEEE symbol kind, scale factor and line width to the graphical-object
 * properties compared for symbol objects.
 */
using System;
using Rt_Schematic;

using TeldeZa.Contracts;

namespace TeldeZa.Sch.Comparer
{
    internal class SchSymbolComparer : SchGraphicalObjectComparer<ISch_Symbol>
    {
        public SchSymbolComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // This value is registered under the name Rotation, although it is read from the
            // orientation state.
            RegisterProperty<TRotationBy90>("Rotation", (obj) => obj.GetState_Orientation());
            RegisterProperty<TIeeeSymbol>("Symbol", (obj) => obj.GetState_Symbol());
            RegisterProperty<int>("ScaleFactor", (obj) => obj.GetState_ScaleFactor());
            RegisterProperty<TSize>("LineWidth", (obj) => obj.GetState_LineWidth());
        }
    }
}
