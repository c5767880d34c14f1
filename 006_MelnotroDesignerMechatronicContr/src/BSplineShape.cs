/*
 * Describes a B-spline curve by Order, a knot vector and control points, along with stored start
 * and end points and editing handles, all serialized as data contract members. Points are
 * evaluated by the Cox–de Boor recursion in B, which is summed over all control points by the
 * private Evaluate. The public Evaluate and EvaluateDerivative first convert the control points
 * into coordinate arrays. The derivative is evaluated as a spline one degree lower, built from
 * differences of neighbouring control points over a trimmed knot vector. Translate, Reverse and
 * MirrorAgainstYAxis change the arrays and handles in place. Clone creates new arrays and handle
 * objects, so changes to a clone do not reach the original's arrays.
 */
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    [DataContract]
    public class BSplineShape : GeometricShape
    {
        /// <summary>
        /// Added to every knot-span denominator so that repeated knots, whose span is zero, never
        /// cause a division by zero. The lower-degree basis on such a span is zero, so the term it
        /// scales drops out.
        /// </summary>
        private const double Tiny = 1.0e-25;

        /// <summary>
        ///     Evaluation of x and y coordinates:
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         Evaluation of x coordinate:
        ///     </para>
        ///     <para>
        ///         x(i) = sum_j (p_jX * B_(j, deg, U)(x(i)))
        ///     </para>
        /// </remarks>
        private static Tuple<double, double> Evaluate(double x, double[] px, double[] py, double[] t)
        {
            // At the last knot the basis functions vanish, so step just inside it
            if (x == t.Last())
            {
                // Scaling by a factor just below one moves a last knot of 1 to 0.99999999999999,
                // inside the final half-open span.
                x = t.Last() * 0.99999999999999;
            }

            var n = px.Length;
            // The degree comes from the array lengths, not from Order: 4 control points and 8
            // knots give p = 8-4-1 = 3, a cubic.
            var p = t.Length - n - 1;

            double sumX = 0.0;
            double sumY = 0.0;
            for (int j = 0; j < px.Length; j++)
            {
                var b = B(j, p, x, t);
                sumX += px[j] * b;
                sumY += py[j] * b;
            }

            return Tuple.Create(sumX, sumY);
        }

        /// <summary>
        /// Basis function of index i and degree k at x, computed by the Cox–de Boor recursion. It
        /// makes two recursive calls per level, so the cost grows as 2^k.
        /// </summary>
        private static double B(int i, int k, double x, double[] t)
        {
            if (k == 0)
            {
                // Spans are half-open, so at a knot shared by two spans only the right-hand span
                // counts.
                return (t[i] <= x && x < t[i + 1]) ? 1 : 0;
            }

            var alpha = (x - t[i]) / (Tiny + (t[i + k] - t[i]));
            var beta = (t[i + k + 1] - x) / (Tiny + (t[i + k + 1] - t[i + 1]));

            return alpha * B(i, k - 1, x, t) +
                   beta * B(i + 1, k - 1, x, t);
        }

        [DataMember]
        public int Order { get; set; }

        [DataMember]
        public bool Closed { get; set; }

        public bool Periodic
        {
            get { return false; }
        }

        [DataMember]
        public double[] Knots { get; set; }

        [DataMember]
        public BoardPoint[] ControlPoints { get; set; }

        [DataMember]
        public BoardPoint StartPoint { get; set; }
        
        [DataMember]
        public BoardPoint EndPoint { get; set; }

        [DataMember]
        public BSplineShapeHandle[] Handles { get; set; }

        /// <summary>
        /// Starts with an empty handle array so that Clone, Translate and MirrorAgainstYAxis can
        /// loop over it on a newly built shape.
        /// </summary>
        public BSplineShape()
        {
            Handles = new BSplineShapeHandle[0];
        }

        [Conditional("DEBUG")]
        public void ThrowIfNotValidDebug()
        {
        }

        public override GeometricShapeType ShapeType
        {
            get { return GeometricShapeType.BSpline; }
        }

        /// <summary>
        /// Each handle is cloned separately because Translate and MirrorAgainstYAxis assign
        /// Position on handle objects, which would otherwise be shared with the copy.
        /// </summary>
        public override GeometricShape Clone()
        {
            var handles = new BSplineShapeHandle[Handles.Length];
            for (int i = 0; i < Handles.Length; i++)
            {
                handles[i] = Handles[i].Clone();
            }
            return new BSplineShape
            {
                Order = Order,
                Closed = Closed,
                Knots = (double[])Knots.Clone(),
                ControlPoints = (BoardPoint[])ControlPoints.Clone(),
                StartPoint = StartPoint,
                EndPoint = EndPoint,
                Handles = handles
            };
        }

        public override void Translate(int tx, int ty)
        {
            for (int i = 0; i < ControlPoints.Length; i++)
            {
                ControlPoints[i] = BoardPoint.Translate(ControlPoints[i], tx, ty, 0);
            }
            
            for (int i = 0; i < Handles.Length; i++)
            {
                Handles[i].Position = BoardPoint.Translate(Handles[i].Position, tx, ty, 0);
            }
            
            StartPoint = BoardPoint.Translate(StartPoint, tx, ty, 0);
            EndPoint = BoardPoint.Translate(EndPoint, tx, ty, 0);
        }

        public override void Rotate(BoardPoint origin, double angle)
        {
            throw new Exception();
        }

        /// <summary>
        /// The locals alias the property arrays, so Array.Reverse changes ControlPoints, Knots and
        /// Handles themselves.
        /// </summary>
        public override void Reverse()
        {
            var points = ControlPoints;
            Array.Reverse(points);

            var knots = Knots;
            Array.Reverse(knots);

            // After the order is reversed, each knot k becomes 1-k, so the parameter runs the
            // other way over [0,1]. For example [0,0,0.3,1,1] becomes [1,1,0.3,0,0] and then
            // [0,0,0.7,1,1].
            for (var i = 0; i < Knots.Length; i++)
            {
                Knots[i] = 1.0 - Knots[i];
            }
            
            var handles = Handles;
            Array.Reverse(handles);

            var tmp = StartPoint;
            StartPoint = EndPoint;
            EndPoint = tmp;
        }

        public override BoardPoint GetStartPoint()
        {
            return StartPoint;
        }

        public override BoardPoint GetEndPoint()
        {
            return EndPoint;
        }

        /// <summary>
        /// Splits the control points into X and Y arrays and works on a copy of the knots, so
        /// evaluation never changes the shape.
        /// </summary>
        public Tuple<double, double> Evaluate(double x)
        {
            int n = ControlPoints.Length;
            
            var px = new double[n];
            var py = new double[n];

            for (int i = 0; i < n; i++)
            {
                px[i] = ControlPoints[i].X;
                py[i] = ControlPoints[i].Y;
            }
            
            var t = new double[Knots.Length];
            Array.Copy(Knots, t, t.Length);
            
            var sum = Evaluate(x, px, py, t);
            return sum;
        }

        /// <summary>
        /// Derivative control points are degree/(t[i+degree+1]-t[i+1]) · (P[i+1]-P[i]), with degree
        /// = Order-1. That gives n-1 points for the lower-degree curve.
        /// </summary>
        public Tuple<double, double> EvaluateDerivative(double x)
        {
            int n = ControlPoints.Length;
            int degree = Order - 1;

            var px = new double[n - 1];
            var py = new double[n - 1];

            for (int i = 0; i < n - 1; i++)
            {
                var t1 = degree / (Tiny + (Knots[i + degree + 1] - Knots[i + 1]));
                px[i] = t1 * (Tiny + ((double)ControlPoints[i + 1].X - ControlPoints[i].X));
                py[i] = t1 * (Tiny + ((double)ControlPoints[i + 1].Y - ControlPoints[i].Y));
            }

            // Dropping the first and last knot leaves Knots.Length-2 knots. With n-1 control
            // points, the private Evaluate then works out degree-1, provided Order equals the
            // degree that the knot and point counts imply plus one.
            var t = new double[Knots.Length - 2];
            Array.Copy(Knots, 1, t, 0, t.Length);

            var sum = Evaluate(x, px, py, t);
            return sum;
        }

        public override void MirrorAgainstYAxis()
        {
            for (int i = 0; i < ControlPoints.Length; i++)
            {
                ControlPoints[i] = ControlPoints[i].MirrorAgainstYAxis();
            }

            for (int i = 0; i < Handles.Length; i++)
            {
                Handles[i].Position = Handles[i].Position.MirrorAgainstYAxis();
            }

            StartPoint = StartPoint.MirrorAgainstYAxis();
            EndPoint = EndPoint.MirrorAgainstYAxis();
        }
    }

    [DataContract]
    public class BSplineShapeHandle
    {
        [DataMember]
        public double TangentAngle { get; set; }

        [DataMember]
        public double TangentMagnitude1 { get; set; }

        [DataMember]
        public double TangentMagnitude2 { get; set; }

        [DataMember]
        public BoardPoint Position { get; set; }

        /// <summary>
        /// True when any one of the angle or the two magnitudes is further than 1e-10 from zero. A
        /// handle with all three at zero counts as a plain position handle.
        /// </summary>
        public bool TangentDriven
        {
            get
            {
                const double tangentCompareTolerance = 1e-10;
                return Math.Abs(TangentAngle) > tangentCompareTolerance ||
                       Math.Abs(TangentMagnitude1) > tangentCompareTolerance ||
                       Math.Abs(TangentMagnitude2) > tangentCompareTolerance;
            }
        }

        public BSplineShapeHandle Clone()
        {
            return new BSplineShapeHandle
            {
                TangentAngle = TangentAngle,
                TangentMagnitude1 = TangentMagnitude1,
                TangentMagnitude2 = TangentMagnitude2,
                Position = Position
            };
        }
    }
}
