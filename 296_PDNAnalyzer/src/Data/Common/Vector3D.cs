/*
 * Mutable 3D vector and point value type with static factories, arithmetic and rotation helpers.
 * Static Vec3* methods and the Rotated*, Get* and Scaled instance methods return new values, while
 * Translate*, Normalize and Rotate* change the instance they are called on. Because it is a
 * struct, a mutator called on an element read from a list, or on a readonly static such as Zero,
 * changes only a copy.
 */
using System.Collections.Generic;

namespace PDNAnalyzer.Data.Common;

public struct Vector3D
{
    private double x;
    private double y;
    private double z;

    public static readonly Vector3D Up = Vec3Create(0.0, 0.0, 1.0);
    public static readonly Vector3D Left = Vec3Create(1.0, 0.0, 0.0);
    public static readonly Vector3D Zero = Vec3Create(0.0, 0.0, 0.0);
    public static readonly Vector3D One = Vec3Create(1.0, 1.0, 1.0);

    /// <summary>
    /// Adds the points componentwise; no points gives the zero vector, as Vec3Add does.
    /// </summary>
    public static Vector3D Summ(params Vector3D[] points)
    {
        double v1 = 0.0, v2 = 0.0, v3 = 0.0;
        for (int i = 0, n = points.Length; i < n; ++i)
        {
            v1 += points[i].x;
            v2 += points[i].y;
            v3 += points[i].z;
        }
        return Vec3Create(v1, v2, v3);
    }

    /// <summary>
    /// sin and cos are computed once for the whole array, and the input array is left unchanged.
    /// </summary>
    public static Vector3D[] RotatePointsByX(Vector3D[] points, double angle)
    {
        double cos = System.Math.Cos(angle);
        double sin = System.Math.Sin(angle);
        int n = points.Length;
        var result = new Vector3D[n];
        for (int i = 0; i < n; ++i)
        {
            result[i] = points[i].RotatedByX(sin, cos);
        }
        return result;
    }

    public static Vector3D[] RotatePointsByY(Vector3D[] points, double angle)
    {
        double cos = System.Math.Cos(angle);
        double sin = System.Math.Sin(angle);
        int n = points.Length;
        var result = new Vector3D[n];
        for (int i = 0; i < n; ++i)
        {
            result[i] = points[i].RotatedByY(sin, cos);
        }
        return result;
    }

    public static Vector3D[] RotatePointsByZ(Vector3D[] points, double angle)
    {
        double cos = System.Math.Cos(angle);
        double sin = System.Math.Sin(angle);
        int n = points.Length;
        var result = new Vector3D[n];
        for (int i = 0; i < n; ++i)
        {
            result[i] = points[i].RotatedByZ(sin, cos);
        }
        return result;
    }

    public static Vector3D Vec3Create(IList<double> doublesTriplet)
    {
        return Vec3Create(doublesTriplet[0], doublesTriplet[1], doublesTriplet[2]);
    }

    public static Vector3D Vec3Create(Vector3D copyFrom)
    {
        return Vec3Create(copyFrom.x, copyFrom.y, copyFrom.z);
    }

    /// <summary>
    /// Returns toPoint - fromPoint, the vector from the first point to the second.
    /// </summary>
    public static Vector3D Vec3Create(Vector3D fromPoint, Vector3D toPoint)
    {
        return Vec3Create(toPoint.x - fromPoint.x, toPoint.y - fromPoint.y, toPoint.z - fromPoint.z);
    }

    public static Vector3D Vec3CreateBetween(Vector3D pA, Vector3D pB)
    {
        return Vec3CreateBetween(pA, pB, 0.5);
    }

    /// <summary>
    /// Linear interpolation pA*(1-step) + pB*step: step 0 gives pA and step 1 gives pB, and 0.25
    /// between (0,0,0) and (4,0,0) gives (1,0,0). Steps outside 0..1 extrapolate beyond the ends.
    /// </summary>
    public static Vector3D Vec3CreateBetween(Vector3D pA, Vector3D pB, double step)
    {
        Vector3D result;
        result.x = pA.x * (1.0 - step) + pB.x * step;
        result.y = pA.y * (1.0 - step) + pB.y * step;
        result.z = pA.z * (1.0 - step) + pB.z * step;
        return result;
    }

    /// <summary>
    /// Same interpolation, but steps below 0 or above 1 return the nearer end point.
    /// </summary>
    public static Vector3D Vec3CreateBetweenClamped(Vector3D pA, Vector3D pB, double step)
    {
        if (step < 0.0)
            return pA;

        if (step > 1.0)
            return pB;

        Vector3D result;
        result.x = pA.x * (1.0 - step) + pB.x * step;
        result.y = pA.y * (1.0 - step) + pB.y * step;
        result.z = pA.z * (1.0 - step) + pB.z * step;
        return result;
    }

    public static Vector3D Vec3Create(double x, double y, double z)
    {
        Vector3D result;
        result.x = x;
        result.y = y;
        result.z = z;
        return result;
    }

    public static Vector3D Vec3Add(params Vector3D[] v)
    {
        var result = Vec3Create(0, 0, 0);
        for (int i = 0; i < v.Length; i++)
        {
            result.x += v[i].x;
            result.y += v[i].y;
            result.z += v[i].z;
        }
        return result;
    }

    public static Vector3D Vec3Add(Vector3D v1, double addX, double addY, double addZ)
    {
        Vector3D result;
        result.x = v1.x + addX;
        result.y = v1.y + addY;
        result.z = v1.z + addZ;
        return result;
    }

    public static Vector3D Vec3Scaled(Vector3D v, double scale)
    {
        return v.Scaled(scale);
    }

