/*
 * Converts a board region shape into the IShape form of the PolyShapeUtils interfaces.
 */
using RT_PCB;
using RT_PolyShapeUtils_Interfaces;

namespace Melnotro.HealthChecker.NativeAlgorithms
{
   public interface IRegionShapeToPolyUtilsShapeConverter
   {
      IShape ConvertRegionShapeToPolyUtilsShape(IPCB_RegionShape argRegionShape);
   }
}
