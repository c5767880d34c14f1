/*
 * Groups the regions of one shape; RegionCount is set separately, not counted from Regions.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class CopperDM_Shape
    {
        public CopperDM_Region[] Regions { get; set; }
        public int RegionCount { get; set; }
    }
}
