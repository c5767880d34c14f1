/*
 * Handles diameter dimensions by inheriting every step of the radial dimension applier, including
 * its AngleStep handling. It matches only the exact, case-sensitive kind "RadialDiameterDimension"
 * and supplies the diameter variants of the viewable-object ID and dimension kind.
 */
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Dimensions
{
    using DimKind = TDimensionKind;
    using ViewableObjKind = TViewableObjectID;

    internal class RadialDiameterDimensionChangesApplier : RadialDimensionChangesApplier
    {
        public RadialDiameterDimensionChangesApplier(IClient client, ILogger logger=null) : base(client, logger) { }
        public override bool IsSupportedObjectKind(string objectKind) { return objectKind == "RadialDiameterDimension"; }

        protected override ViewableObjKind ViewableObjectID => ViewableObjKind.eViewableObject_RadialDiameterDimension;
        protected override DimKind DimensionKind => DimKind.eRadialDiameterDimension;
    }
}
