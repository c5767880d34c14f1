/*
 * Converts transforms between the viewer callback's ImportedTransform4x4 and SharpDX Matrix, and
 * formats a matrix as text. Both conversions copy element by element without transposing. Each
 * zero-based field Mrc goes to the one-based field M(r+1)(c+1) and back, so a round trip keeps
 * every position.
 */
using System.Globalization;
using CSharpPlugin.ViewerCallback;
using SharpDX;

namespace CSharpPlugin.Utils
{
    internal static class Extensions
    {
        public static Matrix ToMatrix(this ImportedTransform4x4 transform)
        {
            // Each element is cast to float, for example M03 becomes M14 and M30 becomes M41.
            var matrix = new Matrix
            {
                M11 = (float)transform.M00,
                M12 = (float)transform.M01,
                M13 = (float)transform.M02,
                M14 = (float)transform.M03,
                M21 = (float)transform.M10,
                M22 = (float)transform.M11,
                M23 = (float)transform.M12,
                M24 = (float)transform.M13,
                M31 = (float)transform.M20,
                M32 = (float)transform.M21,
                M33 = (float)transform.M22,
                M34 = (float)transform.M23,
                M41 = (float)transform.M30,
                M42 = (float)transform.M31,
                M43 = (float)transform.M32,
                M44 = (float)transform.M33
            };

            return matrix;
        }

        public static ImportedTransform4x4 ToTransform4x4(this Matrix matrix)
        {
            // The inverse mapping, for example M41 is written to M30.
            var transform = new ImportedTransform4x4
            {
                M00 = matrix.M11,
                M01 = matrix.M12,
                M02 = matrix.M13,
                M03 = matrix.M14,
                M10 = matrix.M21,
                M11 = matrix.M22,
                M12 = matrix.M23,
                M13 = matrix.M24,
                M20 = matrix.M31,
                M21 = matrix.M32,
                M22 = matrix.M33,
                M23 = matrix.M34,
                M30 = matrix.M41,
                M31 = matrix.M42,
                M32 = matrix.M43,
                M33 = matrix.M44
            };
            return transform;
        }

        /// <summary>
        /// Writes the sixteen elements column by column (M11, M21, M31, M41, then M12 and so on),
        /// separated by semicolons with no trailing separator. InvariantCulture keeps a dot as the
        /// decimal mark in every locale. A matrix that is identity except for M41, M42, M43 = 5, 6,
        /// 7 gives "1;0;0;5;0;1;0;6;0;0;1;7;0;0;0;1".
        /// </summary>
        public static string AsString(this Matrix matrix)
        {
            return $"{matrix.M11.ToString(CultureInfo.InvariantCulture)};{matrix.M21.ToString(CultureInfo.InvariantCulture)};{matrix.M31.ToString(CultureInfo.InvariantCulture)};{matrix.M41.ToString(CultureInfo.InvariantCulture)};" +
                   $"{matrix.M12.ToString(CultureInfo.InvariantCulture)};{matrix.M22.ToString(CultureInfo.InvariantCulture)};{matrix.M32.ToString(CultureInfo.InvariantCulture)};{matrix.M42.ToString(CultureInfo.InvariantCulture)};" +
                   $"{matrix.M13.ToString(CultureInfo.InvariantCulture)};{matrix.M23.ToString(CultureInfo.InvariantCulture)};{matrix.M33.ToString(CultureInfo.InvariantCulture)};{matrix.M43.ToString(CultureInfo.InvariantCulture)};" +
                   $"{matrix.M14.ToString(CultureInfo.InvariantCulture)};{matrix.M24.ToString(CultureInfo.InvariantCulture)};{matrix.M34.ToString(CultureInfo.InvariantCulture)};{matrix.M44.ToString(CultureInfo.InvariantCulture)}";
        }
    }
}
