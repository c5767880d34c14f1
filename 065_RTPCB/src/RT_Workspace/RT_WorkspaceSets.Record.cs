/*
 * Stores sets of enum values as raw byte arrays that are marshalled inline at a fixed size, with
 * one struct per enum type and the same members on each. Every set operation hands RawData to the
 * generic SetConverter helper. Constructors build the array from params values. The + - *
 * operators give SetConverter a fresh result whose array it fills by ref, and Set/Unset pass the
 * field itself by ref. Equality and hashing compare the bytes directly, and a struct whose array
 * is null is unequal to everything, itself included. Three classes derive from SetReference<T> and
 * convert implicitly to a nested Data struct that carries only a pointer, from which values are
 * read back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

#nullable disable
#pragma warning disable CS1591

namespace RT_Workspace
{
  /// <summary>
  /// Holds a TTemplateKind set as raw bytes. A default instance has RawData null, so Allocated is
  /// false until a constructor or the SetWrapper conversion assigns an array.
  /// </summary>
  public struct TTemplateKindSet
  {
    /// <summary>
    /// SizeConst fixes the marshalled form at 4 bytes inline in the containing native structure;
    /// equality and hashing below look only at the managed array.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public byte[] RawData;

    /// <summary>
    /// Because of params, callers can write new TTemplateKindSet(a, b) or pass an array; with no
    /// arguments the helper receives an empty array, not null.
    /// </summary>
    public TTemplateKindSet(params TTemplateKind[] values)
    {
      this.RawData = SetConverter<TTemplateKind>.SetToByteArray(values);
    }

    /// <summary>
    /// Lets a SetWrapper&lt;TTemplateKind&gt; be used wherever this struct is expected; RawData is
    /// the only state carried over.
    /// </summary>
    public static implicit operator TTemplateKindSet(SetWrapper<TTemplateKind> source)
    {
      return new TTemplateKindSet() { RawData = source.RawData };
    }

    /// <summary>
    /// Goes through Equals, so two default instances compare unequal, and a default instance is
    /// even != to itself.
    /// </summary>
    public static bool operator ==(TTemplateKindSet left, TTemplateKindSet right) => left.Equals(right);

    public static bool operator !=(TTemplateKindSet left, TTemplateKindSet right) => !left.Equals(right);

    /// <summary>
    /// The result starts with RawData null and is passed by ref so SetConverter can assign the
    /// combined array. The operands are copied structs, but their arrays are references, so the
    /// helper works on the operands' live arrays.
    /// </summary>
    public static TTemplateKindSet operator +(TTemplateKindSet left, TTemplateKindSet right)
    {
      TTemplateKindSet result = new TTemplateKindSet();
      SetConverter<TTemplateKind>.Union(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    /// <summary>
    /// Same pattern as +, but through Except with left passed before right, so swapping the
    /// operands changes the call.
    /// </summary>
    public static TTemplateKindSet operator -(TTemplateKindSet left, TTemplateKindSet right)
    {
      TTemplateKindSet result = new TTemplateKindSet();
      SetConverter<TTemplateKind>.Except(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    /// <summary>
    /// Same pattern again, through Intersect; two default operands reach the helper as two null
    /// arrays.
    /// </summary>
    public static TTemplateKindSet operator *(TTemplateKindSet left, TTemplateKindSet right)
    {
      TTemplateKindSet result = new TTemplateKindSet();
      SetConverter<TTemplateKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    /// <summary>
    /// Mutates this instance: RawData is passed by ref, so the helper may write into the array or
    /// replace it. Struct copies share the array reference, so whether other copies see the change
    /// depends on which of the two the helper does. Calling this on a readonly field, or on a value
    /// returned by a property, acts on a temporary copy and the change is lost.
    /// </summary>
    public void Set(TTemplateKind value)
    {
      SetConverter<TTemplateKind>.SetValue(value, ref this.RawData);
    }

    /// <summary>
    /// Mirror of Set through UnsetValue, with the same rules for copies and readonly fields.
    /// </summary>
    public void Unset(TTemplateKind value)
    {
      SetConverter<TTemplateKind>.UnsetValue(value, ref this.RawData);
    }

    /// <summary>
    /// Decodes RawData back into enum values through the helper; for a default instance the helper
    /// is given null.
    /// </summary>
    public TTemplateKind[] GetValues()
    {
      return SetConverter<TTemplateKind>.ByteArrayToSet(this.RawData);
    }

    /// <summary>
    /// The enum is cast to byte before the lookup, so the helper sees only the low eight bits of
    /// the value.
    /// </summary>
    public bool ContainsValue(TTemplateKind value)
    {
      return SetConverter<TTemplateKind>.ContainsValue((byte) value, this.RawData);
    }

    /// <summary>
    /// Null and boxed values of any other type give false; a boxed value of this exact struct type
    /// is unboxed and compared by the typed overload.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null && obj is TTemplateKindSet && this.Equals((TTemplateKindSet) obj);
    }

    /// <summary>
    /// Both sides must be allocated before bytes are compared; this guard is what lets
    /// RawDataEquals index both arrays without null checks. Arrays of different lengths are unequal
    /// whatever values they decode to.
    /// </summary>
    public bool Equals(TTemplateKindSet value)
    {
      return this.Allocated && value.Allocated && this.RawDataEquals(value.RawData);
    }

    /// <summary>
    /// Unallocated sets hash to 0. Otherwise the bytes are folded from seed 495 as current*397 XOR
    /// byte, with * binding tighter than ^. For bytes {1, 2}: 495*397 = 196515, ^1 = 196514, *397 =
    /// 78016058, ^2 = 78016056. Equal sets have identical bytes, so they share a hash.
    /// </summary>
    public override int GetHashCode()
    {
      return !this.Allocated ? 0 : this.RawData.Aggregate<byte, int>(495, (current, item) => current * 397 ^ (int) item);
    }

    /// <summary>
    /// True as soon as RawData refers to an array, even an empty one.
    /// </summary>
    public bool Allocated => this.RawData != null;

    /// <summary>
    /// Precondition: both arrays are non-null, which Equals ensures. Length is checked first so
    /// that value[index] stays in range; Any stops at the first differing byte.
    /// </summary>
    private bool RawDataEquals(byte[] value)
    {
      return this.RawData.Length == value.Length && !this.RawData.Where<byte>((item, index) => (int) item != (int) value[index]).Any<byte>();
    }
  }

  /// <summary>
  /// Same members and rules as TTemplateKindSet, over TSystemParameterKind.
  /// </summary>
  public struct TSystemParameterKindSet
  {
    /// <summary>
    /// Marshalled as 5 bytes inline.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] RawData;

    public TSystemParameterKindSet(params TSystemParameterKind[] values)
    {
      this.RawData = SetConverter<TSystemParameterKind>.SetToByteArray(values);
    }

    /// <summary>
    /// Builds a fresh struct around the wrapper's RawData; the struct has no other field to fill.
    /// </summary>
    public static implicit operator TSystemParameterKindSet(
      SetWrapper<TSystemParameterKind> source)
    {
      return new TSystemParameterKindSet() { RawData = source.RawData };
    }

    /// <summary>
    /// Two default instances are unequal here too, because Equals requires both arrays to be
    /// allocated.
    /// </summary>
    public static bool operator ==(TSystemParameterKindSet left, TSystemParameterKindSet right)
    {
      return left.Equals(right);
    }

    public static bool operator !=(TSystemParameterKindSet left, TSystemParameterKindSet right)
    {
      return !left.Equals(right);
    }

    /// <summary>
    /// Result RawData starts null and is filled by Union through the ref argument.
    /// </summary>
    public static TSystemParameterKindSet operator +(
      TSystemParameterKindSet left,
      TSystemParameterKindSet right)
    {
      TSystemParameterKindSet result = new TSystemParameterKindSet();
      SetConverter<TSystemParameterKind>.Union(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    /// <summary>
    /// Except receives left before right, so operand order matters.
    /// </summary>
    public static TSystemParameterKindSet operator -(
      TSystemParameterKindSet left,
      TSystemParameterKindSet right)
    {
      TSystemParameterKindSet result = new TSystemParameterKindSet();
      SetConverter<TSystemParameterKind>.Except(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TSystemParameterKindSet operator *(
      TSystemParameterKindSet left,
      TSystemParameterKindSet right)
    {
      TSystemParameterKindSet result = new TSystemParameterKindSet();
      SetConverter<TSystemParameterKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    /// <summary>
    /// Non-readonly mutation: on a copy, a readonly field or a property result, the change does not
    /// reach the original.
    /// </summary>
    public void Set(TSystemParameterKind value)
    {
      SetConverter<TSystemParameterKind>.SetValue(value, ref this.RawData);
    }

    public void Unset(TSystemParameterKind value)
    {
      SetConverter<TSystemParameterKind>.UnsetValue(value, ref this.RawData);
    }

    public TSystemParameterKind[] GetValues()
    {
      return SetConverter<TSystemParameterKind>.ByteArrayToSet(this.RawData);
    }

    public bool ContainsValue(TSystemParameterKind value)
    {
      // Only the byte cast of the enum reaches the lookup.
      return SetConverter<TSystemParameterKind>.ContainsValue((byte) value, this.RawData);
    }

    public override bool Equals(object obj)
    {
      return obj != null && obj is TSystemParameterKindSet && this.Equals((TSystemParameterKindSet) obj);
    }

    public bool Equals(TSystemParameterKindSet value)
    {
      // Allocated is checked on both sides before the byte comparison.
      return this.Allocated && value.Allocated && this.RawDataEquals(value.RawData);
    }

    public override int GetHashCode()
    {
      // For longer arrays the running product exceeds int range; under the default unchecked
      // context it wraps instead of throwing.
      return !this.Allocated ? 0 : this.RawData.Aggregate<byte, int>(495, (current, item) => current * 397 ^ (int) item);
    }

    public bool Allocated => this.RawData != null;

    private bool RawDataEquals(byte[] value)
    {
      // Both arrays are known to be non-null here; comparison is positional, byte by byte.
      return this.RawData.Length == value.Length && !this.RawData.Where<byte>((item, index) => (int) item != (int) value[index]).Any<byte>();
    }
  }

  /// <summary>
  /// Unlike the structs, this class keeps its values behind
  /// SetReference&lt;TSystemParameterKind&gt;; the constructor passes the params values to the base
  /// class unchanged.
  /// </summary>
  public class TSystemParameterKindSetReference : SetReference<TSystemParameterKind>
  {
    public TSystemParameterKindSetReference(params TSystemParameterKind[] values)
      : base(values)
    {
    }

    /// <summary>
    /// Copies only the Pointer value into a Data struct. Data holds no reference to the source
    /// object, so nothing in Data keeps that object reachable.
    /// </summary>
    public static implicit operator TSystemParameterKindSetReference.Data(
      TSystemParameterKindSetReference source)
    {
      return new TSystemParameterKindSetReference.Data() { Pointer = source.Pointer };
    }

    /// <summary>
    /// A pointer-sized, blittable value that can be passed by copy; values are read back through
    /// the static SetReference helper.
    /// </summary>
    public struct Data
    {
      public nint Pointer;

      public TSystemParameterKind[] GetValues()
      {
        // The stored Pointer is handed over as is, including a zero one; what happens then is up
        // to SetReference.
        return SetReference<TSystemParameterKind>.GetValues(this.Pointer);
      }
    }
  }

  /// <summary>
  /// Same members and rules as the other set structs, over TFSMCodingStyle_DropDownList, marshalled
  /// as a single byte.
  /// </summary>
  public struct TFSMCodingStyle_DropDownListSet
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] RawData;

    /// <summary>
    /// With no arguments the helper receives an empty array.
    /// </summary>
    public TFSMCodingStyle_DropDownListSet(params TFSMCodingStyle_DropDownList[] values)
    {
      this.RawData = SetConverter<TFSMCodingStyle_DropDownList>.SetToByteArray(values);
    }

    /// <summary>
    /// Only RawData is carried over from the wrapper.
    /// </summary>
    public static implicit operator TFSMCodingStyle_DropDownListSet(
      SetWrapper<TFSMCodingStyle_DropDownList> source)
    {
      return new TFSMCodingStyle_DropDownListSet() { RawData = source.RawData };
    }

    /// <summary>
    /// Delegates to Equals, so an unallocated operand on either side makes this false.
    /// </summary>
    public static bool operator ==(
      TFSMCodingStyle_DropDownListSet left,
      TFSMCodingStyle_DropDownListSet right)
    {
      return left.Equals(right);
    }

    public static bool operator !=(
      TFSMCodingStyle_DropDownListSet left,
      TFSMCodingStyle_DropDownListSet right)
    {
      return !left.Equals(right);
    }

    /// <summary>
    /// The result is created empty and filled through the ref argument to Union.
    /// </summary>
    public static TFSMCodingStyle_DropDownListSet operator +(
      TFSMCodingStyle_DropDownListSet left,
      TFSMCodingStyle_DropDownListSet right)
    {
      TFSMCodingStyle_DropDownListSet result = new TFSMCodingStyle_DropDownListSet();
      SetConverter<TFSMCodingStyle_DropDownList>.Union(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TFSMCodingStyle_DropDownListSet operator -(
      TFSMCodingStyle_DropDownListSet left,
      TFSMCodingStyle_DropDownListSet right)
    {
      TFSMCodingStyle_DropDownListSet result = new TFSMCodingStyle_DropDownListSet();
      SetConverter<TFSMCodingStyle_DropDownList>.Except(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    /// <summary>
    /// Intersect fills result.RawData by ref.
    /// </summary>
    public static TFSMCodingStyle_DropDownListSet operator *(
      TFSMCodingStyle_DropDownListSet left,
      TFSMCodingStyle_DropDownListSet right)
    {
      TFSMCodingStyle_DropDownListSet result = new TFSMCodingStyle_DropDownListSet();
      SetConverter<TFSMCodingStyle_DropDownList>.Intersect(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    /// <summary>
    /// Set and Unset pass the enum itself, whereas ContainsValue passes its byte cast.
    /// </summary>
    public void Set(TFSMCodingStyle_DropDownList value)
    {
      SetConverter<TFSMCodingStyle_DropDownList>.SetValue(value, ref this.RawData);
    }

    public void Unset(TFSMCodingStyle_DropDownList value)
    {
      SetConverter<TFSMCodingStyle_DropDownList>.UnsetValue(value, ref this.RawData);
    }

    public TFSMCodingStyle_DropDownList[] GetValues()
    {
      return SetConverter<TFSMCodingStyle_DropDownList>.ByteArrayToSet(this.RawData);
    }

    public bool ContainsValue(TFSMCodingStyle_DropDownList value)
    {
      // The cast to byte is what the helper's lookup receives.
      return SetConverter<TFSMCodingStyle_DropDownList>.ContainsValue((byte) value, this.RawData);
    }

    public override bool Equals(object obj)
    {
      // A TFSMEncodingStyle_DropDownListSet with the same bytes is still unequal, because the
      // exact type is checked.
      return obj != null && obj is TFSMCodingStyle_DropDownListSet && this.Equals((TFSMCodingStyle_DropDownListSet) obj);
    }

    public bool Equals(TFSMCodingStyle_DropDownListSet value)
    {
      return this.Allocated && value.Allocated && this.RawDataEquals(value.RawData);
    }

    public override int GetHashCode()
    {
      // The seed is 495 and the multiplier 397, as in the other set structs, so equal byte content
      // hashes the same across these types.
      return !this.Allocated ? 0 : this.RawData.Aggregate<byte, int>(495, (current, item) => current * 397 ^ (int) item);
    }

    public bool Allocated => this.RawData != null;

    private bool RawDataEquals(byte[] value)
    {
      // The length check guards the indexed access into value.
      return this.RawData.Length == value.Length && !this.RawData.Where<byte>((item, index) => (int) item != (int) value[index]).Any<byte>();
    }
  }

  /// <summary>
  /// Same members and rules again, over TFSMEncodingStyle_DropDownList, marshalled as a single
  /// byte.
  /// </summary>
  public struct TFSMEncodingStyle_DropDownListSet
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] RawData;

    public TFSMEncodingStyle_DropDownListSet(
      params TFSMEncodingStyle_DropDownList[] values)
    {
      this.RawData = SetConverter<TFSMEncodingStyle_DropDownList>.SetToByteArray(values);
    }

    public static implicit operator TFSMEncodingStyle_DropDownListSet(
      SetWrapper<TFSMEncodingStyle_DropDownList> source)
    {
      // Wraps the wrapper's RawData in a new struct.
      return new TFSMEncodingStyle_DropDownListSet() { RawData = source.RawData };
    }

    public static bool operator ==(
      TFSMEncodingStyle_DropDownListSet left,
      TFSMEncodingStyle_DropDownListSet right)
    {
      return left.Equals(right);
    }

    public static bool operator !=(
      TFSMEncodingStyle_DropDownListSet left,
      TFSMEncodingStyle_DropDownListSet right)
    {
      return !left.Equals(right);
    }

    public static TFSMEncodingStyle_DropDownListSet operator +(
      TFSMEncodingStyle_DropDownListSet left,
      TFSMEncodingStyle_DropDownListSet right)
    {
      // The result starts unallocated until Union assigns its array.
      TFSMEncodingStyle_DropDownListSet result = new TFSMEncodingStyle_DropDownListSet();
      SetConverter<TFSMEncodingStyle_DropDownList>.Union(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TFSMEncodingStyle_DropDownListSet operator -(
      TFSMEncodingStyle_DropDownListSet left,
      TFSMEncodingStyle_DropDownListSet right)
    {
      TFSMEncodingStyle_DropDownListSet result = new TFSMEncodingStyle_DropDownListSet();
      SetConverter<TFSMEncodingStyle_DropDownList>.Except(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TFSMEncodingStyle_DropDownListSet operator *(
      TFSMEncodingStyle_DropDownListSet left,
      TFSMEncodingStyle_DropDownListSet right)
    {
      TFSMEncodingStyle_DropDownListSet result = new TFSMEncodingStyle_DropDownListSet();
      SetConverter<TFSMEncodingStyle_DropDownList>.Intersect(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public void Set(TFSMEncodingStyle_DropDownList value)
    {
      // Mutates this instance through the ref field.
      SetConverter<TFSMEncodingStyle_DropDownList>.SetValue(value, ref this.RawData);
    }

    public void Unset(TFSMEncodingStyle_DropDownList value)
    {
      SetConverter<TFSMEncodingStyle_DropDownList>.UnsetValue(value, ref this.RawData);
    }

    public TFSMEncodingStyle_DropDownList[] GetValues()
    {
      return SetConverter<TFSMEncodingStyle_DropDownList>.ByteArrayToSet(this.RawData);
    }

    public bool ContainsValue(TFSMEncodingStyle_DropDownList value)
    {
      return SetConverter<TFSMEncodingStyle_DropDownList>.ContainsValue((byte) value, this.RawData);
    }

    public override bool Equals(object obj)
    {
      return obj != null && obj is TFSMEncodingStyle_DropDownListSet && this.Equals((TFSMEncodingStyle_DropDownListSet) obj);
    }

    public bool Equals(TFSMEncodingStyle_DropDownListSet value)
    {
      // Two unallocated sets are unequal, never equal.
      return this.Allocated && value.Allocated && this.RawDataEquals(value.RawData);
    }

    public override int GetHashCode()
    {
      return !this.Allocated ? 0 : this.RawData.Aggregate<byte, int>(495, (current, item) => current * 397 ^ (int) item);
    }

    public bool Allocated => this.RawData != null;

    private bool RawDataEquals(byte[] value)
    {
      return this.RawData.Length == value.Length && !this.RawData.Where<byte>((item, index) => (int) item != (int) value[index]).Any<byte>();
    }
  }

  /// <summary>
  /// One of two structs over TErrorKind with the same 21-byte layout; the other is TErrorKindSet
  /// further down. Neither converts to the other, though both accept SetWrapper&lt;TErrorKind&gt;.
  /// Since Equals(object) checks the exact type, a TErrorKinds never equals a TErrorKindSet holding
  /// the same bytes.
  /// </summary>
  public struct TErrorKinds
  {
    /// <summary>
    /// Marshalled as 21 bytes inline.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
    public byte[] RawData;

    public TErrorKinds(params TErrorKind[] values)
    {
      this.RawData = SetConverter<TErrorKind>.SetToByteArray(values);
    }

    /// <summary>
    /// The same wrapper type can also become a TErrorKindSet; the target type decides which struct
    /// is built.
    /// </summary>
    public static implicit operator TErrorKinds(SetWrapper<TErrorKind> source)
    {
      return new TErrorKinds() { RawData = source.RawData };
    }

    public static bool operator ==(TErrorKinds left, TErrorKinds right) => left.Equals(right);

    public static bool operator !=(TErrorKinds left, TErrorKinds right) => !left.Equals(right);

    /// <summary>
    /// Union fills the new result's array by ref.
    /// </summary>
    public static TErrorKinds operator +(TErrorKinds left, TErrorKinds right)
    {
      TErrorKinds result = new TErrorKinds();
      SetConverter<TErrorKind>.Union(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TErrorKinds operator -(TErrorKinds left, TErrorKinds right)
    {
      TErrorKinds result = new TErrorKinds();
      SetConverter<TErrorKind>.Except(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TErrorKinds operator *(TErrorKinds left, TErrorKinds right)
    {
      TErrorKinds result = new TErrorKinds();
      SetConverter<TErrorKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    /// <summary>
    /// The change is lost if this is called on a copy or on a readonly field.
    /// </summary>
    public void Set(TErrorKind value)
    {
      SetConverter<TErrorKind>.SetValue(value, ref this.RawData);
    }

    public void Unset(TErrorKind value)
    {
      SetConverter<TErrorKind>.UnsetValue(value, ref this.RawData);
    }

    public TErrorKind[] GetValues()
    {
      return SetConverter<TErrorKind>.ByteArrayToSet(this.RawData);
    }

    public bool ContainsValue(TErrorKind value)
    {
      // The enum's byte cast is what the helper receives.
      return SetConverter<TErrorKind>.ContainsValue((byte) value, this.RawData);
    }

    public override bool Equals(object obj)
    {
      return obj != null && obj is TErrorKinds && this.Equals((TErrorKinds) obj);
    }

    public bool Equals(TErrorKinds value)
    {
      // Requires both arrays before comparing bytes.
      return this.Allocated && value.Allocated && this.RawDataEquals(value.RawData);
    }

    public override int GetHashCode()
    {
      // A default instance hashes to 0, which matches how it is treated in equality.
      return !this.Allocated ? 0 : this.RawData.Aggregate<byte, int>(495, (current, item) => current * 397 ^ (int) item);
    }

    public bool Allocated => this.RawData != null;

    private bool RawDataEquals(byte[] value)
    {
      return this.RawData.Length == value.Length && !this.RawData.Where<byte>((item, index) => (int) item != (int) value[index]).Any<byte>();
    }
  }

  /// <summary>
  /// Reference-backed TErrorKind set; its values go to SetReference&lt;TErrorKind&gt; through the
  /// base constructor.
  /// </summary>
  public class TErrorKindsReference : SetReference<TErrorKind>
  {
    public TErrorKindsReference(params TErrorKind[] values)
      : base(values)
    {
    }

    /// <summary>
    /// Only Pointer is copied, so Data carries no link back to this object.
    /// </summary>
    public static implicit operator TErrorKindsReference.Data(
      TErrorKindsReference source)
    {
      return new TErrorKindsReference.Data() { Pointer = source.Pointer };
    }

    public struct Data
    {
      public nint Pointer;

      /// <summary>
      /// Reads values from the address held in Pointer through the static SetReference helper.
      /// </summary>
      public TErrorKind[] GetValues() => SetReference<TErrorKind>.GetValues(this.Pointer);
    }
  }

  /// <summary>
  /// Same members and rules as the other set structs, over TCompilationStage, marshalled as a
  /// single byte.
  /// </summary>
  public struct TCompilationStageSet
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] RawData;

    public TCompilationStageSet(params TCompilationStage[] values)
    {
      this.RawData = SetConverter<TCompilationStage>.SetToByteArray(values);
    }

    public static implicit operator TCompilationStageSet(SetWrapper<TCompilationStage> source)
    {
      return new TCompilationStageSet() { RawData = source.RawData };
    }

    public static bool operator ==(TCompilationStageSet left, TCompilationStageSet right)
    {
      return left.Equals(right);
    }

    public static bool operator !=(TCompilationStageSet left, TCompilationStageSet right)
    {
      return !left.Equals(right);
    }

    /// <summary>
    /// Result RawData is null until Union assigns it through ref.
    /// </summary>
    public static TCompilationStageSet operator +(
      TCompilationStageSet left,
      TCompilationStageSet right)
    {
      TCompilationStageSet result = new TCompilationStageSet();
      SetConverter<TCompilationStage>.Union(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TCompilationStageSet operator -(
      TCompilationStageSet left,
      TCompilationStageSet right)
    {
      TCompilationStageSet result = new TCompilationStageSet();
      SetConverter<TCompilationStage>.Except(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TCompilationStageSet operator *(
      TCompilationStageSet left,
      TCompilationStageSet right)
    {
      TCompilationStageSet result = new TCompilationStageSet();
      SetConverter<TCompilationStage>.Intersect(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    /// <summary>
    /// Non-readonly mutation of RawData through the helper.
    /// </summary>
    public void Set(TCompilationStage value)
    {
      SetConverter<TCompilationStage>.SetValue(value, ref this.RawData);
    }

    public void Unset(TCompilationStage value)
    {
      SetConverter<TCompilationStage>.UnsetValue(value, ref this.RawData);
    }

    public TCompilationStage[] GetValues()
    {
      return SetConverter<TCompilationStage>.ByteArrayToSet(this.RawData);
    }

    public bool ContainsValue(TCompilationStage value)
    {
      // Lookup uses the enum's byte cast.
      return SetConverter<TCompilationStage>.ContainsValue((byte) value, this.RawData);
    }

    public override bool Equals(object obj)
    {
      return obj != null && obj is TCompilationStageSet && this.Equals((TCompilationStageSet) obj);
    }

    public bool Equals(TCompilationStageSet value)
    {
      // Unallocated on either side yields false.
      return this.Allocated && value.Allocated && this.RawDataEquals(value.RawData);
    }

    public override int GetHashCode()
    {
      return !this.Allocated ? 0 : this.RawData.Aggregate<byte, int>(495, (current, item) => current * 397 ^ (int) item);
    }

    public bool Allocated => this.RawData != null;

    private bool RawDataEquals(byte[] value)
    {
      return this.RawData.Length == value.Length && !this.RawData.Where<byte>((item, index) => (int) item != (int) value[index]).Any<byte>();
    }
  }

  /// <summary>
  /// Set struct over TErrorLevel from the RT_ClientServerInterface namespace, which is written out
  /// in full at each use; marshalled as a single byte.
  /// </summary>
  public struct TErrorLevelSet
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] RawData;

    /// <summary>
    /// The params array goes to the helper unchanged; when empty it is an empty array, not null.
    /// </summary>
    public TErrorLevelSet(params RT_ClientServerInterface.TErrorLevel[] values)
    {
      this.RawData = SetConverter<RT_ClientServerInterface.TErrorLevel>.SetToByteArray(values);
    }

    public static implicit operator TErrorLevelSet(SetWrapper<RT_ClientServerInterface.TErrorLevel> source)
    {
      return new TErrorLevelSet() { RawData = source.RawData };
    }

    public static bool operator ==(TErrorLevelSet left, TErrorLevelSet right)
    {
      return left.Equals(right);
    }

    public static bool operator !=(TErrorLevelSet left, TErrorLevelSet right)
    {
      return !left.Equals(right);
    }

    /// <summary>
    /// Union fills the result through its ref argument.
    /// </summary>
    public static TErrorLevelSet operator +(TErrorLevelSet left, TErrorLevelSet right)
    {
      TErrorLevelSet result = new TErrorLevelSet();
      SetConverter<RT_ClientServerInterface.TErrorLevel>.Union(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TErrorLevelSet operator -(TErrorLevelSet left, TErrorLevelSet right)
    {
      TErrorLevelSet result = new TErrorLevelSet();
      SetConverter<RT_ClientServerInterface.TErrorLevel>.Except(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TErrorLevelSet operator *(TErrorLevelSet left, TErrorLevelSet right)
    {
      TErrorLevelSet result = new TErrorLevelSet();
      SetConverter<RT_ClientServerInterface.TErrorLevel>.Intersect(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    /// <summary>
    /// Expression-bodied, but it behaves exactly like the other Set methods: RawData is passed by
    /// ref and may be rewritten or replaced.
    /// </summary>
    public void Set(RT_ClientServerInterface.TErrorLevel value) => SetConverter<RT_ClientServerInterface.TErrorLevel>.SetValue(value, ref this.RawData);

    public void Unset(RT_ClientServerInterface.TErrorLevel value)
    {
      SetConverter<RT_ClientServerInterface.TErrorLevel>.UnsetValue(value, ref this.RawData);
    }

    /// <summary>
    /// Passes RawData, which may be null, to the helper for decoding.
    /// </summary>
    public RT_ClientServerInterface.TErrorLevel[] GetValues() => SetConverter<RT_ClientServerInterface.TErrorLevel>.ByteArrayToSet(this.RawData);

    public bool ContainsValue(RT_ClientServerInterface.TErrorLevel value)
    {
      return SetConverter<RT_ClientServerInterface.TErrorLevel>.ContainsValue((byte) value, this.RawData);
    }

    public override bool Equals(object obj)
    {
      return obj != null && obj is TErrorLevelSet && this.Equals((TErrorLevelSet) obj);
    }

    public bool Equals(TErrorLevelSet value)
    {
      // Both arrays must exist before the bytes are compared.
      return this.Allocated && value.Allocated && this.RawDataEquals(value.RawData);
    }

    public override int GetHashCode()
    {
      return !this.Allocated ? 0 : this.RawData.Aggregate<byte, int>(495, (current, item) => current * 397 ^ (int) item);
    }

    public bool Allocated => this.RawData != null;

    private bool RawDataEquals(byte[] value)
    {
      return this.RawData.Length == value.Length && !this.RawData.Where<byte>((item, index) => (int) item != (int) value[index]).Any<byte>();
    }
  }

  /// <summary>
  /// Twin of TErrorKinds with identical members and 21-byte layout; the two remain distinct types
  /// for equality and conversion.
  /// </summary>
  public struct TErrorKindSet
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
    public byte[] RawData;

    public TErrorKindSet(params TErrorKind[] values)
    {
      this.RawData = SetConverter<TErrorKind>.SetToByteArray(values);
    }

    /// <summary>
    /// Built from the same wrapper type as TErrorKinds.
    /// </summary>
    public static implicit operator TErrorKindSet(SetWrapper<TErrorKind> source)
    {
      return new TErrorKindSet() { RawData = source.RawData };
    }

    public static bool operator ==(TErrorKindSet left, TErrorKindSet right) => left.Equals(right);

    public static bool operator !=(TErrorKindSet left, TErrorKindSet right) => !left.Equals(right);

    public static TErrorKindSet operator +(TErrorKindSet left, TErrorKindSet right)
    {
      TErrorKindSet result = new TErrorKindSet();
      SetConverter<TErrorKind>.Union(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TErrorKindSet operator -(TErrorKindSet left, TErrorKindSet right)
    {
      TErrorKindSet result = new TErrorKindSet();
      SetConverter<TErrorKind>.Except(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    public static TErrorKindSet operator *(TErrorKindSet left, TErrorKindSet right)
    {
      TErrorKindSet result = new TErrorKindSet();
      SetConverter<TErrorKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
      return result;
    }

    /// <summary>
    /// Mutates RawData in place or through replacement; copies may not observe it.
    /// </summary>
    public void Set(TErrorKind value)
    {
      SetConverter<TErrorKind>.SetValue(value, ref this.RawData);
    }

    public void Unset(TErrorKind value)
    {
      SetConverter<TErrorKind>.UnsetValue(value, ref this.RawData);
    }

    public TErrorKind[] GetValues()
    {
      return SetConverter<TErrorKind>.ByteArrayToSet(this.RawData);
    }

    public bool ContainsValue(TErrorKind value)
    {
      return SetConverter<TErrorKind>.ContainsValue((byte) value, this.RawData);
    }

    public override bool Equals(object obj)
    {
      return obj != null && obj is TErrorKindSet && this.Equals((TErrorKindSet) obj);
    }

    public bool Equals(TErrorKindSet value)
    {
      // Equality is byte-wise and needs both arrays allocated.
      return this.Allocated && value.Allocated && this.RawDataEquals(value.RawData);
    }

    public override int GetHashCode()
    {
      return !this.Allocated ? 0 : this.RawData.Aggregate<byte, int>(495, (current, item) => current * 397 ^ (int) item);
    }

    public bool Allocated => this.RawData != null;

    private bool RawDataEquals(byte[] value)
    {
      return this.RawData.Length == value.Length && !this.RawData.Where<byte>((item, index) => (int) item != (int) value[index]).Any<byte>();
    }
  }

  /// <summary>
  /// Same shape as TErrorKindsReference, but its nested Data is a separate type, so the two Data
  /// structs do not convert to each other.
  /// </summary>
  public class TErrorKindSetReference : SetReference<TErrorKind>
  {
    public TErrorKindSetReference(params TErrorKind[] values)
      : base(values)
    {
    }

    /// <summary>
    /// Copies just the pointer value into the new Data struct.
    /// </summary>
    public static implicit operator TErrorKindSetReference.Data(
      TErrorKindSetReference source)
    {
      return new TErrorKindSetReference.Data() { Pointer = source.Pointer };
    }

    public struct Data
    {
      public nint Pointer;

      /// <summary>
      /// Values are decoded from the pointer by SetReference&lt;TErrorKind&gt;.
      /// </summary>
      public TErrorKind[] GetValues() => SetReference<TErrorKind>.GetValues(this.Pointer);
    }
  }
}
