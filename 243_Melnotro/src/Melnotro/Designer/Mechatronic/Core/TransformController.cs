/*
 * Blends between two 4x4 transform matrices by a parameter from 0 to 1. The translation entries
 * and last-column entries move linearly, while the rest switches from start to finish at the
 * halfway point. Both public getters return the stored start or finish matrix outside (0,1). They
 * report through final whether the parameter has reached 1.
 */
using LinearAlgebra.Matricies;
using System;
using System.Windows.Media.Media3D;

namespace Melnotro.Designer.Mechatronic.Core
{
    public class TransformController
    {
        DoubleMatrix m0;
        DoubleMatrix m1;

        public TransformController(DoubleMatrix start, DoubleMatrix finish)
        {
            if (start.ColumnCount != 4 || start.RowCount != 4 || finish.ColumnCount != 4 || finish.RowCount != 4)
                throw new ArgumentException("Only 4x4 matrices used in transform controller");

            m0 = start;
            m1 = finish;
        }

        public Point3D GetTranslation(double parameter, out bool final)
        {
            final = parameter >= 1;
            var startPoint = new Point3D(m0[3, 0], m0[3, 1], m0[3, 2]);
            var finalPoint = new Point3D(m1[3, 0], m1[3, 1], m1[3, 2]);
            var transform = Interpolate(parameter);
            var currentPoint = new Point3D(transform[3, 0], transform[3, 1], transform[3, 2]);
            if (parameter <= 0)
                return startPoint;
            if (parameter >= 1)
                return finalPoint;
            return currentPoint;
        }

        public DoubleMatrix GetTransform(double parameter, out bool final)
        {
            final = parameter >= 1;
            if (parameter <= 0)
                return m0;
            if (parameter >= 1)
                return m1;
            return Interpolate(parameter);
        }

        /// <summary>
        /// Builds the blended matrix entry by entry. The upper-left 3x3 block comes from m0 below t
        /// = 0.5 and from m1 from 0.5 on. Row 3 and column 3 mix linearly as m0*(1-t) + m1*t, and
        /// [3,3] always comes from m0. For t = 0.25, m0[3,0] = 0 and m1[3,0] = 8, result[3,0] =
        /// 0*0.75 + 8*0.25 = 2.
        /// </summary>
        private DoubleMatrix Interpolate(double t)
        {
            var t1 = 1 - t;
            var result = new DoubleMatrix(4);
            result[0, 0] = t < 0.5 ? m0[0, 0] : m1[0, 0];
            result[1, 0] = t < 0.5 ? m0[1, 0] : m1[1, 0];
            result[2, 0] = t < 0.5 ? m0[2, 0] : m1[2, 0];
            result[3, 0] = m0[3, 0] * t1 + m1[3, 0] * t;
            result[0, 1] = t < 0.5 ? m0[0, 1] : m1[0, 1];
            result[1, 1] = t < 0.5 ? m0[1, 1] : m1[1, 1];
            result[2, 1] = t < 0.5 ? m0[2, 1] : m1[2, 1];
            result[3, 1] = m0[3, 1] * t1 + m1[3, 1] * t;
            result[0, 2] = t < 0.5 ? m0[0, 2] : m1[0, 2];
            result[1, 2] = t < 0.5 ? m0[1, 2] : m1[1, 2];
            result[2, 2] = t < 0.5 ? m0[2, 2] : m1[2, 2];
            result[3, 2] = m0[3, 2] * t1 + m1[3, 2] * t;
            result[0, 3] = m0[0, 3] * t1 + m1[0, 3] * t;
            result[1, 3] = m0[1, 3] * t1 + m1[1, 3] * t;
            result[2, 3] = m0[2, 3] * t1 + m1[2, 3] * t;
            result[3, 3] = m0[3, 3];
            return result;
        }
    }
}
