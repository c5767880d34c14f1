/*
 * Dielectric layer that adds a dielectric constant, a loss, a frequency and a coating flag to the
 * layer's name and thickness. New instances start at zero thickness, a constant of 1, and zero
 * loss and frequency. Equality, hashing and Clone cover every one of these fields.
 */
using Melnotro.Data.Dimensional;
using System;

namespace Melnotro.ImpedanceCalculator;

public class TLDielectric : TLLayer, ICloneable
{
    public TLDielectric()
    {
        Thickness = LengthValue.Zero;
        DielectricConstant = 1;
        DielectricLoss = 0;
        Frequency = 0;
    }

    public double DielectricConstant { get; set; }

    public double DielectricLoss { get; set; }

    public double Frequency { get; set; }

    /// <summary>
    /// Coating determines whether this dielectric is a mask or plating.
    /// </summary>
    public bool IsCoating { get; set; }

    /// <summary>
    /// Rejects non-dielectrics, then checks the base name and thickness before the four dielectric
    /// fields; double.Equals treats two NaN values as equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj is null || !(obj is TLDielectric))
        {
            return false;
        }

        TLDielectric input = (TLDielectric)obj;

        if (!base.Equals(obj))
        {
            return false;
        }

        if (!this.DielectricConstant.Equals(input.DielectricConstant))
        {
            return false;
        }

        if (!DielectricLoss.Equals(input.DielectricLoss))
        {
            return false;
        }

        if (!IsCoating.Equals(input.IsCoating))
        {
            return false;
        }

        if (!Frequency.Equals(input.Frequency))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// XOR of the same fields that Equals compares, so equal dielectrics hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode() ^
               DielectricConstant.GetHashCode() ^
               DielectricLoss.GetHashCode() ^
               IsCoating.GetHashCode() ^
               Frequency.GetHashCode();
    }

    /// <summary>
    /// Copies every field, including IsCoating, into a new instance returned as TLLayer.
    /// </summary>
    public override TLLayer Clone()
    {
        return new TLDielectric()
        {
            Name = this.Name,
            Thickness = this.Thickness,
            DielectricConstant = this.DielectricConstant,
            DielectricLoss = this.DielectricLoss,
            Frequency = this.Frequency,
            IsCoating = this.IsCoating
        };
    }

    object ICloneable.Clone()
    {
        return this.Clone();
    }
}
