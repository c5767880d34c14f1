/*
 * Byte enum of plane connect styles with values 0 to 3.
 */
namespace Pcbtypes
{
    public enum TPlaneConnectStyle : byte
    {
        eReliefConnectToPlane = 0,
        eDirectConnectToPlane = 1,
        eNoConnect = 2,
        /// <summary>
        /// This member takes 3 implicitly, one past eNoConnect, and it is Last.
        /// </summary>
        ePlaneConnect_90Degree,
    }

    public static class TPlaneConnectStyleConsts
    {
        public const TPlaneConnectStyle First = TPlaneConnectStyle.eReliefConnectToPlane;
        public const TPlaneConnectStyle Last = TPlaneConnectStyle.ePlaneConnect_90Degree;
    }
}
