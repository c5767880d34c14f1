/*
 * Signal trace: a conductor layer plus a base width, an etch factor and side clearances, from
 * which the etched width is derived on each read. AtTop and EtchedWidth are computed from the
 * conductor, so changing its thickness or orientation changes them. Equality compares these
 * derived values rather than the etch factor itself, and Clone gives the copy its own conductor.
 */
using System;
using Melnotro.Data.Dimensional;

namespace Melnotro.ImpedanceCalculator;

/// <summary>
/// Describes a signal trace inside a layer stack structure.
/// </summary>
public class TLSignalTrace : ICloneable
{
    public TLSignalTrace()
    {
        Conductor = new TLConductor();
        BaseWidth = LengthValue.Zero;
        // Under double division thickness over an infinite factor is zero, so the etched width
        // starts out equal to the base width.
        EtchFactor = double.PositiveInfinity;
        ClearanceLeft = LengthValue.Zero;
        ClearanceRight = LengthValue.Zero;
    }

    /// <summary>
    /// Subtracts twice the thickness over the etch factor from the base width: base 10, thickness 2
    /// and factor 4 give 10 - 2 * 0.5 = 9; a negative result is clamped to zero in the base width's
    /// unit.
    /// </summary>
    public static LengthValue GetEtchedTraceWidth(LengthValue baseWidth, LengthValue traceHeight, double etchFactor)
    {
        var etchedWidth = baseWidth - 2 * (traceHeight / etchFactor);
        if (etchedWidth.Value < 0)
        {
            etchedWidth = new LengthValue(0, baseWidth.Unit);
        }
        return etchedWidth;
    }

    public TLConductor Conductor { get; set; }

    public bool AtTop { get { return Conductor.PressOrientation == TLConductor.Orientation.Above; } }

    public LengthValue BaseWidth { get; set; }

    public double EtchFactor { get; set; }

    public LengthValue EtchedWidth { get { return GetEtchedTraceWidth(BaseWidth, Conductor.Thickness, EtchFactor); } }

    public LengthValue ClearanceLeft { get; set; }

    public LengthValue ClearanceRight { get; set; }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj is null || !(obj is TLSignalTrace))
        {
            return false;
        }

        TLSignalTrace input = (TLSignalTrace)obj;

        if (!object.Equals(Conductor, input.Conductor))
        {
            return false;
        }
        if (!AtTop.Equals(input.AtTop))
        {
            return false;
        }
        if (!BaseWidth.Equals(input.BaseWidth))
        {
            return false;
        }
        if (!EtchedWidth.Equals(input.EtchedWidth))
        {
            return false;
        }

        if (!ClearanceLeft.Equals(input.ClearanceLeft))
        {
            return false;
        }

        if (!ClearanceRight.Equals(input.ClearanceRight))
        {
            return false;
        }

        return true;
    }

    public override int GetHashCode()
    {
        return (Conductor?.GetHashCode() ?? 0) ^
            AtTop.GetHashCode() ^
            BaseWidth.GetHashCode() ^
            EtchedWidth.GetHashCode() ^
            ClearanceLeft.GetHashCode() ^
            ClearanceRight.GetHashCode();
    }


    /// <summary>
    /// The conductor is cloned rather than shared, so flipping the copy's orientation leaves the
    /// original untouched.
    /// </summary>
    public TLSignalTrace Clone()
    {
        return new TLSignalTrace()
        {
            Conductor = Conductor.Clone() as TLConductor,
            BaseWidth = BaseWidth,
            EtchFactor = EtchFactor,
            ClearanceLeft = ClearanceLeft,
            ClearanceRight = ClearanceRight,
        };
    }

    object ICloneable.Clone()
    {
        return this.Clone();
    }
}
