/*
 * Conductor layer that adds a press orientation, Above by default, to a layer's name and
 * thickness. Equality, hashing and cloning all include the orientation, and RevertOrientation
 * flips it, which TLConfig.MirrorV uses on every cloned conductor.
 */
using System;

namespace Melnotro.ImpedanceCalculator;

public class TLConductor : TLLayer, ICloneable
{
    public enum Orientation
    {
        Above,
        Below
    }

    public TLConductor()
    {
        this.PressOrientation = Orientation.Above;
    }

    public Orientation PressOrientation { get; set; }

    /// <summary>
    /// A non-conductor is never equal; otherwise name and thickness are checked by the base class,
    /// then orientation.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj is null || !(obj is TLConductor))
        {
            return false;
        }

        TLConductor input = (TLConductor)obj;

        if (!base.Equals(obj))
        {
            return false;
        }

        return this.PressOrientation.Equals(input.PressOrientation);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode() ^ this.PressOrientation.GetHashCode();
    }

    /// <summary>
    /// Returns a new instance typed as TLLayer, so callers cast back to TLConductor.
    /// </summary>
    public override TLLayer Clone()
    {
        return new TLConductor()
        {
            Name = this.Name,
            Thickness = this.Thickness,
            PressOrientation = this.PressOrientation
        };
    }

    object ICloneable.Clone()
    {
        return this.Clone();
    }

    public void RevertOrientation()
    {
        switch (this.PressOrientation)
        {
            case Orientation.Above:
                this.PressOrientation = Orientation.Below; break;
            case Orientation.Below:
                this.PressOrientation = Orientation.Above; break;
            default:
                break;
        }
    }
}
