namespace RT_PCB
{
    /// <summary>
    /// Here relief is 0 and no-connect is 2, the reverse of the style enum that follows.
    /// </summary>
    public enum TPlaneConnectStyle : byte
    {
        eReliefConnectToPlane,
        eDirectConnectToPlane,
        eNoConnect
    }
    public static class TPlaneConnectStyleConsts
    {
        public const TPlaneConnectStyle First = TPlaneConnectStyle.eReliefConnectToPlane;
        public const TPlaneConnectStyle Last = TPlaneConnectStyle.eNoConnect;
    }
}
