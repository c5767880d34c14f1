using System.Linq;
using System.Runtime.InteropServices;

namespace Rt_ComponentValidation;

public class Consts
{
}

/// <summary>
/// A set of TFileLessViolationKind values packed into RawData. Every operation goes through
/// Basic.SetConverter, and a default instance holds no array until one is assigned.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TFileLessViolationKinds
{
    /// <summary>
    /// The set is marshalled to unmanaged code as one fixed 4-byte block inline in the struct; a
    /// RawData array of any other length does not match this declared layout.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public byte[] RawData;

    #region Constructors

    /// <summary>
    /// <extract file="Interfaces/SetOperations.cs">
    /// <include file="SetOperationsDocComments.xml" path="docs/members[@name='SetWrapper']/SetWrapper/let/*"/>
    /// </extract>
    /// </summary>
    public TFileLessViolationKinds(params TFileLessViolationKind[] values) => RawData = Basic.SetConverter<TFileLessViolationKind>.SetToByteArray(values);

    /// <summary>
    /// <extract file="Interfaces/SetOperations.cs">
    /// <include file="SetOperationsDocComments.xml" path="docs/members[@name='SetWrapper']/Convert/let/*"/>
    /// </extract>
    /// </summary>
    public static implicit operator TFileLessViolationKinds(Basic.SetWrapper<TFileLessViolationKind> source) =>
        new TFileLessViolationKinds
        {
            RawData = source.RawData
        };
    #endregion

    // NOSONAR -- This class only wraps operators.
    #region Comparison

    public static bool operator ==(TFileLessViolationKinds left, TFileLessViolationKinds right)
        => left.Equals(right);

    /// <summary>
    /// Both operators go through Equals, so the unallocated rule below applies to them too.
    /// </summary>
    public static bool operator !=(TFileLessViolationKinds left, TFileLessViolationKinds right)
        => !left.Equals(right);

    /// <summary>
    /// <extract file="Interfaces/SetOperations.cs">
    /// <include file="SetOperationsDocComments.xml" path="docs/members[@name='Operator_Union']/operator_Union/*"/>
    /// </extract>
    /// </summary>
    public static TFileLessViolationKinds operator +(TFileLessViolationKinds left, TFileLessViolationKinds right)
    {
        // The new value starts with RawData null. The converter assigns it through the ref
        // argument, so the result is only allocated once the call returns.
        var result = new TFileLessViolationKinds();
        Basic.SetConverter<TFileLessViolationKind>.Union(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    /// <summary>
    /// <extract file="Interfaces/SetOperations.cs">
    /// <include file="SetOperationsDocComments.xml" path="docs/members[@name='Operator_Except']/operator_Except/*"/>
    /// </extract>
    /// </summary>
    public static TFileLessViolationKinds operator -(TFileLessViolationKinds left, TFileLessViolationKinds right)
    {
        // As with union, the result stays unallocated until the converter writes RawData; the same
        // holds for intersect below.
        var result = new TFileLessViolationKinds();
        Basic.SetConverter<TFileLessViolationKind>.Except(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    /// <summary>
    /// <extract file="Interfaces/SetOperations.cs">
    /// <include file="SetOperationsDocComments.xml" path="docs/members[@name='Operator_Intersect']/operator_Intersect/*"/>
    /// </extract>
    /// </summary>
    public static TFileLessViolationKinds operator *(TFileLessViolationKinds left, TFileLessViolationKinds right)
    {
        var result = new TFileLessViolationKinds();
        Basic.SetConverter<TFileLessViolationKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
        return result;
    }
    #endregion

    #region interface methods
    /// <summary>
    /// Sets the specified value in this set.
    /// All other values remain untouched.
    /// </summary>
    /// <param name="value">The value to set.</param>
    public void Set(TFileLessViolationKind value) => Basic.SetConverter<TFileLessViolationKind>.SetValue(value, ref RawData);

    /// <summary>
    /// Unsets the specified value from this set.
    /// All other values remain untouched.
    /// </summary>
    /// <param name="value">The value to unset.</param>
    public void Unset(TFileLessViolationKind value) => Basic.SetConverter<TFileLessViolationKind>.UnsetValue(value, ref RawData);

    /// <summary>
    /// <extract file="Interfaces/SetOperations.cs">
    /// <include file="SetOperationsDocComments.xml" path="docs/members[@name='SetWrapper']/GetValues/let/*"/>
    /// </extract>
    /// </summary>
    public TFileLessViolationKind[] GetValues() => Basic.SetConverter<TFileLessViolationKind>.ByteArrayToSet(RawData);

    /// <summary>
    /// <extract file="Interfaces/SetOperations.cs">
    /// <include file="SetOperationsDocComments.xml" path="docs/members[@name='SetWrapper']/ContainsValue/let/*"/>
    /// </extract>
    /// </summary>
    public bool ContainsValue(TFileLessViolationKind value) => Basic.SetConverter<TFileLessViolationKind>.ContainsValue((byte)value, RawData);
    #endregion

    #region public properties/methods

    /// <summary>
    /// Gets the value indicating, whether inner <code>byte[]</code> is assigned.
    /// </summary>
    public bool Allocated => RawData != null;
    #endregion

    #region Object overrides

    /// <summary>
    /// Overridden type-safe comparison method.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        // Only a boxed TFileLessViolationKinds can match, and any other type gives false. The
        // typed Equals then applies the allocation rule.
        return (obj is TFileLessViolationKinds) && Equals((TFileLessViolationKinds)obj);
    }

    /// <summary>
    /// Type-safe comparison method.
    /// </summary>
    public bool Equals(TFileLessViolationKinds value)
    {
        // Two unallocated sets never compare equal, not even a default value with itself, so ==
        // and != on fresh or default instances report unequal.
        if (!Allocated || !value.Allocated)
        {
            return false;
        }

        return RawDataEquals(value.RawData);
    }

    /// <summary>
    /// Overridden hash-code getter.
    /// </summary>
    public override int GetHashCode()
    {
        // An unallocated set hashes to 0. Since it never equals anything, the value only has to be
        // stable.
        if (!Allocated)
        {
            return 0;
        }

        unchecked
        {
            // Multiplication binds tighter than XOR, so each step is (current * 397) ^ item.
            // Starting from 495 with a first byte of 1: 495 * 397 = 196515, and XOR 1 gives
            // 196514. Later steps overflow int, and unchecked makes them wrap instead of throwing
            // in checked builds. Byte order changes the result.
            return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }
    }

    #endregion

    #region private methods

    /// <summary>
    /// <extract file="Interfaces/SetOperations.cs">
    /// <include file="SetOperationsDocComments.xml" path="docs/members[@name='SetWrapper']/Compare/let/*"/>
    /// </extract>
    /// </summary>
    private bool RawDataEquals(byte[] value)
    {
        // Different lengths mean different sets here, and this check also keeps value[index] below
        // inside the bounds of value.
        if (RawData.Length != value.Length)
        {
            return false;
        }

        // Compares byte by byte in index order; the sets are equal only when no position differs.
        return !RawData.Where((item, index) => item != value[index])
            .Any();
    }
    #endregion
}
