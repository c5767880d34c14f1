/*
 * Reuses the linear dimension applier, including its Angle handling, for "LinearDiameterDimension"
 * objects; only the matched object kind and the dimension kind passed to the factory differ.
 */
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Dimensions;

internal class LinearDiameterDimensionChangesApplier : LinearDimensionChangesApplier
{
    public LinearDiameterDimensionChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "LinearDiameterDimension";
    }

    protected override TViewableObjectID ViewableObjectID => TViewableObjectID.eViewableObject_LinearDiameterDimension;

    protected override TDimensionKind DimensionKind => TDimensionKind.eLinearDiameterDimension;
}
