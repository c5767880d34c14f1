/*
 * Converts SharpDX RawVector2 points and jagged arrays of them to System.Drawing PointF, and
 * deep-copies jagged point arrays. The array overloads convert element by element through the
 * single-point conversion.
 */
using System.Drawing;
using SharpDX;
using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker
{
    public static class RawVector2Helper
    {
        public static PointF[] ToPointF(this RawVector2[] source)
        {
            var result = new PointF[source.Length];
            for (var i = 0; i < source.Length; i++)
            {
                result[i] = source[i].ToPointF();
            }
            return result;
        }

        public static PointF[][] ToPointF(this RawVector2[][] source)
        {
            var result = new PointF[source.Length][];
            for (var i = 0; i < source.Length; i++)
            {
                result[i] = source[i].ToPointF();
            }
            return result;
        }

        public static PointF ToPointF(this RawVector2 source)
        {
            return new PointF(source.X, source.Y);
        }

        /// <summary>
        /// Each inner array is newly allocated and copied, so changing the result leaves source
        /// unchanged.
        /// </summary>
        public static RawVector2[][] CloneArray(this RawVector2[][] source)
        {
            var result = new RawVector2[source.Length][];
            for (var i = 0; i < source.Length; i++)
            {
                result[i] = new RawVector2[source[i].Length];
                System.Array.Copy(source[i], result[i], source[i].Length);
            }
            return result;
        }
    }
}
