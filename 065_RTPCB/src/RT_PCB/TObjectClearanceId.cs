namespace RT_PCB
{
    /// <summary>
    /// Nineteen kinds, 0 to 18, by declaration order. Inserting a member renumbers every later kind
    /// and breaks agreement with native code.
    /// </summary>
    public enum TObjectClearanceId : byte
    {
        eObjectClearanceID_Arc,
        eObjectClearanceID_Track,
        eObjectClearanceID_SMDPad,
        eObjectClearanceID_THPad,
        eObjectClearanceID_Via,
        eObjectClearanceID_Fill,
        eObjectClearanceID_Poly,
        eObjectClearanceID_Region,
        eObjectClearanceID_Text,
        eObjectClearanceID_Hole,
        eObjectClearanceID_OutlineEdge,
        eObjectClearanceID_CavityEdge,
        eObjectClearanceID_CutoutEdge,
        eObjectClearanceID_SplitBarrier,
        eObjectClearanceID_SplitContinuation,
        eObjectClearance_Custom,
        eObjectClearance_Xdp_Uniconnect,
        eObjectClearance_Xdp_Routingpair,
        eObjectClearance_Xdp_RoutingFanout
    }

    public static class TObjectClearanceIdConsts
    {
        public const TObjectClearanceId First = TObjectClearanceId.eObjectClearanceID_Arc;
        public const TObjectClearanceId Last = TObjectClearanceId.eObjectClearance_Xdp_RoutingFanout;
    }
}
