/*
 * Holds one grid point's best known route cost and the direction of the step that reached it.
 */
using Rt_Schematic;

namespace Melnotro.Sch.Layer2Base.Router
{
    public class Solution
    {
        public int Value { get; set; }
        public TLeftRightSide Direction { get; set; }

        public Solution()
        {
            this.Value = int.MaxValue / 2;
        }

        public override string ToString()
        {
            return $"{Value} {Direction}";
        }
    }
}
