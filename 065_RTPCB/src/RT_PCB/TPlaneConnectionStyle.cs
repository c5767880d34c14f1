/*
 * Three byte-sized plane connection styles: no connect (0), relief (1) and direct (2). Direct and
 * Relief are aliases and add no values.
 */
namespace RT_PCB
{
    public enum TPlaneConnectionStyle : byte
    {
        ePlaneNoConnect,
        ePlaneReliefConnect,
        ePlaneDirectConnect,
        Direct = ePlaneDirectConnect,
        Relief = ePlaneReliefConnect,
    }
    public static class TPlaneConnectionStyleConsts
    {
        public const TPlaneConnectionStyle First = TPlaneConnectionStyle.ePlaneNoConnect;
        public const TPlaneConnectionStyle Last = TPlaneConnectionStyle.ePlaneDirectConnect;
    }
}
