using System.Runtime.InteropServices;
using Melnotro.Implementation.PcbObjectModel.Lists;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// A primitive that holds other primitives (polygon pour, component); they are placed relative
    /// to it.
    /// </summary>
    internal abstract class CMP_Group : CMP_Primitive, ICMP_Group
    {
        public CMP_PrimitiveList Primitives { get; } = new CMP_PrimitiveList();

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PrimitiveList GetPrimitives() => Primitives;

        /// <summary>
        /// Bounds the group's own shape and those of the primitives it holds.
        /// </summary>
        public override TCMP_Rect GetBoundingRect()
        {
            var rect = base.GetBoundingRect();
            for (int i = 0; i < Primitives.GetCount(); i++)
            {
                var r = Primitives.Get(i).GetBoundingRect();
                rect.MinX = Math.Min(rect.MinX, r.MinX);
                rect.MinY = Math.Min(rect.MinY, r.MinY);
                rect.MaxX = Math.Max(rect.MaxX, r.MaxX);
                rect.MaxY = Math.Max(rect.MaxY, r.MaxY);
            }
            return rect;
        }
    }
}
