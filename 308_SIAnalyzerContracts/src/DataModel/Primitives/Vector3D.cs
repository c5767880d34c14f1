/*
 * Holds a mutable 3D point with helpers for creating it and measuring distance.
 */
using System;

namespace SIAnalyzer.Contracts.DataModel.Primitives;

/// <summary>
/// A point or vector in space, in mils.
/// </summary>
public struct Vector3D
{
    public double X;
    public double Y;
    public double Z;

    public static Vector3D Vec3Create(double x, double y, double z) => new Vector3D { X = x, Y = y, Z = z };

    /// <summary>
    /// Skips the square root, e.g. (0,0,0) to (1,2,2) gives 9, and Vec3Distance then gives 3.
    /// </summary>
    public static double Vec3SqrDistance(Vector3D a, Vector3D b)
    {
        var dx = a.X - b.X;
        var dy = a.Y - b.Y;
        var dz = a.Z - b.Z;
        return dx * dx + dy * dy + dz * dz;
    }

    public static double Vec3Distance(Vector3D a, Vector3D b) => Math.Sqrt(Vec3SqrDistance(a, b));
}
