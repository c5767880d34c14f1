/*
 * Applies property changes to radial dimensions. Shared dimension properties go through the base
 * applier, and then any "AngleStep" value is set through the radial-dimension interface. Both
 * steps share a single BeginModify/EndModify pair, and the result is true if either step reported
 * a change.
 */
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using RT_PCB;
using RT_Comparison.PropsValues;
using System.Collections.Generic;
using RT_Comparison.Interfaces;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Dimensions
{
    using DimKind = TDimensionKind;
    using ViewableObjKind = TViewableObjectID;

    internal class RadialDimensionChangesApplier : DimensionChangesApplier
    {
        public RadialDimensionChangesApplier(IClient client, ILogger logger = null) : base(client, logger) { }

        public override bool IsSupportedObjectKind(string objectKind) => objectKind == "RadialDimension";

        protected override ViewableObjKind ViewableObjectID => ViewableObjKind.eViewableObject_RadialDimension;
        protected override DimKind DimensionKind => DimKind.eRadialDimension;

        protected override bool SetDimensionProperties(ICMP_ObjectDifference changes, IPCB_Dimension dim, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // When the object is not an IPCB_RadialDimension, this returns false before
            // BeginModify, so nothing is modified and no change is reported.
            if (!(dim is IPCB_RadialDimension radialDimension)) return false;

            dim.BeginModify();

            // The finally block makes EndModify run even if the base call or SetAngleValue throws.
            try
            { 
                // Successes are counted rather than OR-ed. For example, a base result of false
                // plus one successful AngleStep gives 1, so the method returns true.
                var changed = base.SetDimensionProperties(changes, dim, propertyValues) ? 1 : 0;

                foreach (var pv in propertyValues)
                {
                    if (pv.GetName() == "AngleStep")
                    {
                        if (SetAngleValue(changes, pv, value => { radialDimension.SetState_AngleStep(value); }))
                            ++changed;
                    }
                }

                return changed > 0;
            }
            finally { dim.EndModify(); }
        }
    }
}
