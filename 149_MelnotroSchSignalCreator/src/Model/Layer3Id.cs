/*
 * Wraps a GUID as the identifier of layer-3 objects, with equality, ordering and hashing all
 * delegated to the GUID.
 */
using System; 
using System.Diagnostics; 
using System.Runtime.InteropServices; 

namespace Melnotro.Sch.SignalCreator.Model;

/// <summary>
/// A structure to provide for unique id in Signal Creator's layer 3.
/// </summary>
[StructLayout(LayoutKind.Auto)]
[DebuggerDisplay("{Id.ToString()}")]
public readonly struct Layer3Id : IComparable,
                                  IComparable<Layer3Id>,
                                  IEquatable<Layer3Id>
{
    public static readonly Layer3Id Empty = new(Guid.Empty);

    /// <summary>
    /// The underlying id value.
    /// </summary>
    private Guid Id { get; }


    public Layer3Id(Guid id)
    {
        Id = id;
    }

    /// <summary>
    /// Each call yields a new random GUID; Layer3ObjectBase.InitId uses it to give an object a
    /// fresh id.
    /// </summary>
    public static Layer3Id Create()
    {
        return new Layer3Id(Guid.NewGuid());
    }

    /// <summary>
    /// Check if values are exactly the same.
    /// </summary>
    public static bool operator ==(Layer3Id a, Layer3Id b) => a.Id == b.Id;

    /// <summary>
    /// Check if values are different.
    /// </summary>
    public static bool operator !=(Layer3Id a, Layer3Id b) => a.Id != b.Id;

    public override string ToString()
    {
        return Id.ToString();
    }

    /// <summary>
    /// Every id sorts after null (the method returns 1); an argument of any type other than
    /// Layer3Id throws ArgumentException.
    /// </summary>
    public int CompareTo(object obj)
    {
        if (obj == null)
        {
            return 1;
        }

        if (obj is Layer3Id id)
        {
            return Id.CompareTo(id.Id);
        }

        throw new ArgumentException("obj must be Layer3Id");
    }

    /// <summary>
    /// Gives the same ordering as the GUID's own CompareTo.
    /// </summary>
    public int CompareTo(Layer3Id other)
    {
        return Id.CompareTo(other.Id);
    }

    /// <summary>
    /// Null gives false, a Layer3Id is compared by its GUID, and an argument of any other type
    /// throws ArgumentException instead of returning false.
    /// </summary>
    public override bool Equals(object o)
    {
        if (o == null)
        {
            return false;
        }

        if (o is Layer3Id id)
        {
            return Id.Equals(id.Id);
        }

        throw new ArgumentException("obj must be Layer3Id");
    }

    public bool Equals(Layer3Id other)
    {
        return Id.Equals(other.Id);
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }
}
