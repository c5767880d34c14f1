/*
 * Widens integer bounds to include a point, where top takes the largest Y and bottom the smallest,
 * so Y grows upward.
 */
using System.Drawing;

namespace Melnotro.Comments.Utils
{
  internal static class GeometryUtils
  {
    public static void UnionRect(Point point, ref int left, ref int top,
      ref int right, ref int bottom)
    {
      left = System.Math.Min(left, point.X);
      top = System.Math.Max(top, point.Y);
      right = System.Math.Max(right, point.X);
      bottom = System.Math.Min(bottom, point.Y);
    }
  }
}
