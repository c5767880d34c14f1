namespace RT_PCB
{
    /// <summary>
    /// Here relief is 0 and no-connect is 2, the reverse of the style enum that follows.
    /// </summary>
    public enum TPlaneConnectStyle : byte
    {
        eReliefConnectToPlane,
        eDirectConnectToPlane,
        eNoConnect,
        ePlaneConnect_90Degree,

        // Another version's names that 038 reads: aliases of the kinds they name.
        PlaneRelief = eReliefConnectToPlane,
        PlaneDirect = eDirectConnectToPlane,
        PlaneNoConnect = eNoConnect,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        ePlaneReliefConnect = eReliefConnectToPlane,
        ePlaneNoRelief = eDirectConnectToPlane,
        ePlaneDirectConnect = eNoConnect
    }
    public static class TPlaneConnectStyleConsts
    {
        public const TPlaneConnectStyle First = TPlaneConnectStyle.eReliefConnectToPlane;
        public const TPlaneConnectStyle Last = TPlaneConnectStyle.ePlaneConnect_90Degree;
    }
}
