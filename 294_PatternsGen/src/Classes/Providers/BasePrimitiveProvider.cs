using PCB;

namespace PatternsGen.Classes.Providers;

/// <summary>
///     Base class for capturing all primtives that will be used in a diaelectric pattern.
/// </summary>
internal class BasePrimitiveProvider : AbstractPrimitiveProvider
{
    /// <summary>
    ///     Dielectric region kind
    /// </summary>
    public const TRegionKind DielectricRegionKind = TRegionKind.eRegionKind_Copper;

    /// <summary>
    ///     Primitives set that are used on printed electronics.
    /// </summary>
    public static readonly TObjectSet PatternPrimsObjSet = new(TObjectId.ePolyObject,
        TObjectId.eRegionObject,
        TObjectId.eFillObject,
        TObjectId.eTrackObject,
        TObjectId.eArcObject,
        TObjectId.ePadObject,
        TObjectId.eViaObject,
        TObjectId.eCopperCoinObject
    );

    protected ProgramData Data
    {
        get;
    }

    public BasePrimitiveProvider(ProgramData data)
    {
        // Stored once and shared by the provider's collection methods.
        Data = data;
    }

    /// <summary>
    ///     Determines if primitive is eligible for addition based on certain criteria.
    /// </summary>
    /// <param name="prim">The prim to test</param>
    /// <returns>Returns true if it can add the primitive, otherwise false.</returns>
    protected bool ConditionToAddPrimitive(
        IPCB_Primitive prim
    )
    {
        // Omitting primitives in polygons.
        return !prim.GetState_InPolygon() && (prim.GetState_ObjectID()
                != TObjectId.eRegionObject
            || ((IPCB_Region)prim).GetState_Kind()
            == TRegionKind.eRegionKind_Copper);
    }
}
