using System;

namespace SimView;

/// <summary>
/// One value from the simulation data.
/// </summary>
/// <remarks>
/// This implementation is backed by a double precision floating point number.
/// </remarks>
public struct TDataValue
{
    private readonly double value;

    /// <summary>
    /// Initializes a new instance of the <see cref="TDataValue"/> struct.
    /// </summary>
    /// <param name="value">The underlying value.</param>
    private TDataValue(double value)
    {
        this.value = value;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TDataValue"/> struct.
    /// </summary>
    /// <param name="value">The underlying value.</param>
    [Obsolete("Possible loss of precision", true)]
    public static implicit operator TDataValue(float value) => new TDataValue(value);

    /// <summary>
    /// Initializes a new instance of the <see cref="TDataValue"/> struct.
    /// </summary>
    /// <param name="value">The underlying value.</param>
    public static implicit operator TDataValue(double value) => new TDataValue(value);

    /// <summary>
    /// Retrieves the underlying value from the specified instance.
    /// </summary>
    /// <param name="point">An instance of <see cref="TDataValue"/>.</param>
    /// <returns>
    /// The underlying numeric value.
    /// </returns>
    public static implicit operator double(TDataValue point) => point.value;
}
