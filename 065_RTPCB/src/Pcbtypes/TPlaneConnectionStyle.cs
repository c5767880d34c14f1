/*
 * Byte enum of plane connection styles 0 to 2, used by TPadCache. Unlike TPlaneConnectStyle, 0
 * here means no connection and 1 means relief.
 */
namespace Pcbtypes
{
    public enum TPlaneConnectionStyle : byte
    {
        ePlaneNoConnect = 0,
        ePlaneReliefConnect = 1,
        ePlaneDirectConnect = 2,
        /// <summary>
        /// These are aliases of 2 and 1, so Last stays ePlaneDirectConnect.
        /// </summary>
        Direct = ePlaneDirectConnect,
        Relief = ePlaneReliefConnect,
    }

    public static class TPlaneConnectionStyleConsts
    {
        public const TPlaneConnectionStyle First = TPlaneConnectionStyle.ePlaneNoConnect;
        public const TPlaneConnectionStyle Last = TPlaneConnectionStyle.ePlaneDirectConnect;
    }
}
