/*
 * Adds extent helpers to the bounding box type, each giving the size along one axis as maximum
 * minus minimum coordinate.
 */
using ADOCCWrapper;

namespace ADFootprintModeler
{
    static class OCCBnd_BoxExtensions
    {
        public static double GetXSize(this OCCBnd_Box box)
        {
            return box.MaxX()-box.MinX();
        }

        public static double GetYSize(this OCCBnd_Box box)
        {
            return box.MaxY() -box.MinY();
        }

        public static double GetZSize(this OCCBnd_Box box)
        {
            return box.MaxZ() - box.MinZ();
        }
    }
}