    public static Vector3D Vec3Sub(Vector3D v1, Vector3D v2)
    {
        Vector3D result;
        result.x = v1.x - v2.x;
        result.y = v1.y - v2.y;
        result.z = v1.z - v2.z;
        return result;
    }

    /// <summary>
    /// Right-handed cross product: (1,0,0) and (0,1,0) give (0,0,1).
    /// </summary>
    public static Vector3D Vec3Cross(Vector3D v1, Vector3D v2)
    {
        Vector3D result;
        result.x = v1.y * v2.z - v1.z * v2.y;
        result.y = v1.z * v2.x - v1.x * v2.z;
        result.z = v1.x * v2.y - v1.y * v2.x;
        return result;
    }

    public static double Vec3Length(Vector3D v)
    {
        return System.Math.Sqrt(Vec3SqrLength(v));
    }

    public static double Vec3SqrLength(Vector3D v)
    {
        return v.x * v.x + v.y * v.y + v.z * v.z;
    }

    public static double Vec3SqrDistance(Vector3D v1, Vector3D v2)
    {
        double x = v1.x - v2.x;
        double y = v1.y - v2.y;
        double z = v1.z - v2.z;
        return x * x + y * y + z * z;
    }

    public static double Vec3Distance(Vector3D v1, Vector3D v2)
    {
        return System.Math.Sqrt(Vec3SqrDistance(v1, v2));
    }

    /// <summary>
    /// Compares squared distance with sqrEpsilon, so pass the tolerance squared: a tolerance of
    /// 0.01 needs 0.0001.
    /// </summary>
    public bool IsEqual(Vector3D compareTo, double sqrEpsilon)
    {
        double x = this.x - compareTo.x;
        double y = this.y - compareTo.y;
        double z = this.z - compareTo.z;
        return x * x + y * y + z * z <= sqrEpsilon;
    }

    public Vector3D Scaled(double scale)
    {
        return Vec3Create(x * scale, y * scale, z * scale);
    }

    /// <summary>
    /// Turns the XY part a quarter turn clockwise and keeps z: (1,0,5) becomes (0,-1,5).
    /// </summary>
    public Vector3D OrthogonalInXY()
    {
        return Vec3Create(y, -x, z);
    }

    /// <summary>
    /// Returns a new list on every read, so editing it does not change the vector.
    /// </summary>
    public List<double> AsDoubleTriplet
    {
        get
        {
            return new List<double> { x, y, z };
        }
    }

    /// <summary>
    /// Offsets are added before scaling: x 1 with offset 2 and scale 3 gives 9.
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
    /// Ignores the instance and returns the signed area of the triangle's projection onto XY by the
    /// shoelace formula, positive for counter-clockwise order: (0,0), (1,0), (0,1) gives 0.5.
    /// </summary>
    public double Area(Vector3D v1, Vector3D v2, Vector3D v3)
    {
        return (v1.x * v2.y + v1.y * v3.x + v2.x * v3.y - v1.x * v3.y - v1.y * v2.x - v2.y * v3.x) / 2;
    }

    ///
    /// Normalize
    ///
    public void Normalize()
    {
        // Scales by the reciprocal length. A zero vector gives 1/0, which is infinity, and 0 times
        // infinity makes every component NaN.
        var r = 1.0 / Vec3Length(this);
        x *= r;
        y *= r;
        z *= r;
    }

    ///
    /// Normalized
    ///
    public Vector3D Normalized()
    {
        // Normalizes a copy, leaving this vector unchanged.
        Vector3D res = Vec3Create(this);
        res.Normalize();
        return res;
    }

    /// <summary>
    /// With sin 1 and cos 0, (0,1,0) becomes (0,0,-1), so positive angles turn Y toward -Z.
    /// </summary>
    public void RotateByX(double sin, double cos)
    {
        var newZ = z * cos - y * sin;
        var newY = z * sin + y * cos;
        z = newZ;
        y = newY;
    }

    /// <summary>
    /// With sin 1 and cos 0, (1,0,0) becomes (0,0,-1), so positive angles turn X toward -Z and Z
    /// toward +X.
    /// </summary>
    public void RotateByY(double sin, double cos)
    {
        var newX = x * cos + z * sin;
        var newZ = -x * sin + z * cos;
        x = newX;
        z = newZ;
    }

    /// <summary>
    /// With sin 1 and cos 0, (1,0,0) becomes (0,1,0), so positive angles turn X toward +Y.
    /// </summary>
    public void RotateByZ(double sin, double cos)
    {
        var newX = x * cos - y * sin;
        var newY = x * sin + y * cos;
        x = newX;
        y = newY;
    }

    /// <summary>
    /// Rotates a copy. sin and cos are used as given, so they must belong to the same angle for the
    /// length to be kept.
    /// </summary>
    public Vector3D RotatedByX(double sin, double cos)
    {
        var point = Vec3Create(this);
        point.RotateByX(sin, cos);
        return point;
    }

    public Vector3D RotatedByY(double sin, double cos)
    {
        var point = Vec3Create(this);
        point.RotateByY(sin, cos);
        return point;
    }

    public Vector3D RotatedByZ(double sin, double cos)
    {
        var point = Vec3Create(this);
        point.RotateByZ(sin, cos);
        return point;
    }

    public double X
    {
        get
        {
            return x;
        }
        set
        {
            x = value;
        }
    }

    public double Y
    {
        get
        {
            return y;
        }
        set
        {
            y = value;
        }
    }

    public double Z
    {
        get
        {
            return z;
        }
        set
        {
            z = value;
        }
    }
}
