/*
 * Mutable 3D point or vector struct with static constructors, vector arithmetic and in-place or
 * copying transforms. Because it is a value type, the in-place methods (Translate, Normalize,
 * RotateBy) change only the variable they run on, so a point read from a list must be written back
 * after changing it. The Rotated and Normalized variants return a changed copy and leave the
 * original alone. Rotations take a precomputed sine and cosine so a caller turning many points
 * works them out once.
 */
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.Contracts.DataModel
{
    public struct Vector3D
    {
        private double x;
        private double y;
        private double z;


        /// <summary>
        /// Component-wise sum of all arguments; no arguments gives the zero vector.
        /// </summary>
        public static Vector3D Summ(params Vector3D[] points)
        {
            double summX = 0, summY = 0, summZ = 0;
            var count = points.Length;
            for (int i = 0; i < count; i++)
            {
                summX += points[i].x;
                summY += points[i].y;
                summZ += points[i].z;
            }

            return Vec3Create(summX, summY, summZ);
        }

        /// <summary>
        /// Sine and cosine are computed once for all points; a new array is returned and the input
        /// is left unchanged.
        /// </summary>
        public static Vector3D[] RotatePointsByX(Vector3D[] points, double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);

            var count = points.Length;
            var rPnts = new Vector3D[count];
            for (int i = 0; i < count; i++)
            {
                rPnts[i] = points[i].RotatedByX(sin, cos);
            }

            return rPnts;
        }

        public static Vector3D[] RotatePointsByY(Vector3D[] points, double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);

            var count = points.Length;
            var rPnts = new Vector3D[count];
            for (int i = 0; i < count; i++)
            {
                rPnts[i] = points[i].RotatedByY(sin, cos);
            }

            return rPnts;
        }

        public static Vector3D[] RotatePointsByZ(Vector3D[] points, double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);

            var count = points.Length;
            var rPnts = new Vector3D[count];
            for (int i = 0; i < count; i++)
            {
                rPnts[i] = points[i].RotatedByZ(sin, cos);
            }

            return rPnts;
        }



        /// <summary>
        /// Reads only the first three entries; a shorter list throws.
        /// </summary>
        public static Vector3D Vec3Create(IList<double> doublesTriplet)
        {
            return Vec3Create(doublesTriplet[0], doublesTriplet[1], doublesTriplet[2]);
        }

        public static Vector3D Vec3Create(Vector3D copyFrom)
        {
            return Vec3Create(copyFrom.x, copyFrom.y, copyFrom.z);
        }

        /// <summary>
        /// Difference vector pointing from fromPoint to toPoint.
        /// </summary>
        public static Vector3D Vec3Create(Vector3D fromPoint, Vector3D toPoint)
        {
            return Vec3Create(toPoint.x - fromPoint.x, toPoint.y - fromPoint.y, toPoint.z - fromPoint.z);
        }

        /// <summary>
        /// Returns middle between two points if step is 0.5 (default) 
        /// </summary>
        /// <param name="pA"></param>
        /// <param name="pB"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public static Vector3D Vec3CreateBetween(Vector3D pA, Vector3D pB, double step = 0.5)
        {
            // Linear interpolation: step 0 gives pA, 1 gives pB, and values outside 0..1
            // extrapolate. Example: pA (0,0,0), pB (4,2,0), step 0.25 gives (1,0.5,0).
            Vector3D v;
            v.x = pA.x * (1 - step) + pB.x * step;
            v.y = pA.y * (1 - step) + pB.y * step;
            v.z = pA.z * (1 - step) + pB.z * step;

            return v;
        }

        public static Vector3D Vec3CreateBetweenClamped(Vector3D pA, Vector3D pB, double step)
        {
            // Out-of-range steps return the nearer endpoint instead of extrapolating.
            if (step < 0)
            {
                return pA;
            }

            if (step > 1)
            {
                return pB;
            }

            Vector3D v;
            v.x = pA.x * (1 - step) + pB.x * step;
            v.y = pA.y * (1 - step) + pB.y * step;
            v.z = pA.z * (1 - step) + pB.z * step;

            return v;
        }

        public static Vector3D Vec3Create(double x, double y, double z)
        {
            Vector3D v;
            v.x = x;
            v.y = y;
            v.z = z;
            return v;
        }

        /// <summary>
        /// Same sum as Summ, accumulated straight into the result.
        /// </summary>
        public static Vector3D Vec3Add(params Vector3D[] v)
        {
            var res = Vec3Create(0, 0, 0);
            for (var i = 0; i < v.Length; i++)
            {
                res.x += v[i].x;
                res.y += v[i].y;
                res.z += v[i].z;
            }

            return res;
        }

        public static Vector3D Vec3Add(Vector3D v1, double addX, double addY, double addZ)
        {
            Vector3D v;

            v.x = v1.x + addX;
            v.y = v1.y + addY;
            v.z = v1.z + addZ;

            return v;
        }

        public static Vector3D Vec3Scaled(Vector3D v, double scale)
        {
            return v.Scaled(scale);
        }

        public static Vector3D Vec3Sub(Vector3D v1, Vector3D v2)
        {
            Vector3D v;

            v.x = v1.x - v2.x;
            v.y = v1.y - v2.y;
            v.z = v1.z - v2.z;

            return v;
        }

        /// <summary>
        /// Standard cross product; for example (1,0,0) x (0,0,1) gives (0,-1,0).
        /// </summary>
        public static Vector3D Vec3Cross(Vector3D v1, Vector3D v2)
        {
            Vector3D v;

            v.x = v1.y * v2.z - v1.z * v2.y;
            v.y = v1.z * v2.x - v1.x * v2.z;
            v.z = v1.x * v2.y - v1.y * v2.x;

            return v;
        }

        public static double Vec3Length(Vector3D v)
        {
            return Math.Sqrt(Vec3SqrLength(v));
        }

        public static double Vec3SqrLength(Vector3D v)
        {
            return v.x * v.x + v.y * v.y + v.z * v.z;
        }

        public static double Vec3SqrDistance(Vector3D v1, Vector3D v2)
        {
            var dx = v1.x - v2.x;
            var dy = v1.y - v2.y;
            var dz = v1.z - v2.z;
            return dx * dx + dy * dy + dz * dz;
        }
        public static double Vec3Distance(Vector3D v1, Vector3D v2)
        {
            return Math.Sqrt(Vec3SqrDistance(v1, v2));
        }




        /// <summary>
        /// Constant vectors built once when the type is first used.
        /// </summary>
        public static readonly Vector3D Up = Vec3Create(0, 0, 1);
        public static readonly Vector3D Left = Vec3Create(1, 0, 0);
        public static readonly Vector3D Zero = Vec3Create(0, 0, 0);
        public static readonly Vector3D One = Vec3Create(1, 1, 1);



        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public double Z
        {
            get { return z; }
            set { z = value; }
        }





        /// <summary>
        /// sqrEpsilon is a squared tolerance: 0.05 matches points up to about 0.22 apart.
        /// </summary>
        public bool IsEqual(Vector3D compareTo, double sqrEpsilon)
        {
            var dx = x - compareTo.x;
            var dy = y - compareTo.y;
            var dz = z - compareTo.z;
            //Use sqr distance to avoid sqrt calculation
            return dx * dx + dy * dy + dz * dz <= sqrEpsilon;
        }





        public Vector3D Scaled(double scale)
        {
            return Vec3Create(x * scale, y * scale, z * scale);
        }

        /// <summary>
        /// Turns the XY part a quarter turn clockwise and keeps Z, so (1,0,5) becomes (0,-1,5); the
        /// XY parts of the input and the result are perpendicular.
        /// </summary>
        public Vector3D OrthogonalInXY()
        {
            return Vec3Create(y, -x, z);
        }

        public List<double> AsDoubleTriplet => new List<double>() { x, y, z };

        /// <summary>
        /// The offset is added before scaling: x = 1, offsetX = 2, scaleX = 3 gives 9.
        /// </summary>
        public Vector3D GetTranslated(double offsetX, double offsetY, double offsetZ, double scaleX, double scaleY, double scaleZ)
        {
            return Vec3Create((x + offsetX) * scaleX, (y + offsetY) * scaleY, (z + offsetZ) * scaleZ);
        }

        public Vector3D GetTranslated(Vector3D offset)
        {
            return Vec3Create(x + offset.X, y + offset.Y, z + offset.Z);
        }

        public void Translate(IList<double> doublesTriplet)
        {
            Translate(doublesTriplet[0], doublesTriplet[1], doublesTriplet[2]);
        }

        public void Translate(Vector3D offset)
        {
            Translate(offset.x, offset.y, offset.z);
        }

        public void Translate(double offsetX, double offsetY, double offsetZ)
        {
            x += offsetX;
            y += offsetY;
            z += offsetZ;
        }

        public void TranslateX(double offsetX)
        {
            x += offsetX;
        }

        public void TranslateY(double offsetY)
        {
            y += offsetY;
        }

        public void TranslateZ(double offsetZ)
        {
            z += offsetZ;
        }

        /// <summary>
        /// Signed area of the triangle from the X and Y of its three arguments (Z and this instance
        /// are not used); counterclockwise order is positive, so (0,0),(1,0),(0,1) gives 0.5.
        /// </summary>
        public double Area(Vector3D v1, Vector3D v2, Vector3D v3)
        {
            return (v1.x * v2.y + v1.y * v3.x + v2.x * v3.y - v1.x * v3.y - v1.y * v2.x - v2.y * v3.x) / 2;
        }

        public void Normalize()
        {
            // A zero-length vector makes k infinite, and the components become NaN.
            var k = 1.0 / Vec3Length(this);
            x *= k;
            y *= k;
            z *= k;
        }

        public Vector3D Normalized()
        {
            // Works on a copy, so this vector is unchanged.
            var nor = Vec3Create(this);
            nor.Normalize();
            return nor;
        }

        public void RotateByX(double sin, double cos)
        {
            // Both new values come from the old y and z, so they are computed before either is
            // stored. With sin 1 and cos 0, (0,1,0) becomes (0,0,-1).
            var nz = z * cos - y * sin;
            var ny = z * sin + y * cos;
            z = nz;
            y = ny;
        }

        public void RotateByY(double sin, double cos)
        {
            // With sin 1 and cos 0, (1,0,0) becomes (0,0,-1).
            var nx = x * cos + z * sin;
            var nz = -x * sin + z * cos;
            x = nx;
            z = nz;
        }

        public void RotateByZ(double sin, double cos)
        {
            // With sin 1 and cos 0, (1,0,0) becomes (0,1,0).
            var nx = x * cos - y * sin;
            var ny = x * sin + y * cos;
            x = nx;
            y = ny;
        }

        public Vector3D RotatedByX(double sin, double cos)
        {
            // Vec3Create(this) copies the struct, so the rotation changes only res.
            var res = Vec3Create(this);
            res.RotateByX(sin, cos);
            return res;
        }

        public Vector3D RotatedByY(double sin, double cos)
        {
            var res = Vec3Create(this);
            res.RotateByY(sin, cos);
            return res;
        }

        public Vector3D RotatedByZ(double sin, double cos)
        {
            var res = Vec3Create(this);
            res.RotateByZ(sin, cos);
            return res;
        }
    }
}
