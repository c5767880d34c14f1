using RT_PCB;

namespace Melnotro.Pcb.DataModel.Primitives
{
    /// <summary>
    /// Which primitives may be keepouts (tracks, arcs, fills and regions), and their keepout
    /// restrictions as the cardinal the parameters store (one bit a restricted kind).
    /// </summary>
    public static class KeepoutPrimitiveHelper
    {
        public static bool HasObjectIds(TObjectId aObjectId)
        {
            return aObjectId == TObjectId.eTrackObject || aObjectId == TObjectId.eArcObject
                || aObjectId == TObjectId.eFillObject || aObjectId == TObjectId.eRegionObject;
        }

        public static TKeepoutRestrictionsSet CardinalToRestrictions(uint aValue)
        {
            return new TKeepoutRestrictionsSet { RawData = new[] { (byte)aValue } };
        }

        public static uint RestrictionsToCardinal(TKeepoutRestrictionsSet aRestrictions)
        {
            return aRestrictions.RawData == null || aRestrictions.RawData.Length == 0 ? 0u : aRestrictions.RawData[0];
        }
    }
}
