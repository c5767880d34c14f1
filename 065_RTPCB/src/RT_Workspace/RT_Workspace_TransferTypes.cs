/*
 * Gives several enum types a value-type set form that can cross into native code: each struct
 * keeps its members in a byte array (RawData) that is marshaled inline as a fixed-length block.
 * The work of building, combining, querying and decoding that array goes to the shared static
 * helper SetConverter<T>; the structs only route calls to it and add equality and hashing over the
 * raw bytes. Union (+), difference (-) and intersection (*) each build a fresh result struct and
 * let the helper fill its array through a ref parameter. Two reference classes wrap a set held
 * behind a native pointer and expose a pointer-only Data struct for passing it on.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;
using WorkspaceContracts;
using Basic;
using Microsoft.Win32.SafeHandles;
using Melnotro.Edp.Contracts;
using RT_Client.Interop;

namespace RT_Workspace
{
   /// <summary>
   /// Sequential layout with RawData as the only field means the native form of this struct is
   /// nothing but the inline byte block declared below.
   /// </summary>
   [StructLayout(LayoutKind.Sequential)]
   public struct TModificationKindSet {
      /// <summary>
      /// SizeConst = 22 fixes the native block at 22 bytes; the managed array is null until a
      /// constructor, operator or conversion assigns it, which Allocated reports.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
      public Byte[] RawData;
      /// <summary>
      /// Hands the whole params array to the helper and keeps the byte array it returns. A struct
      /// written as new TModificationKindSet() with no arguments does not run this constructor but
      /// yields the default value, so its RawData stays null.
      /// </summary>
      public TModificationKindSet(params TModificationKind[] values) {RawData = SetConverter<TModificationKind>.SetToByteArray(values);}
   
      /// <summary>
      /// Takes whatever array source.RawData yields as this set's storage, with no length check
      /// against the 22 bytes the marshaler expects.
      /// </summary>
      public static implicit operator TModificationKindSet(SetWrapper<TModificationKind> source) {
         return new TModificationKindSet() {RawData = source.RawData};
      }
   
      /// <summary>
      /// Both operators go through Equals, so any comparison involving an unallocated set is false,
      /// and != is true, even for two default sets.
      /// </summary>
      public static bool operator ==(TModificationKindSet left, TModificationKindSet right) {return left.Equals(right);}
      public static bool operator !=(TModificationKindSet left, TModificationKindSet right) {return !left.Equals(right);}
      /// <summary>
      /// result is created with no arguments, so its RawData starts null; the helper receives it by
      /// ref and whatever array it assigns becomes the returned set's storage, leaving both
      /// operands as they were.
      /// </summary>
      public static TModificationKindSet operator +(TModificationKindSet left, TModificationKindSet right) {
         TModificationKindSet result = new TModificationKindSet();
         SetConverter<TModificationKind>.Union(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Same shape as +, with Except producing the result from left and right in that order, so
      /// swapping the operands can change the result.
      /// </summary>
      public static TModificationKindSet operator -(TModificationKindSet left, TModificationKindSet right) {
         TModificationKindSet result = new TModificationKindSet();
         SetConverter<TModificationKind>.Except(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Same pattern again, with Intersect filling the new result's array from both operands.
      /// </summary>
      public static TModificationKindSet operator *(TModificationKindSet left, TModificationKindSet right) {
         TModificationKindSet result = new TModificationKindSet();
         SetConverter<TModificationKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
   
      /// <summary>
      /// Set bit corresponded to TModificationKind to true.
      /// </summary>
      /// <param name="value">Value of TModificationKind-type.</param>
      public void Set(TModificationKind value) {SetConverter<TModificationKind>.SetValue(value, ref RawData);}
      /// <summary>
      /// Set bit corresponded to TModificationKind to false.
      /// </summary>
      /// <param name="value">Value of TModificationKind-type.</param>
      public void Unset(TModificationKind value) {SetConverter<TModificationKind>.UnsetValue(value, ref RawData);}
      /// <summary>
      /// Decodes the current bytes back into enum values through the helper; RawData is passed as
      /// is, including when it is null.
      /// </summary>
      public TModificationKind[] GetValues() {return SetConverter<TModificationKind>.ByteArrayToSet(RawData);}
      /// <summary>
      /// Check if bit corresponded to TModificationKind is true.
      /// </summary>
      /// <param name="value">Value of TModificationKind-type.</param>
      public Boolean ContainsValue(TModificationKind value) {return SetConverter<TModificationKind>.ContainsValue((Byte)value, RawData);}
   
      /// <summary>
      /// Returns false for null or any other type; for a boxed set it unboxes a copy and defers to
      /// the typed overload, so the same allocation rule applies.
      /// </summary>
      public override Boolean Equals(Object obj) {
         if (obj == null) return false;
         return obj is TModificationKindSet && Equals((TModificationKindSet)obj);
      }
      /// <summary>
      /// An unallocated set on either side makes the result false before any bytes are compared, so
      /// equality here holds only between two sets that both own arrays with identical contents.
      /// </summary>
      public Boolean Equals(TModificationKindSet value) {
         if (!Allocated || !value.Allocated) return false;
         return RawDataEquals(value.RawData);
      }
      /// <summary>
      /// Folds every byte as (current * 397) ^ item from a seed of 495, unchecked so overflow wraps
      /// instead of throwing. For bytes {1}: 495 * 397 = 196515, and 196515 ^ 1 = 196514. An
      /// unallocated set hashes to 0.
      /// </summary>
      public override Int32 GetHashCode() {
         if (!Allocated) return 0;
         return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ item));
      }
      /// <summary>
      /// True once RawData refers to any array, even an all-zero one; only a null array counts as
      /// unallocated.
      /// </summary>
      public Boolean Allocated {
         get {return RawData != null;}
      }
      /// <summary>
      /// The length test runs first so the indexed lookup into value never goes past its end; two
      /// empty arrays compare equal because Where finds no differing position.
      /// </summary>
      private Boolean RawDataEquals(Byte[] value) {
         if (RawData.Length != value.Length) return false;
         // Where with an index pairs each byte of this set with the byte at the same position in
         // value; Any stops at the first mismatch.
         return !RawData.Where((item, index) => item != value[index]).Any();
      }
   }
   /// <summary>
   /// Unlike the struct sets, this class leaves the storage to
   /// SetReference&lt;TModificationKind&gt;, which is built from the given values and exposes a
   /// Pointer.
   /// </summary>
   public class TModificationKindSetReference : SetReference<TModificationKind> {
      public TModificationKindSetReference(params TModificationKind[] values) : base(values) {}
      /// <summary>
      /// Copies only the base class's Pointer into a Data struct, so the Data value refers to the
      /// same storage as long as that pointer stays valid.
      /// </summary>
      public static implicit operator Data(TModificationKindSetReference source) {
         return new Data() {Pointer = source.Pointer};
      }
      /// <summary>
      /// Holds a single IntPtr, so it can be passed where only the raw pointer is wanted; GetValues
      /// decodes through the static SetReference helper, reading from the pointer.
      /// </summary>
      public struct Data {
         public IntPtr Pointer;
         public TModificationKind[] GetValues() {return SetReference<TModificationKind>.GetValues(Pointer);}
      }
   }
   /// <summary>
   /// Same design as TModificationKindSet, but the native block is a single byte.
   /// </summary>
   [StructLayout(LayoutKind.Sequential)]
   public struct THighlightMethodSet {
      /// <summary>
      /// SizeConst = 1 means the marshaled form carries exactly one byte.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
      public Byte[] RawData;
      /// <summary>
      /// Passing no values still calls this constructor only when written with an explicit empty
      /// array; new THighlightMethodSet() with no arguments gives the default value with a null
      /// array.
      /// </summary>
      public THighlightMethodSet(params THighlightMethod[] values) {RawData = SetConverter<THighlightMethod>.SetToByteArray(values);}
   
      /// <summary>
      /// The converted set adopts the array that source.RawData yields.
      /// </summary>
      public static implicit operator THighlightMethodSet(SetWrapper<THighlightMethod> source) {
         return new THighlightMethodSet() {RawData = source.RawData};
      }
   
      /// <summary>
      /// Equality defers to Equals, which rejects unallocated operands.
      /// </summary>
      public static bool operator ==(THighlightMethodSet left, THighlightMethodSet right) {return left.Equals(right);}
      public static bool operator !=(THighlightMethodSet left, THighlightMethodSet right) {return !left.Equals(right);}
      /// <summary>
      /// The new result has a null array until the helper assigns one through the ref parameter.
      /// </summary>
      public static THighlightMethodSet operator +(THighlightMethodSet left, THighlightMethodSet right) {
         THighlightMethodSet result = new THighlightMethodSet();
         SetConverter<THighlightMethod>.Union(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// left comes before right in the call, so a - b and b - a are handled differently by Except.
      /// </summary>
      public static THighlightMethodSet operator -(THighlightMethodSet left, THighlightMethodSet right) {
         THighlightMethodSet result = new THighlightMethodSet();
         SetConverter<THighlightMethod>.Except(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Intersect writes into the fresh result's array, leaving both operands untouched by this
      /// method.
      /// </summary>
      public static THighlightMethodSet operator *(THighlightMethodSet left, THighlightMethodSet right) {
         THighlightMethodSet result = new THighlightMethodSet();
         SetConverter<THighlightMethod>.Intersect(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
   
      /// <summary>
      /// Set bit corresponded to THighlightMethod to true.
      /// </summary>
      /// <param name="value">Value of THighlightMethod-type.</param>
      public void Set(THighlightMethod value) {SetConverter<THighlightMethod>.SetValue(value, ref RawData);}
      /// <summary>
      /// Set bit corresponded to THighlightMethod to false.
      /// </summary>
      /// <param name="value">Value of THighlightMethod-type.</param>
      public void Unset(THighlightMethod value) {SetConverter<THighlightMethod>.UnsetValue(value, ref RawData);}
      /// <summary>
      /// Decoding is left entirely to SetConverter; a null RawData is passed through unchanged.
      /// </summary>
      public THighlightMethod[] GetValues() {return SetConverter<THighlightMethod>.ByteArrayToSet(RawData);}
      /// <summary>
      /// Check if bit corresponded to THighlightMethod is true.
      /// </summary>
      /// <param name="value">Value of THighlightMethod-type.</param>
      public Boolean ContainsValue(THighlightMethod value) {return SetConverter<THighlightMethod>.ContainsValue((Byte)value, RawData);}
   
      /// <summary>
      /// Anything that is not a boxed THighlightMethodSet, including null, is unequal.
      /// </summary>
      public override Boolean Equals(Object obj) {
         if (obj == null) return false;
         return obj is THighlightMethodSet && Equals((THighlightMethodSet)obj);
      }
      /// <summary>
      /// Requires both sides to be allocated before comparing bytes.
      /// </summary>
      public Boolean Equals(THighlightMethodSet value) {
         if (!Allocated || !value.Allocated) return false;
         return RawDataEquals(value.RawData);
      }
      /// <summary>
      /// With one byte b the hash is 196515 ^ b; for b = 2 that is 196513, since bit 1 of 196515 is
      /// already set and the XOR clears it.
      /// </summary>
      public override Int32 GetHashCode() {
         if (!Allocated) return 0;
         return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ item));
      }
      public Boolean Allocated {
         get {return RawData != null;}
      }
      /// <summary>
      /// Length is compared first so the index into value stays in range.
      /// </summary>
      private Boolean RawDataEquals(Byte[] value) {
         if (RawData.Length != value.Length) return false;
         return !RawData.Where((item, index) => item != value[index]).Any();
      }
   }
   /// <summary>
   /// Another one-byte set with the same operator and equality shape as the sets above.
   /// </summary>
   [StructLayout(LayoutKind.Sequential)]
   public struct TReleaseDistributionPartSet {
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
      public Byte[] RawData;
      /// <summary>
      /// Keeps the byte array the helper builds from the given values.
      /// </summary>
      public TReleaseDistributionPartSet(params TReleaseDistributionPart[] values) {RawData = SetConverter<TReleaseDistributionPart>.SetToByteArray(values);}
   
      /// <summary>
      /// Adopts whatever array source.RawData yields, without a copy made here.
      /// </summary>
      public static implicit operator TReleaseDistributionPartSet(SetWrapper<TReleaseDistributionPart> source) {
         return new TReleaseDistributionPartSet() {RawData = source.RawData};
      }
   
      /// <summary>
      /// Because these route through Equals, two default sets are neither == nor equal by Equals.
      /// </summary>
      public static bool operator ==(TReleaseDistributionPartSet left, TReleaseDistributionPartSet right) {return left.Equals(right);}
      public static bool operator !=(TReleaseDistributionPartSet left, TReleaseDistributionPartSet right) {return !left.Equals(right);}
      /// <summary>
      /// result starts with a null array that Union assigns through ref.
      /// </summary>
      public static TReleaseDistributionPartSet operator +(TReleaseDistributionPartSet left, TReleaseDistributionPartSet right) {
         TReleaseDistributionPartSet result = new TReleaseDistributionPartSet();
         SetConverter<TReleaseDistributionPart>.Union(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Operand order matters: Except receives left, then right.
      /// </summary>
      public static TReleaseDistributionPartSet operator -(TReleaseDistributionPartSet left, TReleaseDistributionPartSet right) {
         TReleaseDistributionPartSet result = new TReleaseDistributionPartSet();
         SetConverter<TReleaseDistributionPart>.Except(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Intersect fills the fresh result from both operands.
      /// </summary>
      public static TReleaseDistributionPartSet operator *(TReleaseDistributionPartSet left, TReleaseDistributionPartSet right) {
         TReleaseDistributionPartSet result = new TReleaseDistributionPartSet();
         SetConverter<TReleaseDistributionPart>.Intersect(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
   
      /// <summary>
      /// Set bit corresponded to TReleaseDistributionPart to true.
      /// </summary>
      /// <param name="value">Value of TReleaseDistributionPart-type.</param>
      public void Set(TReleaseDistributionPart value) {SetConverter<TReleaseDistributionPart>.SetValue(value, ref RawData);}
      /// <summary>
      /// Set bit corresponded to TReleaseDistributionPart to false.
      /// </summary>
      /// <param name="value">Value of TReleaseDistributionPart-type.</param>
      public void Unset(TReleaseDistributionPart value) {SetConverter<TReleaseDistributionPart>.UnsetValue(value, ref RawData);}
      /// <summary>
      /// Returns what the helper decodes from the stored bytes.
      /// </summary>
      public TReleaseDistributionPart[] GetValues() {return SetConverter<TReleaseDistributionPart>.ByteArrayToSet(RawData);}
      /// <summary>
      /// Check if bit corresponded to TReleaseDistributionPart is true.
      /// </summary>
      /// <param name="value">Value of TReleaseDistributionPart-type.</param>
      public Boolean ContainsValue(TReleaseDistributionPart value) {return SetConverter<TReleaseDistributionPart>.ContainsValue((Byte)value, RawData);}
   
      /// <summary>
      /// A null or differently typed object never matches.
      /// </summary>
      public override Boolean Equals(Object obj) {
         if (obj == null) return false;
         return obj is TReleaseDistributionPartSet && Equals((TReleaseDistributionPartSet)obj);
      }
      /// <summary>
      /// Unallocated on either side means false before the byte comparison.
      /// </summary>
      public Boolean Equals(TReleaseDistributionPartSet value) {
         if (!Allocated || !value.Allocated) return false;
         return RawDataEquals(value.RawData);
      }
      /// <summary>
      /// Seed 495 and multiplier 397 with XOR per byte; unallocated sets hash to 0, while allocated
      /// sets that are equal hash the same because both hash the same bytes.
      /// </summary>
      public override Int32 GetHashCode() {
         if (!Allocated) return 0;
         return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ item));
      }
      public Boolean Allocated {
         get {return RawData != null;}
      }
      /// <summary>
      /// Compares lengths, then positions pairwise.
      /// </summary>
      private Boolean RawDataEquals(Byte[] value) {
         if (RawData.Length != value.Length) return false;
         return !RawData.Where((item, index) => item != value[index]).Any();
      }
   }
   /// <summary>
   /// The widest set here: its native block is 25 bytes, so RawData must hold that many for the
   /// marshaler's inline copy.
   /// </summary>
   [StructLayout(LayoutKind.Sequential)]
   public struct TWorkspaceObjectIdSet {
      /// <summary>
      /// SizeConst = 25 sets the marshaled length; a managed array of another length is not
      /// adjusted anywhere in this struct.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
      public Byte[] RawData;
      /// <summary>
      /// The array returned by the helper for these values becomes the set's storage.
      /// </summary>
      public TWorkspaceObjectIdSet(params TWorkspaceObjectId[] values) {RawData = SetConverter<TWorkspaceObjectId>.SetToByteArray(values);}
   
      /// <summary>
      /// The converted set takes source.RawData as its array.
      /// </summary>
      public static implicit operator TWorkspaceObjectIdSet(SetWrapper<TWorkspaceObjectId> source) {
         return new TWorkspaceObjectIdSet() {RawData = source.RawData};
      }
   
      /// <summary>
      /// Equality here needs both sides allocated; see Equals.
      /// </summary>
      public static bool operator ==(TWorkspaceObjectIdSet left, TWorkspaceObjectIdSet right) {return left.Equals(right);}
      public static bool operator !=(TWorkspaceObjectIdSet left, TWorkspaceObjectIdSet right) {return !left.Equals(right);}
      /// <summary>
      /// Union assigns the result's array through ref; the operands keep their own arrays.
      /// </summary>
      public static TWorkspaceObjectIdSet operator +(TWorkspaceObjectIdSet left, TWorkspaceObjectIdSet right) {
         TWorkspaceObjectIdSet result = new TWorkspaceObjectIdSet();
         SetConverter<TWorkspaceObjectId>.Union(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Except is called with left first, so the difference is taken in that order.
      /// </summary>
      public static TWorkspaceObjectIdSet operator -(TWorkspaceObjectIdSet left, TWorkspaceObjectIdSet right) {
         TWorkspaceObjectIdSet result = new TWorkspaceObjectIdSet();
         SetConverter<TWorkspaceObjectId>.Except(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Intersect fills the new result from left and right.
      /// </summary>
      public static TWorkspaceObjectIdSet operator *(TWorkspaceObjectIdSet left, TWorkspaceObjectIdSet right) {
         TWorkspaceObjectIdSet result = new TWorkspaceObjectIdSet();
         SetConverter<TWorkspaceObjectId>.Intersect(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
   
      /// <summary>
      /// Set bit corresponded to TWorkspaceObjectId to true.
      /// </summary>
      /// <param name="value">Value of TWorkspaceObjectId-type.</param>
      public void Set(TWorkspaceObjectId value) {SetConverter<TWorkspaceObjectId>.SetValue(value, ref RawData);}
      /// <summary>
      /// Set bit corresponded to TWorkspaceObjectId to false.
      /// </summary>
      /// <param name="value">Value of TWorkspaceObjectId-type.</param>
      public void Unset(TWorkspaceObjectId value) {SetConverter<TWorkspaceObjectId>.UnsetValue(value, ref RawData);}
      /// <summary>
      /// Decodes the 25-byte block through the helper.
      /// </summary>
      public TWorkspaceObjectId[] GetValues() {return SetConverter<TWorkspaceObjectId>.ByteArrayToSet(RawData);}
      /// <summary>
      /// Check if bit corresponded to TWorkspaceObjectId is true.
      /// </summary>
      /// <param name="value">Value of TWorkspaceObjectId-type.</param>
      public Boolean ContainsValue(TWorkspaceObjectId value) {return SetConverter<TWorkspaceObjectId>.ContainsValue((Byte)value, RawData);}
   
      /// <summary>
      /// Unboxes a copy and defers to the typed Equals when obj is this set type.
      /// </summary>
      public override Boolean Equals(Object obj) {
         if (obj == null) return false;
         return obj is TWorkspaceObjectIdSet && Equals((TWorkspaceObjectIdSet)obj);
      }
      /// <summary>
      /// Both sets must own arrays; then their bytes decide.
      /// </summary>
      public Boolean Equals(TWorkspaceObjectIdSet value) {
         if (!Allocated || !value.Allocated) return false;
         return RawDataEquals(value.RawData);
      }
      /// <summary>
      /// Over up to 25 bytes the running product exceeds Int32 range, and unchecked lets it wrap
      /// instead of throwing.
      /// </summary>
      public override Int32 GetHashCode() {
         if (!Allocated) return 0;
         return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ item));
      }
      public Boolean Allocated {
         get {return RawData != null;}
      }
      /// <summary>
      /// A length mismatch is rejected before any indexed read of value.
      /// </summary>
      private Boolean RawDataEquals(Byte[] value) {
         if (RawData.Length != value.Length) return false;
         return !RawData.Where((item, index) => item != value[index]).Any();
      }
   }
   /// <summary>
   /// Pointer-backed counterpart of TWorkspaceObjectIdSet; construction and storage belong to
   /// SetReference&lt;TWorkspaceObjectId&gt;.
   /// </summary>
   public class TWorkspaceObjectIdSetReference : SetReference<TWorkspaceObjectId> {
      public TWorkspaceObjectIdSetReference(params TWorkspaceObjectId[] values) : base(values) {}
      /// <summary>
      /// The Data value carries only the pointer, not the set's values.
      /// </summary>
      public static implicit operator Data(TWorkspaceObjectIdSetReference source) {
         return new Data() {Pointer = source.Pointer};
      }
      /// <summary>
      /// A lone IntPtr wrapper whose GetValues reads the set back from the pointer through the
      /// static helper.
      /// </summary>
      public struct Data {
         public IntPtr Pointer;
         public TWorkspaceObjectId[] GetValues() {return SetReference<TWorkspaceObjectId>.GetValues(Pointer);}
      }
   }
   /// <summary>
   /// One-byte flag set over TProjectPanelShowFlagsValues; unlike the other structs, it is named
   /// after the flags, not the enum.
   /// </summary>
   [StructLayout(LayoutKind.Sequential)]
   public struct TProjectPanelShowFlags {
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
      public Byte[] RawData;
      /// <summary>
      /// Builds the single flag byte from the given values through the helper.
      /// </summary>
      public TProjectPanelShowFlags(params TProjectPanelShowFlagsValues[] values) {RawData = SetConverter<TProjectPanelShowFlagsValues>.SetToByteArray(values);}
   
      /// <summary>
      /// Adopts source.RawData as its storage.
      /// </summary>
      public static implicit operator TProjectPanelShowFlags(SetWrapper<TProjectPanelShowFlagsValues> source) {
         return new TProjectPanelShowFlags() {RawData = source.RawData};
      }
   
      /// <summary>
      /// Two unallocated flag sets compare unequal here.
      /// </summary>
      public static bool operator ==(TProjectPanelShowFlags left, TProjectPanelShowFlags right) {return left.Equals(right);}
      public static bool operator !=(TProjectPanelShowFlags left, TProjectPanelShowFlags right) {return !left.Equals(right);}
      /// <summary>
      /// The combined flags land in a fresh result whose null array the helper assigns.
      /// </summary>
      public static TProjectPanelShowFlags operator +(TProjectPanelShowFlags left, TProjectPanelShowFlags right) {
         TProjectPanelShowFlags result = new TProjectPanelShowFlags();
         SetConverter<TProjectPanelShowFlagsValues>.Union(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Removes right's flags from left as computed by Except, in that operand order.
      /// </summary>
      public static TProjectPanelShowFlags operator -(TProjectPanelShowFlags left, TProjectPanelShowFlags right) {
         TProjectPanelShowFlags result = new TProjectPanelShowFlags();
         SetConverter<TProjectPanelShowFlagsValues>.Except(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Keeps what Intersect yields from both operands in a new set.
      /// </summary>
      public static TProjectPanelShowFlags operator *(TProjectPanelShowFlags left, TProjectPanelShowFlags right) {
         TProjectPanelShowFlags result = new TProjectPanelShowFlags();
         SetConverter<TProjectPanelShowFlagsValues>.Intersect(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
   
      /// <summary>
      /// Set bit corresponded to TProjectPanelShowFlagsValues to true.
      /// </summary>
      /// <param name="value">Value of TProjectPanelShowFlagsValues-type.</param>
      public void Set(TProjectPanelShowFlagsValues value) {SetConverter<TProjectPanelShowFlagsValues>.SetValue(value, ref RawData);}
      /// <summary>
      /// Set bit corresponded to TProjectPanelShowFlagsValues to false.
      /// </summary>
      /// <param name="value">Value of TProjectPanelShowFlagsValues-type.</param>
      public void Unset(TProjectPanelShowFlagsValues value) {SetConverter<TProjectPanelShowFlagsValues>.UnsetValue(value, ref RawData);}
      /// <summary>
      /// Lists the flags decoded from the byte.
      /// </summary>
      public TProjectPanelShowFlagsValues[] GetValues() {return SetConverter<TProjectPanelShowFlagsValues>.ByteArrayToSet(RawData);}
      /// <summary>
      /// Check if bit corresponded to TProjectPanelShowFlagsValues is true.
      /// </summary>
      /// <param name="value">Value of TProjectPanelShowFlagsValues-type.</param>
      public Boolean ContainsValue(TProjectPanelShowFlagsValues value) {return SetConverter<TProjectPanelShowFlagsValues>.ContainsValue((Byte)value, RawData);}
   
      /// <summary>
      /// Rejects null and other types.
      /// </summary>
      public override Boolean Equals(Object obj) {
         if (obj == null) return false;
         return obj is TProjectPanelShowFlags && Equals((TProjectPanelShowFlags)obj);
      }
      /// <summary>
      /// False unless both flag sets are allocated and their bytes match.
      /// </summary>
      public Boolean Equals(TProjectPanelShowFlags value) {
         if (!Allocated || !value.Allocated) return false;
         return RawDataEquals(value.RawData);
      }
      /// <summary>
      /// For an allocated single flag byte b the hash is 196515 ^ b.
      /// </summary>
      public override Int32 GetHashCode() {
         if (!Allocated) return 0;
         return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ item));
      }
      public Boolean Allocated {
         get {return RawData != null;}
      }
      /// <summary>
      /// Same length-then-position comparison as the other sets.
      /// </summary>
      private Boolean RawDataEquals(Byte[] value) {
         if (RawData.Length != value.Length) return false;
         return !RawData.Where((item, index) => item != value[index]).Any();
      }
   }
   /// <summary>
   /// One-byte set over TProjectPanelShowStructureValues with the same operators and equality
   /// rules.
   /// </summary>
   [StructLayout(LayoutKind.Sequential)]
   public struct TProjectPanelShowStructure {
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
      public Byte[] RawData;
      /// <summary>
      /// The helper turns the given values into the stored byte.
      /// </summary>
      public TProjectPanelShowStructure(params TProjectPanelShowStructureValues[] values) {RawData = SetConverter<TProjectPanelShowStructureValues>.SetToByteArray(values);}
   
      /// <summary>
      /// Takes the array source.RawData yields.
      /// </summary>
      public static implicit operator TProjectPanelShowStructure(SetWrapper<TProjectPanelShowStructureValues> source) {
         return new TProjectPanelShowStructure() {RawData = source.RawData};
      }
   
      /// <summary>
      /// Equality routes through Equals and its allocation check.
      /// </summary>
      public static bool operator ==(TProjectPanelShowStructure left, TProjectPanelShowStructure right) {return left.Equals(right);}
      public static bool operator !=(TProjectPanelShowStructure left, TProjectPanelShowStructure right) {return !left.Equals(right);}
      /// <summary>
      /// Union assigns the result's array through ref.
      /// </summary>
      public static TProjectPanelShowStructure operator +(TProjectPanelShowStructure left, TProjectPanelShowStructure right) {
         TProjectPanelShowStructure result = new TProjectPanelShowStructure();
         SetConverter<TProjectPanelShowStructureValues>.Union(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Except gets left, then right.
      /// </summary>
      public static TProjectPanelShowStructure operator -(TProjectPanelShowStructure left, TProjectPanelShowStructure right) {
         TProjectPanelShowStructure result = new TProjectPanelShowStructure();
         SetConverter<TProjectPanelShowStructureValues>.Except(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Intersect fills the fresh result.
      /// </summary>
      public static TProjectPanelShowStructure operator *(TProjectPanelShowStructure left, TProjectPanelShowStructure right) {
         TProjectPanelShowStructure result = new TProjectPanelShowStructure();
         SetConverter<TProjectPanelShowStructureValues>.Intersect(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
   
      /// <summary>
      /// Set bit corresponded to TProjectPanelShowStructureValues to true.
      /// </summary>
      /// <param name="value">Value of TProjectPanelShowStructureValues-type.</param>
      public void Set(TProjectPanelShowStructureValues value) {SetConverter<TProjectPanelShowStructureValues>.SetValue(value, ref RawData);}
      /// <summary>
      /// Set bit corresponded to TProjectPanelShowStructureValues to false.
      /// </summary>
      /// <param name="value">Value of TProjectPanelShowStructureValues-type.</param>
      public void Unset(TProjectPanelShowStructureValues value) {SetConverter<TProjectPanelShowStructureValues>.UnsetValue(value, ref RawData);}
      /// <summary>
      /// Decodes the stored byte through the helper.
      /// </summary>
      public TProjectPanelShowStructureValues[] GetValues() {return SetConverter<TProjectPanelShowStructureValues>.ByteArrayToSet(RawData);}
      /// <summary>
      /// Check if bit corresponded to TProjectPanelShowStructureValues is true.
      /// </summary>
      /// <param name="value">Value of TProjectPanelShowStructureValues-type.</param>
      public Boolean ContainsValue(TProjectPanelShowStructureValues value) {return SetConverter<TProjectPanelShowStructureValues>.ContainsValue((Byte)value, RawData);}
   
      /// <summary>
      /// A null or differently typed object compares unequal.
      /// </summary>
      public override Boolean Equals(Object obj) {
         if (obj == null) return false;
         return obj is TProjectPanelShowStructure && Equals((TProjectPanelShowStructure)obj);
      }
      /// <summary>
      /// Unallocated operands make this false.
      /// </summary>
      public Boolean Equals(TProjectPanelShowStructure value) {
         if (!Allocated || !value.Allocated) return false;
         return RawDataEquals(value.RawData);
      }
      /// <summary>
      /// An unallocated set hashes to 0, while any allocated set starts from 495 * 397.
      /// </summary>
      public override Int32 GetHashCode() {
         if (!Allocated) return 0;
         return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ item));
      }
      public Boolean Allocated {
         get {return RawData != null;}
      }
      /// <summary>
      /// Length check guards the indexed read of value.
      /// </summary>
      private Boolean RawDataEquals(Byte[] value) {
         if (RawData.Length != value.Length) return false;
         return !RawData.Where((item, index) => item != value[index]).Any();
      }
   }
   /// <summary>
   /// One-byte set over TNavigationAction; behaviour matches the other structs.
   /// </summary>
   [StructLayout(LayoutKind.Sequential)]
   public struct TNavigationActionSet {
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
      public Byte[] RawData;
      /// <summary>
      /// Stores the byte the helper builds from these values.
      /// </summary>
      public TNavigationActionSet(params TNavigationAction[] values) {RawData = SetConverter<TNavigationAction>.SetToByteArray(values);}
   
      /// <summary>
      /// Uses source.RawData as the set's array.
      /// </summary>
      public static implicit operator TNavigationActionSet(SetWrapper<TNavigationAction> source) {
         return new TNavigationActionSet() {RawData = source.RawData};
      }
   
      /// <summary>
      /// Equality routes through Equals, which requires both sides to be allocated.
      /// </summary>
      public static bool operator ==(TNavigationActionSet left, TNavigationActionSet right) {return left.Equals(right);}
      public static bool operator !=(TNavigationActionSet left, TNavigationActionSet right) {return !left.Equals(right);}
      /// <summary>
      /// The new result's array comes from Union through ref.
      /// </summary>
      public static TNavigationActionSet operator +(TNavigationActionSet left, TNavigationActionSet right) {
         TNavigationActionSet result = new TNavigationActionSet();
         SetConverter<TNavigationAction>.Union(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Except takes left, then right.
      /// </summary>
      public static TNavigationActionSet operator -(TNavigationActionSet left, TNavigationActionSet right) {
         TNavigationActionSet result = new TNavigationActionSet();
         SetConverter<TNavigationAction>.Except(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Intersect fills the fresh result.
      /// </summary>
      public static TNavigationActionSet operator *(TNavigationActionSet left, TNavigationActionSet right) {
         TNavigationActionSet result = new TNavigationActionSet();
         SetConverter<TNavigationAction>.Intersect(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
   
      /// <summary>
      /// Set bit corresponded to TNavigationAction to true.
      /// </summary>
      /// <param name="value">Value of TNavigationAction-type.</param>
      public void Set(TNavigationAction value) {SetConverter<TNavigationAction>.SetValue(value, ref RawData);}
      /// <summary>
      /// Set bit corresponded to TNavigationAction to false.
      /// </summary>
      /// <param name="value">Value of TNavigationAction-type.</param>
      public void Unset(TNavigationAction value) {SetConverter<TNavigationAction>.UnsetValue(value, ref RawData);}
      /// <summary>
      /// Decoding is delegated to the helper.
      /// </summary>
      public TNavigationAction[] GetValues() {return SetConverter<TNavigationAction>.ByteArrayToSet(RawData);}
      /// <summary>
      /// Check if bit corresponded to TNavigationAction is true.
      /// </summary>
      /// <param name="value">Value of TNavigationAction-type.</param>
      public Boolean ContainsValue(TNavigationAction value) {return SetConverter<TNavigationAction>.ContainsValue((Byte)value, RawData);}
   
      /// <summary>
      /// Non-matching types and null return false.
      /// </summary>
      public override Boolean Equals(Object obj) {
         if (obj == null) return false;
         return obj is TNavigationActionSet && Equals((TNavigationActionSet)obj);
      }
      /// <summary>
      /// Allocation check, then byte comparison.
      /// </summary>
      public Boolean Equals(TNavigationActionSet value) {
         if (!Allocated || !value.Allocated) return false;
         return RawDataEquals(value.RawData);
      }
      /// <summary>
      /// Same unchecked fold as the other sets.
      /// </summary>
      public override Int32 GetHashCode() {
         if (!Allocated) return 0;
         return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ item));
      }
      public Boolean Allocated {
         get {return RawData != null;}
      }
      /// <summary>
      /// Compares lengths, then bytes at each position.
      /// </summary>
      private Boolean RawDataEquals(Byte[] value) {
         if (RawData.Length != value.Length) return false;
         return !RawData.Where((item, index) => item != value[index]).Any();
      }
   }
   /// <summary>
   /// Two-byte set over TOutputCategory, marshaled as a 2-byte inline block.
   /// </summary>
   [StructLayout(LayoutKind.Sequential)]
   public struct TOutputCategorySet {
      /// <summary>
      /// SizeConst = 2 fixes the native length at two bytes.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
      public Byte[] RawData;
      /// <summary>
      /// The helper builds the two-byte array from the values.
      /// </summary>
      public TOutputCategorySet(params TOutputCategory[] values) {RawData = SetConverter<TOutputCategory>.SetToByteArray(values);}
   
      /// <summary>
      /// Adopts source.RawData as storage.
      /// </summary>
      public static implicit operator TOutputCategorySet(SetWrapper<TOutputCategory> source) {
         return new TOutputCategorySet() {RawData = source.RawData};
      }
   
      /// <summary>
      /// As elsewhere, default sets never compare equal.
      /// </summary>
      public static bool operator ==(TOutputCategorySet left, TOutputCategorySet right) {return left.Equals(right);}
      public static bool operator !=(TOutputCategorySet left, TOutputCategorySet right) {return !left.Equals(right);}
      /// <summary>
      /// Union assigns the result's array via ref.
      /// </summary>
      public static TOutputCategorySet operator +(TOutputCategorySet left, TOutputCategorySet right) {
         TOutputCategorySet result = new TOutputCategorySet();
         SetConverter<TOutputCategory>.Union(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Except takes left, then right, so order matters.
      /// </summary>
      public static TOutputCategorySet operator -(TOutputCategorySet left, TOutputCategorySet right) {
         TOutputCategorySet result = new TOutputCategorySet();
         SetConverter<TOutputCategory>.Except(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
      /// <summary>
      /// Intersect writes into the new set.
      /// </summary>
      public static TOutputCategorySet operator *(TOutputCategorySet left, TOutputCategorySet right) {
         TOutputCategorySet result = new TOutputCategorySet();
         SetConverter<TOutputCategory>.Intersect(ref result.RawData, left.RawData, right.RawData);
         return result;
      }
   
      /// <summary>
      /// Set bit corresponded to TOutputCategory to true.
      /// </summary>
      /// <param name="value">Value of TOutputCategory-type.</param>
      public void Set(TOutputCategory value) {SetConverter<TOutputCategory>.SetValue(value, ref RawData);}
      /// <summary>
      /// Set bit corresponded to TOutputCategory to false.
      /// </summary>
      /// <param name="value">Value of TOutputCategory-type.</param>
      public void Unset(TOutputCategory value) {SetConverter<TOutputCategory>.UnsetValue(value, ref RawData);}
      /// <summary>
      /// Decodes both bytes through the helper.
      /// </summary>
      public TOutputCategory[] GetValues() {return SetConverter<TOutputCategory>.ByteArrayToSet(RawData);}
      /// <summary>
      /// Check if bit corresponded to TOutputCategory is true.
      /// </summary>
      /// <param name="value">Value of TOutputCategory-type.</param>
      public Boolean ContainsValue(TOutputCategory value) {return SetConverter<TOutputCategory>.ContainsValue((Byte)value, RawData);}
   
      /// <summary>
      /// Null or a different type gives false.
      /// </summary>
      public override Boolean Equals(Object obj) {
         if (obj == null) return false;
         return obj is TOutputCategorySet && Equals((TOutputCategorySet)obj);
      }
      /// <summary>
      /// Both sets must be allocated for a match.
      /// </summary>
      public Boolean Equals(TOutputCategorySet value) {
         if (!Allocated || !value.Allocated) return false;
         return RawDataEquals(value.RawData);
      }
      /// <summary>
      /// For bytes {1, 2}: 495 * 397 ^ 1 = 196514, then 196514 * 397 = 78016058 and 78016058 ^ 2 =
      /// 78016056.
      /// </summary>
      public override Int32 GetHashCode() {
         if (!Allocated) return 0;
         return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ item));
      }
      public Boolean Allocated {
         get {return RawData != null;}
      }
      /// <summary>
      /// Length is checked before the pairwise byte comparison.
      /// </summary>
      private Boolean RawDataEquals(Byte[] value) {
         if (RawData.Length != value.Length) return false;
         return !RawData.Where((item, index) => item != value[index]).Any();
      }
   }
}
