/*
 * Holds an immutable complex value with addition, subtraction and scaling by a real factor.
 */
using System;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// A complex value of an S-parameter.
/// </summary>
public readonly struct ComplexNumber
{
    public ComplexNumber(double real, double imaginary)
    {
        Real = real;
        Imaginary = imaginary;
    }

    public double Real { get; }

    public double Imaginary { get; }

    /// <summary>
    /// Modulus, e.g. (3, 4) gives 5.
    /// </summary>
    public double Magnitude => Math.Sqrt(Real * Real + Imaginary * Imaginary);

    public static ComplexNumber operator +(ComplexNumber a, ComplexNumber b) => new ComplexNumber(a.Real + b.Real, a.Imaginary + b.Imaginary);

    public static ComplexNumber operator -(ComplexNumber a, ComplexNumber b) => new ComplexNumber(a.Real - b.Real, a.Imaginary - b.Imaginary);

    /// <summary>
    /// Only the factor-first order is defined: k * c compiles, c * k does not.
    /// </summary>
    public static ComplexNumber operator *(double k, ComplexNumber c) => new ComplexNumber(k * c.Real, k * c.Imaginary);
}
