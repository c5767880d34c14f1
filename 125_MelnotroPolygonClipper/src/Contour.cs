/*
 * Wraps a native contour, a single ring of 2D vertices, behind a managed class, and adds rotation
 * helpers. Each Contour holds one IContour and forwards every call to it unchanged, so the
 * geometry work and the state live in the native object, not in this class. The public constructor
 * gets that object from the shared PolygonClipperService.Instance. Calls that take or return
 * another contour pass or wrap its Implementation. The ContourHelper extensions build a 2D matrix
 * and hand it to Transform.
 */
using Melnotro.Edp.Interfaces;
using static Melnotro.Pcb.Common.RT_Geometry;
using PolygonClipper_intf;



namespace Melnotro.PolygonClipper
{
    public class Contour
    {
        /// <summary>
        /// Asks the shared service to create the native contour from the handle and keeps the
        /// result; with no argument the handle passed is 0.
        /// </summary>
        public Contour(nint contour = 0) : this(PolygonClipperService.Instance.CreateContour(contour))
        {
        }

        /// <summary>
        /// Wraps an existing native contour without copying it, so two wrappers built on the same
        /// IContour see each other's changes.
        /// </summary>
        internal Contour(PolygonClipper_intf.IContour value)
        {
            Implementation = value;
        }

        public int GetCapacity()
        {
            return Implementation.GetCapacity();
        }

        public void SetCapacity(int Value)
        {
            Implementation.SetCapacity(Value);
        }


        public void SetVertex(int Index, TPoint2D Value)
        {
            Implementation.SetVertex(Index, Value);
        }

        public TPoint2D GetVertex(int Index)
        {
            return Implementation.GetVertex(Index);
        }

        public int GetHole()
        {
            return Implementation.GetHole();
        }

        public void SetHole(int Value)
        {
            Implementation.SetHole(Value);
        }


        /// <summary>
        /// The native object maps the index; this wrapper adds no range check of its own.
        /// </summary>
        public int WrapIndex(int Index)
        {
            return Implementation.WrapIndex(Index);
        }

        public int Count()
        {
            return Implementation.Count();
        }

        /// <summary>
        /// SkipClosingVertex defaults to true, so callers that omit it pass true to the native
        /// AddVertex.
        /// </summary>
        public void AddVertex(TPoint2D Vertex, bool SkipClosingVertex = true)
        {
            Implementation.AddVertex(Vertex, SkipClosingVertex);
        }

        public void AddArc(TPoint2D Center, double Radius, double StartAngle, double EndAngle, double ArcApprox, PolygonClipperTypes.TArcTessBounds TessBounds)
        {
            Implementation.AddArc(Center, Radius, StartAngle, EndAngle, ArcApprox, TessBounds);
        }

        public void DeleteVertex(int Index)
        {
            Implementation.DeleteVertex(Index);
        }

        public void InsertVertex(int Index, TPoint2D Vertex)
        {
            Implementation.InsertVertex(Index, Vertex);
        }

        /// <summary>
        /// Passes the other contour's native object, not the wrapper, so the argument must be a
        /// Contour whose Implementation is set.
        /// </summary>
        public void AddCountour(Contour Cntr)
        {
            Implementation.AddCountour(Cntr.Implementation);
        }

        public void Clear()
        {
            Implementation.Clear();
        }

        public TSegment2D Segment(int Index)
        {
            return Implementation.Segment(Index);
        }

        public TRectangle AABB(double AExpansion)
        {
            return Implementation.AABB(AExpansion);
        }

        /// <summary>
        /// Wraps whatever IContour the native Replicate returns in a fresh Contour.
        /// </summary>
        public Contour Replicate()
        {
            return new Contour(Implementation.Replicate());
        }

        public bool IsCW()
        {
            return Implementation.IsCW();
        }

        public bool PointIn(double HitX, double HitY)
        {
            return Implementation.PointIn(HitX, HitY);
        }

        public void Reverse()
        {
            Implementation.Reverse();
        }

        public void Transform(TMatrix2D m)
        {
            Implementation.Transform(m);
        }

        public void RemoveDuplicatesVerteces()
        {
            Implementation.RemoveDuplicatesVerteces();
        }

        public bool Intersect(TSegment2D ASegment)
        {
            return Implementation.Intersect(ASegment);
        }

        /// <summary>
        /// The native signed area comes back as float, not double as Polygon.SolidArea does, so
        /// large coordinates lose precision here.
        /// </summary>
        public float GetSignedArea()
        {
            return Implementation.GetSignedArea();
        }

        public float GetPerimeter()
        {
            return Implementation.GetPerimeter();
        }

        public bool BoundingRectangleValid()
        {
            return Implementation.BoundingRectangleValid();
        }

        public nint GPCData()
        {
            return Implementation.GPCData();
        }

        /// <summary>
        /// The native contour that every method above forwards to; it is set once in the
        /// constructor and never replaced.
        /// </summary>
        public IContour Implementation { get; }
    }

    public static class ContourHelper
    {
        /// <summary>
        /// Converts degrees to radians before building the matrix, so an angle of 90 becomes π/2
        /// (about 1.5708); the centre is given as two ints rather than a point.
        /// </summary>
        public static void RotateContourAroundXY(this Contour contour, int x, int y, double angle)
        {
            contour.Transform(Matrix2DRotateAboutPoint(angle * System.Math.PI / 180, x, y));
        }

        public static void RotateAboutPoint(this Contour contour, double angle, TPoint2D point)
        {
            // Converts degrees to radians in the same way, then places the rotation between a
            // translation by the negated point and a translation by the point itself, and applies
            // the product as one transform.
            contour.Transform(
                Mul(
                    Mul(
                        Matrix2DTranslate(
                            Vector2D(
                                -point.x,
                                -point.y
                            )
                        ),
                        Matrix2DRotate(
                            angle * System.Math.PI / 180
                        )
                    ),
                    Matrix2DTranslate(
                        Vector2D(
                            point.x,
                            point.y
                        )
                    )
                )
            );
        }
    }
}
