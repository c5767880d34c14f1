namespace Melnotro.Importers.Allegro.FileReader.Exporter;

/// <summary>
/// A 3x2 floating point matrix type.
/// </summary>
public struct Matrix3x2D
{
    /// <summary>
    /// The value.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The value is (0 , 0) coordinates of the matrix.
    /// </para>
    /// </remarks>
    /// <value>
    /// The value.
    /// </value>
    public double M11;
    /// <summary>
    /// The value.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The value is (0 , 1) coordinates of the matrix.
    /// </para>
    /// </remarks>
    /// <value>
    /// The value.
    /// </value>
    public double M12;
    /// <summary>
    /// The value.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The value is (1 , 0) coordinates of the matrix.
    /// </para>
    /// </remarks>
    /// <value>
    /// The value.
    /// </value>
    public double M21;
    /// <summary>
    /// The value.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The value is (1 , 1) coordinates of the matrix.
    /// </para>
    /// </remarks>
    /// <value>
    /// The value.
    /// </value>
    public double M22;
    /// <summary>
    /// The value.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The value is (2 , 0) coordinates of the matrix.
    /// </para>
    /// </remarks>
    /// <value>
    /// The value.
    /// </value>
    public double M31;
    /// <summary>
    /// The value.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The value is (2 , 1) coordinates of the matrix.
    /// </para>
    /// </remarks>
    /// <value>
    /// The value.
    /// </value>
    public double M32;

    /// <summary>
    /// Creates a Matrix3x2 from the given translation component.
    /// </summary>
    /// <param name="positionX">The x translation position.</param>
    /// <param name="positionY">The y translation position.</param>
    /// <returns>
    /// The translation matrix.
    /// </returns>
    public static Matrix3x2D CreateTranslation(double positionX, double positionY)
    {
        // The translation sits in the third row (M31, M32), so points are treated as row vectors
        // multiplied on the left.
        return new()
        {
            M11 = 1,
            M12 = 0,
            M21 = 0,
            M22 = 1,
            M31 = positionX,
            M32 = positionY
        };
    }

    /// <summary>
    /// Creates a Matrix3x2 from the given scaling component.
    /// </summary>
    /// <param name="scaleX">The x scaling component.</param>
    /// <param name="scaleY">The y scaling component.</param>
    /// <returns>
    /// The scaling matrix.
    /// </returns>
    public static Matrix3x2D CreateScale(double scaleX, double scaleY)
    {
        return new()
        {
            M11 = scaleX,
            M12 = 0,
            M21 = 0,
            M22 = scaleY,
            M31 = 0,
            M32 = 0
        };
    }

    /// <summary>
    /// Creates a <see cref="Matrix3x2D" /> from the counterclockwise rotation around the origin (0,0).
    /// </summary>
    /// <param name="radians">The angle of rotation in radians. This angle is measured counterclockwise.</param>
    /// <returns>
    /// The rotation matrix.
    /// </returns>
    public static Matrix3x2D CreateRotation(double radians)
    {
        // Reduces the angle to the range -pi to pi, so the exact-value checks below catch
        // multiples of a quarter turn.
        radians = Math.IEEERemainder(radians, Math.PI * 2);

        // The tolerance is about one thousandth of a degree in radians. The bounds use float pi,
        // so angles only that close to a quarter turn snap to exact values.
        const float epsilon = 1.74532943e-05f;
        double sin;
        double cos;

        // Exact 0, 1 and -1 here keep axis-aligned rotations free of tiny rounding errors, which
        // would otherwise turn up in exported coordinates.
        if (radians is > -epsilon and < epsilon)
        {
            cos = 1.0;
            sin = 0.0;
        }
        else if (radians is > (float)Math.PI / 2 - epsilon and < (float)Math.PI / 2 + epsilon)
        {
            // If radians is pi/2, we know that cos(radians) = 0.
            cos = 0.0;
            sin = 1.0;
        }
        else if (radians is < -(float)Math.PI + epsilon or > (float)Math.PI - epsilon)
        {
            // If radians is -pi or +pi, we know that cos(radians) = -1.
            cos = -1.0;
            sin = 0.0;
        }
        else if (radians is > -(float)Math.PI / 2 - epsilon and < -(float)Math.PI / 2 + epsilon)
        {
            cos = 0.0;
            sin = -1.0;
        }
        else
        {
            cos = Math.Cos(radians);
            sin = Math.Sin(radians);
        }

        // With row vectors, this layout turns a point counterclockwise: (1, 0) rotated by pi/2
        // gives (0, 1).
        return new()
        {
            M11 = cos,
            M12 = sin,
            M21 = -sin,
            M22 = cos,
            M31 = 0.0,
            M32 = 0.0
        };
    }

    /// <summary>
    /// Multiplies two matrices together to create a new matrix.
    /// </summary>
    /// <param name="value1">The first source matrix.</param>
    /// <param name="value2">The second source matrix.</param>
    /// <returns>The product matrix.</returns>
    public static Matrix3x2D operator *(Matrix3x2D value1, Matrix3x2D value2)
    {
        // The product applies value1 first, then value2. Translation then rotation moves a point
        // before turning it about the origin, and the reverse order gives a different result.
        Matrix3x2D m;

        m.M11 = value1.M11 * value2.M11 + value1.M12 * value2.M21;
        m.M12 = value1.M11 * value2.M12 + value1.M12 * value2.M22;
        m.M21 = value1.M21 * value2.M11 + value1.M22 * value2.M21;
        m.M22 = value1.M21 * value2.M12 + value1.M22 * value2.M22;
        // The third row takes value2's translation as is, since the implied third column is (0, 0,
        // 1).
        m.M31 = value1.M31 * value2.M11 + value1.M32 * value2.M21 + value2.M31;
        m.M32 = value1.M31 * value2.M12 + value1.M32 * value2.M22 + value2.M32;
        return m;
    }
}
