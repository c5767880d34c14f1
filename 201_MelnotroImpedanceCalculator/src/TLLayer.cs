/*
 * Base layer with a name and a thickness, compared by value; subclasses extend Equals, GetHashCode
 * and the virtual Clone with their own fields.
 */
using Melnotro.Data.Dimensional;
using System;

namespace Melnotro.ImpedanceCalculator;

/// <summary>
/// Describes a layer inside of a layer stack structure.
/// </summary>
public class TLLayer : ICloneable
{
    /// <summary>
    /// Name starts empty rather than null, since Equals and GetHashCode call members on it.
    /// </summary>
    public TLLayer()
    {
        Name = "";
        Thickness = LengthValue.Zero;
    }

    public string Name { get; set; }

    public LengthValue Thickness { get; set; }

    /// <summary>
    /// Two nulls are equal and a null left side never equals an object; otherwise the left
    /// operand's overridden Equals decides, so a conductor on the left rejects a plain layer.
    /// </summary>
    public static bool operator ==(TLLayer layer1, TLLayer layer2)
    {
        if (layer1 is null)
        {
            if (layer2 is null)
            {
                return true;
            }

            return false;
        }

        return layer1.Equals(layer2);
    }

    public static bool operator !=(TLLayer layer1, TLLayer layer2)
    {
        return !(layer1 == layer2);
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj is null || !(obj is TLLayer))
        {
            return false;
        }

        TLLayer input = (TLLayer)obj;


        if (!Thickness.Equals(input.Thickness))
        {
            return false;
        }

        if (!Name.Equals(input.Name))
        {
            return false;
        }

        return true;
    }

    public override int GetHashCode()
    {
        return Thickness.GetHashCode() ^ Name.GetHashCode();
    }

    public virtual TLLayer Clone()
    {
        return new TLLayer()
        {
            Name = this.Name,
            Thickness = this.Thickness,
        };
    }

    object ICloneable.Clone()
    {
        return Clone();
    }
}
