/*
 * Lists the segments of one region, with a flag marking it as a hole.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class CopperDM_Region
    {
        public CopperDM_Segment[] Segments { get; set; }
        public bool Hole { get; set; }
    }
}
