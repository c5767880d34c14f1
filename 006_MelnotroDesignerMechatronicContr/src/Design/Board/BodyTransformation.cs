/*
 * An immutable set of translation, rotation and scale values that converts to and from a
 * DoubleMatrix through MathUtilities. Composition and inversion both go through the matrix form:
 * they build the matrices, multiply or invert them, then decompose the result back into values
 * with FromTransformationMatrix. Rotations default to 0 and scales to 1, so three arguments
 * describe a pure translation.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts.Design.Board
{
    using LinearAlgebra.Matricies;

    public class BodyTransformation
    {
        /// <summary>
        /// Each access builds a new instance with zero translation and rotation, and scale 1 from
        /// the constructor defaults.
        /// </summary>
        public static BodyTransformation Empty
        {
            get { return new BodyTransformation(0, 0, 0, 0, 0, 0); }
        }

        public double TranslationX { get; }

        public double TranslationY { get; }

        public double TranslationZ { get; }

        public double RotationX { get; }

        public double RotationY { get; }

        public double RotationZ { get; }

        public double ScaleX { get; }

        public double ScaleY { get; }

        public double ScaleZ { get; }

        public BodyTransformation(double translationX, double translationY, double translationZ,
            double rotationX = 0, double rotationY = 0, double rotationZ = 0, double scaleX = 1, double scaleY = 1, double scaleZ = 1)
        {
            TranslationX = translationX;
            TranslationY = translationY;
            TranslationZ = translationZ;

            RotationX = rotationX;
            RotationY = rotationY;
            RotationZ = rotationZ;

            ScaleX = scaleX;
            ScaleY = scaleY;
            ScaleZ = scaleZ;
        }

        /// <summary>
        /// Recomputed from the nine values on every access; nothing is cached.
        /// </summary>
        public DoubleMatrix TransformationMatrix =>
            MathUtilities.GetTransformationMatrix(RotationX, RotationY, RotationZ, TranslationX, TranslationY,
                TranslationZ, ScaleX, ScaleY, ScaleZ);

        /// <summary>
        /// a * b is the decomposition of a's matrix times b's matrix, so operand order matters.
        /// </summary>
        public static BodyTransformation operator*(BodyTransformation a, BodyTransformation b)
        {
            return FromTransformationMatrix(a.TransformationMatrix * b.TransformationMatrix);
        }

        public static BodyTransformation FromTransformationMatrix(DoubleMatrix dm)
        {
            MathUtilities.GetValuesFromTransformationMatrix(dm,
                out var translationX, out var translationY, out var translationZ,
                out var rotationX, out var rotationY, out var rotationZ,
                out var scaleX, out var scaleY, out var scaleZ);
            return new BodyTransformation(translationX, translationY, translationZ, rotationX, rotationY, rotationZ,
                scaleX, scaleY, scaleZ);
        }

        /// <summary>
        /// Inverts the matrix form and decomposes the result, giving the transformation that undoes
        /// this one.
        /// </summary>
        public BodyTransformation Inversed => FromTransformationMatrix(TransformationMatrix.Inverse);

        /// <summary>
        /// Applies convertFunc only to the three translations and leaves rotations and scales
        /// untouched. Example: a function doubling its input turns translation (1, 2, 3) into (2,
        /// 4, 6).
        /// </summary>
        public BodyTransformation ConvertTranslation(Func<double, double> convertFunc)
        {
            return new BodyTransformation(convertFunc(TranslationX), convertFunc(TranslationY), convertFunc(TranslationZ),
                RotationX, RotationY, RotationZ, ScaleX, ScaleY, ScaleZ);
        }
    }
}
