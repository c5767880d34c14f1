/*
 * Three value types, each holding a set of enum members as a byte array in RawData and passing all
 * encoding to Basic.SetConverter. Constructors and Set/Unset write members into that array, and
 * GetValues and ContainsValue read or test it. The +, - and * operators create a new instance
 * whose array SetConverter fills from both operands. A default or new() instance has a null
 * RawData, and equality and hashing treat that unallocated state specially. The three structs are
 * identical apart from their enum type.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace WS_BasicDeclarations
{
/// <summary>
/// Copying this struct copies only the array reference, so the copies start out sharing one byte
/// array.
/// </summary>
public struct TOutputFlags
{
  /// <summary>
  /// When marshaled to unmanaged code, RawData is laid out as a single inline byte rather than a
  /// pointer, so the unmanaged side sees a one-byte set.
  /// </summary>
  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
  public byte[] RawData;

  /// <summary>
  /// params lets callers write new TOutputFlags(a, b); with no arguments SetConverter still
  /// receives an empty array, not null.
  /// </summary>
  public TOutputFlags(params TOutputFlag[] values)
  {   RawData = SetConverter<TOutputFlag>.SetToByteArray(values);  }

  /// <summary>
  /// Takes source.RawData as it stands, without encoding it again through SetConverter.
  /// </summary>
  public static implicit operator TOutputFlags(Basic.SetWrapper<TOutputFlag> source)
  {   var result = new TOutputFlags { RawData = source.RawData };
      return result;  }

  /// <summary>
  /// Delegates to Equals(TOutputFlags), so an unallocated operand on either side always makes this
  /// false.
  /// </summary>
  public static bool operator ==(TOutputFlags left, TOutputFlags right)
  {
    return left.Equals(right);
  }

  public static bool operator !=(TOutputFlags left, TOutputFlags right)
  {   return !(left.Equals(right));   }

  /// <summary>
  /// result starts with a null RawData, which Union receives by ref to fill from both operands.
  /// </summary>
  public static TOutputFlags operator+(TOutputFlags left, TOutputFlags right)
  {
    TOutputFlags result = new TOutputFlags();
    SetConverter<TOutputFlag>.Union(ref result.RawData, left.RawData, right.RawData);
    return result;
  }

  /// <summary>
  /// Same pattern as +, with Except in place of Union.
  /// </summary>
  public static TOutputFlags operator-(TOutputFlags left, TOutputFlags right)
  {
    TOutputFlags result = new TOutputFlags();
    SetConverter<TOutputFlag>.Except(ref result.RawData, left.RawData, right.RawData);
    return result;
  }

  public static TOutputFlags operator*(TOutputFlags left, TOutputFlags right)
  {
    TOutputFlags result = new TOutputFlags();
    SetConverter<TOutputFlag>.Intersect(ref result.RawData, left.RawData, right.RawData);
    return result;
  }

  /// <summary>
  /// RawData goes by ref so SetConverter may replace the array; because this is a struct, calling
  /// Set on a copy, such as one returned by a property, changes only that copy.
  /// </summary>
  public void Set(TOutputFlag value)
  { SetConverter<TOutputFlag>.SetValue(value, ref RawData); }

  public void Unset(TOutputFlag value)
  { SetConverter<TOutputFlag>.UnsetValue(value, ref RawData); }

  public TOutputFlag[] GetValues()
  { return SetConverter<TOutputFlag>.ByteArrayToSet(RawData); }

  public bool ContainsValue(TOutputFlag value)
  { return SetConverter<TOutputFlag>.ContainsValue((byte)value, RawData); }

  /// <summary>
  /// Only a boxed TOutputFlags matches; any other type, including another of these set structs with
  /// the same bytes, gives false.
  /// </summary>
  public override bool Equals(object obj)
  {
    if (obj == null) { return false; };
    return (obj is TOutputFlags) && Equals((TOutputFlags)obj);
  }

  public bool Equals(TOutputFlags value)
  {
    // A null RawData on either side gives false, so two default instances are unequal and a
    // default instance is not even equal to itself.
    if (!Allocated || !value.Allocated) { return false; }
    return RawDataEquals(value.RawData);
  }

  public override int GetHashCode()
  {
    if (!Allocated) { return 0; }
    // Since * binds tighter than ^, each byte folds in as (current * 397) ^ item from seed 495;
    // for RawData {3}: 495 * 397 = 196515, then 196515 ^ 3 = 196512. An empty array yields 495,
    // and overflow wraps under C#'s default unchecked arithmetic. Equal sets have identical bytes,
    // so they hash alike.
    return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
  }

  public bool Allocated { get { return RawData != null; } }

  private bool RawDataEquals(byte[] value)
  {
    // The length check must come first: when value is shorter, the indexed comparison below would
    // read past its end.
    if (RawData.Length != value.Length)   {   return false;   }
    return !RawData.Where((item, index) => item != value[index]).Any();
  }
}

/// <summary>
/// Same design as TOutputFlags, holding TPrinterOptionSection members; each rule noted there
/// applies here too, including one-byte marshaling and default instances never comparing equal.
/// </summary>
public struct TPrinterOptionSectionSet
{
  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
  public byte[] RawData;

  public TPrinterOptionSectionSet(params TPrinterOptionSection[] values)
  {   RawData = SetConverter<TPrinterOptionSection>.SetToByteArray(values);  }

  public static implicit operator TPrinterOptionSectionSet(Basic.SetWrapper<TPrinterOptionSection> source)
  {   var result = new TPrinterOptionSectionSet { RawData = source.RawData };
      return result;  }

  public static bool operator ==(TPrinterOptionSectionSet left, TPrinterOptionSectionSet right)
  {
    return left.Equals(right);
  }

  public static bool operator !=(TPrinterOptionSectionSet left, TPrinterOptionSectionSet right)
  {   return !(left.Equals(right));   }

  public static TPrinterOptionSectionSet operator+(TPrinterOptionSectionSet left, TPrinterOptionSectionSet right)
  {
    TPrinterOptionSectionSet result = new TPrinterOptionSectionSet();
    SetConverter<TPrinterOptionSection>.Union(ref result.RawData, left.RawData, right.RawData);
    return result;
  }

  public static TPrinterOptionSectionSet operator-(TPrinterOptionSectionSet left, TPrinterOptionSectionSet right)
  {
    TPrinterOptionSectionSet result = new TPrinterOptionSectionSet();
    SetConverter<TPrinterOptionSection>.Except(ref result.RawData, left.RawData, right.RawData);
    return result;
  }

  public static TPrinterOptionSectionSet operator*(TPrinterOptionSectionSet left, TPrinterOptionSectionSet right)
  {
    TPrinterOptionSectionSet result = new TPrinterOptionSectionSet();
    SetConverter<TPrinterOptionSection>.Intersect(ref result.RawData, left.RawData, right.RawData);
    return result;
  }

  /// <summary>
  /// As with TOutputFlags, Set and Unset change only the struct variable they are called on.
  /// </summary>
  public void Set(TPrinterOptionSection value)
  { SetConverter<TPrinterOptionSection>.SetValue(value, ref RawData); }

  public void Unset(TPrinterOptionSection value)
  { SetConverter<TPrinterOptionSection>.UnsetValue(value, ref RawData); }

  public TPrinterOptionSection[] GetValues()
  { return SetConverter<TPrinterOptionSection>.ByteArrayToSet(RawData); }

  public bool ContainsValue(TPrinterOptionSection value)
  { return SetConverter<TPrinterOptionSection>.ContainsValue((byte)value, RawData); }

  public override bool Equals(object obj)
  {
    if (obj == null) { return false; };
    return (obj is TPrinterOptionSectionSet) && Equals((TPrinterOptionSectionSet)obj);
  }

  public bool Equals(TPrinterOptionSectionSet value)
  {
    // An unallocated side gives false, exactly as in TOutputFlags.
    if (!Allocated || !value.Allocated) { return false; }
    return RawDataEquals(value.RawData);
  }

  public override int GetHashCode()
  {
    if (!Allocated) { return 0; }
    // Uses the same seed and multiplier as TOutputFlags, so a TPrinterOptionSectionSet and a
    // TOutputFlags with identical bytes hash alike, although Equals keeps them apart.
    return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
  }

  public bool Allocated { get { return RawData != null; } }

  private bool RawDataEquals(byte[] value)
  {
    // Length is checked first for the same reason as in TOutputFlags.
    if (RawData.Length != value.Length)   {   return false;   }
    return !RawData.Where((item, index) => item != value[index]).Any();
  }
}

/// <summary>
/// Third copy of the same design, holding TPageSetupResult members.
/// </summary>
public struct TPageSetupResultSet
{
  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
  public byte[] RawData;

  public TPageSetupResultSet(params TPageSetupResult[] values)
  {   RawData = SetConverter<TPageSetupResult>.SetToByteArray(values);  }

  public static implicit operator TPageSetupResultSet(Basic.SetWrapper<TPageSetupResult> source)
  {   var result = new TPageSetupResultSet { RawData = source.RawData };
      return result;  }

  public static bool operator ==(TPageSetupResultSet left, TPageSetupResultSet right)
  {
    return left.Equals(right);
  }

  public static bool operator !=(TPageSetupResultSet left, TPageSetupResultSet right)
  {   return !(left.Equals(right));   }

  public static TPageSetupResultSet operator+(TPageSetupResultSet left, TPageSetupResultSet right)
  {
    TPageSetupResultSet result = new TPageSetupResultSet();
    SetConverter<TPageSetupResult>.Union(ref result.RawData, left.RawData, right.RawData);
    return result;
  }

  public static TPageSetupResultSet operator-(TPageSetupResultSet left, TPageSetupResultSet right)
  {
    TPageSetupResultSet result = new TPageSetupResultSet();
    SetConverter<TPageSetupResult>.Except(ref result.RawData, left.RawData, right.RawData);
    return result;
  }

  public static TPageSetupResultSet operator*(TPageSetupResultSet left, TPageSetupResultSet right)
  {
    TPageSetupResultSet result = new TPageSetupResultSet();
    SetConverter<TPageSetupResult>.Intersect(ref result.RawData, left.RawData, right.RawData);
    return result;
  }

  public void Set(TPageSetupResult value)
  { SetConverter<TPageSetupResult>.SetValue(value, ref RawData); }

  public void Unset(TPageSetupResult value)
  { SetConverter<TPageSetupResult>.UnsetValue(value, ref RawData); }

  public TPageSetupResult[] GetValues()
  { return SetConverter<TPageSetupResult>.ByteArrayToSet(RawData); }

  /// <summary>
  /// On an unallocated set this passes a null array to SetConverter, which decides the result.
  /// </summary>
  public bool ContainsValue(TPageSetupResult value)
  { return SetConverter<TPageSetupResult>.ContainsValue((byte)value, RawData); }

  public override bool Equals(object obj)
  {
    if (obj == null) { return false; };
    return (obj is TPageSetupResultSet) && Equals((TPageSetupResultSet)obj);
  }

  public bool Equals(TPageSetupResultSet value)
  {
    // A default TPageSetupResultSet, such as one from new TPageSetupResultSet(), is unallocated
    // and fails this check.
    if (!Allocated || !value.Allocated) { return false; }
    return RawDataEquals(value.RawData);
  }

  public override int GetHashCode()
  {
    if (!Allocated) { return 0; }
    return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
  }

  public bool Allocated { get { return RawData != null; } }

  private bool RawDataEquals(byte[] value)
  {
    // Comparing lengths first keeps the indexed comparison from reading past the end of a shorter
    // value.
    if (RawData.Length != value.Length)   {   return false;   }
    return !RawData.Where((item, index) => item != value[index]).Any();
  }
}
}   // namespace WS_BasicDeclarations
