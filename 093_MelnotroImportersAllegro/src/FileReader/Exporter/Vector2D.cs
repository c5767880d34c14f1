/*
 * Rotation helpers built on an affine transform. A point is moved so the pivot sits at the origin,
 * rotated, optionally mirrored in X, then moved by a second offset. The int overload rounds the
 * results back to integers.
 */
using System;

namespace Melnotro.Importers.Allegro.FileReader.Exporter
{
    internal static class Utils
    {
        /// <summary>
        /// Rounds halves away from zero: 2.5 becomes 3 and -2.5 becomes -3, unlike Math.Round's
        /// default of rounding to even.
        /// </summary>
        public static int ToInteger(double pointX) => (int)Math.Round(pointX, MidpointRounding.AwayFromZero);

        public static void Rotate(double translationBeforeX, double translationBeforeY, double pointX, double pointY, int angle, bool mirrored, double translationAfterX, double translationAfterY, out double resultX, out double resultY)
        {
            var position = new Vector2D(pointX, pointY);
            var translationBefore = Matrix3x2D.CreateTranslation(-translationBeforeX, -translationBeforeY);
            // The angle is in thousandths of a degree, so 90000 gives π/2.
            var rotation = Matrix3x2D.CreateRotation(angle * Math.PI / 180000.0);
            var mirror = Matrix3x2D.CreateScale(mirrored ? -1 : 1, 1);
            var translationAfter = Matrix3x2D.CreateTranslation(translationAfterX, translationAfterY);
            // Transform treats the point as the row vector (x, y, 1) times the matrix, so the
            // factors of this product act from left to right: translate, rotate, mirror,
            // translate.
            var result = Vector2D.Transform(position, translationBefore * rotation * mirror * translationAfter);
            resultX = result.X;
            resultY = result.Y;
        }

        /// <summary>
        /// The pivot and the back-translation are the same point, so the point turns about
        /// (translationX, translationY). Results round away from zero.
        /// </summary>
        public static void Rotate(int translationX, int translationY, ref int x, ref int y, int angle, bool mirrored)
        {
            double xx = x;
            double yy = y;
            Rotate(translationX, translationY, xx, yy, angle, mirrored, translationX, translationY, out xx, out yy);
            x = ToInteger(xx);
            y = ToInteger(yy);
        }
    }
}

namespace Melnotro.Importers.Allegro.FileReader.Exporter
{
    public struct Vector2D
    {
        public double X;
        public double Y;
        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public static Vector2D Transform(Vector2D position, Matrix3x2D matrix)
        {
            // Row vector times a 3x2 matrix, where M31 and M32 are the translation terms.
            return new Vector2D(position.X * matrix.M11 + position.Y * matrix.M21 + matrix.M31, position.X * matrix.M12 + position.Y * matrix.M22 + matrix.M32);
        }
    }
}
