/*
 * Holds seven value-type sets, each tied to one enumeration, for native interop: each struct keeps
 * its members in one byte array field that the marshaler lays out inline as exactly SizeConst
 * bytes. Sets are built by the params constructors or by implicit conversion from
 * Basic.SetWrapper<T>. The set operators, Set, Unset, GetValues and ContainsValue hand the bytes
 * to Basic.SetConverter<T>, while equality and hashing compare the bytes locally. RawData is the
 * only state; when it is null, as in default(T) or new T(), the set counts as unallocated and is
 * unequal to every set.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RT_PCB
{
	public struct TViaTypeSet
	{
		/// <summary>
		/// The marshaler expects exactly SizeConst bytes here (2 for this set: TViaType runs to
		/// eViaInPad, 9). An array of a different length does not match the native layout.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] RawData;

		/// <summary>
		/// Called only when at least one argument or an explicit array is given; for a struct, new
		/// TViaTypeSet() with an empty argument list skips this constructor and yields RawData
		/// null, so the converter is not reached.
		/// </summary>
		public TViaTypeSet(params TViaType[] values)
		{
			RawData = Basic.SetConverter<TViaType>.SetToByteArray(values);
		}
		
		/// <summary>
		/// Takes RawData straight from the wrapper with no check against SizeConst, so a wrapper
		/// built for another length yields a set that compares unequal to sets of the native
		/// length.
		/// </summary>
		public static implicit operator TViaTypeSet(Basic.SetWrapper<TViaType> source)  
		{ 			
			TViaTypeSet result = new TViaTypeSet();
		 	result.RawData = source.RawData;
		 	return result;
		}
		
		/// <summary>
		/// Delegates to Equals, so if either side has RawData null the result is false; for x =
		/// default(TViaTypeSet), x == x is false.
		/// </summary>
		public static bool operator == (TViaTypeSet left, TViaTypeSet right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// The exact negation of ==, so two unallocated sets count as different here.
        /// </summary>
        public static bool operator != (TViaTypeSet left, TViaTypeSet right)
        {
            return !left.Equals(right);
        }

		public static TViaTypeSet operator + (TViaTypeSet left, TViaTypeSet right)
        {
            // new with no arguments gives RawData null, so the result array comes only from what
            // Union writes through the ref argument.
            TViaTypeSet result = new TViaTypeSet();
            // left.RawData and right.RawData are passed as they stand, null included for an
            // unallocated operand; neither operand's field is reassigned here because they are not
            // passed by ref.
            Basic.SetConverter<TViaType>.Union (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TViaTypeSet operator - (TViaTypeSet left, TViaTypeSet right)
        {
            TViaTypeSet result = new TViaTypeSet();
            Basic.SetConverter<TViaType>.Except (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TViaTypeSet operator * (TViaTypeSet left, TViaTypeSet right)
        {
            TViaTypeSet result = new TViaTypeSet();
            Basic.SetConverter<TViaType>.Intersect (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

		 /// <summary>
		 /// Mutates this struct's field through ref, so the converter may edit the bytes or assign
		 /// a new array; called on a copy, such as a value read from a property, it changes only
		 /// that temporary copy.
		 /// </summary>
		 public void Set (TViaType value)
        {
            Basic.SetConverter<TViaType>.SetValue (value, ref RawData);
        }

        /// <summary>
        /// Same ref rule as Set; copies of the struct share one array reference, so whether other
        /// copies see the change depends on whether the converter edits in place or assigns a new
        /// array.
        /// </summary>
        public void Unset (TViaType value)
        {
            Basic.SetConverter<TViaType>.UnsetValue (value, ref RawData);
        }

        public TViaType[] GetValues ()
        {
            // Passes RawData as it stands, so an unallocated set hands null to the converter.
            return Basic.SetConverter<TViaType>.ByteArrayToSet (this.RawData);
        }

        public bool ContainsValue (TViaType value)
        {
            // The enum value is narrowed to byte before lookup, so only its numeric code reaches
            // the converter.
            return Basic.SetConverter<TViaType>.ContainsValue ((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // A boxed set of another struct type fails the is test and returns false even when its
            // bytes match.
            return obj is TViaTypeSet && Equals ((TViaTypeSet)obj);
        }

        public bool Equals(TViaTypeSet value)
        {
            // An unallocated set on either side makes the result false before any byte comparison,
            // which also keeps RawDataEquals from reading a null array.
            if (!this.Allocated || !value.Allocated)
                return false;
            return RawDataEquals (value.RawData);
        }

        public override int GetHashCode()
        {
            if (!this.Allocated)
                return 0;
            // Folds left from 495, computing (current * 397) ^ byte, since * binds tighter than ^;
            // for bytes {3, 5}: 495*397 = 196515, ^3 = 196512, *397 = 78015264, ^5 = 78015269.
            // Overflow wraps in the default unchecked context, and equal byte arrays always give
            // equal hashes.
            return this.RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        /// <summary>
        /// Precondition: both arrays non-null, which Equals guarantees. The length test comes first
        /// so value[index] cannot run past a shorter array; {3} against {3, 0} is false on length
        /// alone.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (this.RawData.Length != value.Length)
                return false;
            // True only when no index holds differing bytes, i.e. same length and every byte equal
            // in order.
            return (!this.RawData.Where((item, index) => item != value[index]).Any());
        }
	}

	public struct TSnappingEntitySet
	{
		/// <summary>
		/// Two bytes inline, like TViaTypeSet; an array of another length breaks the native layout.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] RawData;

		/// <summary>
		/// Each listed member is converted by SetToByteArray; what happens to duplicates in values
		/// rests with the converter.
		/// </summary>
		public TSnappingEntitySet(params TSnappingEntity[] values)
		{
			RawData = Basic.SetConverter<TSnappingEntity>.SetToByteArray(values);
		}
		
		/// <summary>
		/// Equality and hashing use only the bytes, so a set from this conversion equals one from
		/// the constructor exactly when their arrays match byte for byte.
		/// </summary>
		public static implicit operator TSnappingEntitySet(Basic.SetWrapper<TSnappingEntity> source)  
		{ 			
			TSnappingEntitySet result = new TSnappingEntitySet();
		 	result.RawData = source.RawData;
		 	return result;
		}
		
		public static bool operator == (TSnappingEntitySet left, TSnappingEntitySet right)
        {
            // False whenever either operand is unallocated, so a default set is not == to itself.
            return left.Equals(right);
        }

        public static bool operator != (TSnappingEntitySet left, TSnappingEntitySet right)
        {
            return !left.Equals(right);
        }

		public static TSnappingEntitySet operator + (TSnappingEntitySet left, TSnappingEntitySet right)
        {
            // The result starts unallocated; Union must write its array through the ref argument
            // for the sum to be usable.
            TSnappingEntitySet result = new TSnappingEntitySet();
            Basic.SetConverter<TSnappingEntity>.Union (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TSnappingEntitySet operator - (TSnappingEntitySet left, TSnappingEntitySet right)
        {
            // left goes before right, so swapping operands changes which array the converter
            // receives first.
            TSnappingEntitySet result = new TSnappingEntitySet();
            Basic.SetConverter<TSnappingEntity>.Except (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TSnappingEntitySet operator * (TSnappingEntitySet left, TSnappingEntitySet right)
        {
            TSnappingEntitySet result = new TSnappingEntitySet();
            Basic.SetConverter<TSnappingEntity>.Intersect (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

		 public void Set (TSnappingEntity value)
        {
            // Changes this instance in place; a call on a copy held in a readonly field or
            // returned by a property leaves the stored value untouched.
            Basic.SetConverter<TSnappingEntity>.SetValue (value, ref RawData);
        }

        public void Unset (TSnappingEntity value)
        {
            Basic.SetConverter<TSnappingEntity>.UnsetValue (value, ref RawData);
        }

        public TSnappingEntity[] GetValues ()
        {
            return Basic.SetConverter<TSnappingEntity>.ByteArrayToSet (this.RawData);
        }

        public bool ContainsValue (TSnappingEntity value)
        {
            // Narrows the enum to byte before the converter looks it up.
            return Basic.SetConverter<TSnappingEntity>.ContainsValue ((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return obj is TSnappingEntitySet && Equals ((TSnappingEntitySet)obj);
        }

        public bool Equals(TSnappingEntitySet value)
        {
            // Returns false when either RawData is null, keeping unallocated sets unequal to
            // everything.
            if (!this.Allocated || !value.Allocated)
                return false;
            return RawDataEquals (value.RawData);
        }

        public override int GetHashCode()
        {
            if (!this.Allocated)
                return 0;
            // Unallocated sets hash to 0; allocated ones fold each byte as (current * 397) ^ byte
            // from 495.
            return this.RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        private bool RawDataEquals(byte[] value)
        {
            if (this.RawData.Length != value.Length)
                return false;
            // Compares index by index only after the length check, so a length mismatch never
            // reaches value[index].
            return (!this.RawData.Where((item, index) => item != value[index]).Any());
        }
	}

	public struct TNetClassificationSet
	{
		/// <summary>
		/// One byte inline, the smallest of these layouts.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

		public TNetClassificationSet(params TNetClassification[] values)
		{
			// Builds the single-byte layout from the listed members through the converter.
			RawData = Basic.SetConverter<TNetClassification>.SetToByteArray(values);
		}
		
		public static implicit operator TNetClassificationSet(Basic.SetWrapper<TNetClassification> source)  
		{ 			
			TNetClassificationSet result = new TNetClassificationSet();
		 	result.RawData = source.RawData;
		 	return result;
		}
		
		public static bool operator == (TNetClassificationSet left, TNetClassificationSet right)
        {
            // Equality is byte-wise and needs both sets allocated.
            return left.Equals(right);
        }

        public static bool operator != (TNetClassificationSet left, TNetClassificationSet right)
        {
            return !left.Equals(right);
        }

		public static TNetClassificationSet operator + (TNetClassificationSet left, TNetClassificationSet right)
        {
            TNetClassificationSet result = new TNetClassificationSet();
            // Union's output lands in result.RawData through ref; result itself starts with
            // RawData null.
            Basic.SetConverter<TNetClassification>.Union (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TNetClassificationSet operator - (TNetClassificationSet left, TNetClassificationSet right)
        {
            TNetClassificationSet result = new TNetClassificationSet();
            Basic.SetConverter<TNetClassification>.Except (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TNetClassificationSet operator * (TNetClassificationSet left, TNetClassificationSet right)
        {
            TNetClassificationSet result = new TNetClassificationSet();
            Basic.SetConverter<TNetClassification>.Intersect (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

		 public void Set (TNetClassification value)
        {
            // ref lets the converter replace RawData, which matters when it starts null.
            Basic.SetConverter<TNetClassification>.SetValue (value, ref RawData);
        }

        public void Unset (TNetClassification value)
        {
            Basic.SetConverter<TNetClassification>.UnsetValue (value, ref RawData);
        }

        public TNetClassification[] GetValues ()
        {
            return Basic.SetConverter<TNetClassification>.ByteArrayToSet (this.RawData);
        }

        public bool ContainsValue (TNetClassification value)
        {
            return Basic.SetConverter<TNetClassification>.ContainsValue ((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // The is test rejects other set types before the typed comparison runs.
            return obj is TNetClassificationSet && Equals ((TNetClassificationSet)obj);
        }

        public bool Equals(TNetClassificationSet value)
        {
            if (!this.Allocated || !value.Allocated)
                return false;
            return RawDataEquals (value.RawData);
        }

        public override int GetHashCode()
        {
            if (!this.Allocated)
                return 0;
            // With one byte the fold runs once: {3} gives 196515 ^ 3 = 196512.
            return this.RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        private bool RawDataEquals(byte[] value)
        {
            if (this.RawData.Length != value.Length)
                return false;
            // For a one-byte set this reduces to comparing the single byte.
            return (!this.RawData.Where((item, index) => item != value[index]).Any());
        }
	}

	public struct TObjectSet
	{
		/// <summary>
		/// Four bytes inline, the widest layout here; arrays from other set types will not compare
		/// equal to these.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] RawData;

		public TObjectSet(params TObjectId[] values)
		{
			// Note the element type is TObjectId while the struct is TObjectSet; the converter is
			// keyed by TObjectId throughout.
			RawData = Basic.SetConverter<TObjectId>.SetToByteArray(values);
		}
		
		/// <summary>
		/// The wrapper must be built over TObjectId, matching the converter type used by every
		/// other member.
		/// </summary>
		public static implicit operator TObjectSet(Basic.SetWrapper<TObjectId> source)  
		{ 			
			TObjectSet result = new TObjectSet();
		 	result.RawData = source.RawData;
		 	return result;
		}
		
		public static bool operator == (TObjectSet left, TObjectSet right)
        {
            return left.Equals(right);
        }

        public static bool operator != (TObjectSet left, TObjectSet right)
        {
            // Negates Equals, so unallocated sets are always != even to themselves.
            return !left.Equals(right);
        }

		public static TObjectSet operator + (TObjectSet left, TObjectSet right)
        {
            TObjectSet result = new TObjectSet();
            Basic.SetConverter<TObjectId>.Union (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TObjectSet operator - (TObjectSet left, TObjectSet right)
        {
            TObjectSet result = new TObjectSet();
            Basic.SetConverter<TObjectId>.Except (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TObjectSet operator * (TObjectSet left, TObjectSet right)
        {
            // Intersect receives both operand arrays unchanged and fills result.RawData by ref.
            TObjectSet result = new TObjectSet();
            Basic.SetConverter<TObjectId>.Intersect (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

		 public void Set (TObjectId value)
        {
            Basic.SetConverter<TObjectId>.SetValue (value, ref RawData);
        }

        public void Unset (TObjectId value)
        {
            Basic.SetConverter<TObjectId>.UnsetValue (value, ref RawData);
        }

        public TObjectId[] GetValues ()
        {
            return Basic.SetConverter<TObjectId>.ByteArrayToSet (this.RawData);
        }

        public bool ContainsValue (TObjectId value)
        {
            // The numeric code of the TObjectId is narrowed to byte before lookup.
            return Basic.SetConverter<TObjectId>.ContainsValue ((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return obj is TObjectSet && Equals ((TObjectSet)obj);
        }

        public bool Equals(TObjectSet value)
        {
            // Unallocated on either side gives false, so the byte loop below never sees null.
            if (!this.Allocated || !value.Allocated)
                return false;
            return RawDataEquals (value.RawData);
        }

        public override int GetHashCode()
        {
            if (!this.Allocated)
                return 0;
            // Same fold over all four bytes; the loop runs once per byte of RawData.
            return this.RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        private bool RawDataEquals(byte[] value)
        {
            if (this.RawData.Length != value.Length)
                return false;
            return (!this.RawData.Where((item, index) => item != value[index]).Any());
        }
	}

	public struct TMirrorOperationSet
	{
		/// <summary>
		/// One byte inline, the same size as TNetClassificationSet.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

		public TMirrorOperationSet(params TMirrorOperation[] values)
		{
			RawData = Basic.SetConverter<TMirrorOperation>.SetToByteArray(values);
		}
		
		/// <summary>
		/// No length check is made; a wrapper whose array length differs from one byte gives a set
		/// unequal to one-byte sets.
		/// </summary>
		public static implicit operator TMirrorOperationSet(Basic.SetWrapper<TMirrorOperation> source)  
		{ 			
			TMirrorOperationSet result = new TMirrorOperationSet();
		 	result.RawData = source.RawData;
		 	return result;
		}
		
		public static bool operator == (TMirrorOperationSet left, TMirrorOperationSet right)
        {
            return left.Equals(right);
        }

        public static bool operator != (TMirrorOperationSet left, TMirrorOperationSet right)
        {
            return !left.Equals(right);
        }

		public static TMirrorOperationSet operator + (TMirrorOperationSet left, TMirrorOperationSet right)
        {
            TMirrorOperationSet result = new TMirrorOperationSet();
            // result starts as default, so its array exists only if Union assigns one.
            Basic.SetConverter<TMirrorOperation>.Union (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TMirrorOperationSet operator - (TMirrorOperationSet left, TMirrorOperationSet right)
        {
            TMirrorOperationSet result = new TMirrorOperationSet();
            Basic.SetConverter<TMirrorOperation>.Except (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TMirrorOperationSet operator * (TMirrorOperationSet left, TMirrorOperationSet right)
        {
            TMirrorOperationSet result = new TMirrorOperationSet();
            Basic.SetConverter<TMirrorOperation>.Intersect (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

		 public void Set (TMirrorOperation value)
        {
            // Modifies this instance only through its own field; struct copies made earlier keep
            // their reference.
            Basic.SetConverter<TMirrorOperation>.SetValue (value, ref RawData);
        }

        public void Unset (TMirrorOperation value)
        {
            Basic.SetConverter<TMirrorOperation>.UnsetValue (value, ref RawData);
        }

        public TMirrorOperation[] GetValues ()
        {
            // Returns whatever the converter decodes from RawData, null included.
            return Basic.SetConverter<TMirrorOperation>.ByteArrayToSet (this.RawData);
        }

        public bool ContainsValue (TMirrorOperation value)
        {
            return Basic.SetConverter<TMirrorOperation>.ContainsValue ((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return obj is TMirrorOperationSet && Equals ((TMirrorOperationSet)obj);
        }

        public bool Equals(TMirrorOperationSet value)
        {
            // Both operands must hold arrays; otherwise the sets are unequal.
            if (!this.Allocated || !value.Allocated)
                return false;
            return RawDataEquals (value.RawData);
        }

        public override int GetHashCode()
        {
            if (!this.Allocated)
                return 0;
            return this.RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        private bool RawDataEquals(byte[] value)
        {
            if (this.RawData.Length != value.Length)
                return false;
            // Any differing byte at the same index makes the sets unequal.
            return (!this.RawData.Where((item, index) => item != value[index]).Any());
        }
	}

	public struct TAdvPCBFileFormatVersionSet
	{
		/// <summary>
		/// Three bytes inline; the marshaler requires exactly that length.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public byte[] RawData;

		public TAdvPCBFileFormatVersionSet(params TAdvPCBFileFormatVersion[] values)
		{
			// The bytes come from SetToByteArray over TAdvPCBFileFormatVersion.
			RawData = Basic.SetConverter<TAdvPCBFileFormatVersion>.SetToByteArray(values);
		}
		
		public static implicit operator TAdvPCBFileFormatVersionSet(Basic.SetWrapper<TAdvPCBFileFormatVersion> source)  
		{ 			
			TAdvPCBFileFormatVersionSet result = new TAdvPCBFileFormatVersionSet();
		 	result.RawData = source.RawData;
		 	return result;
		}
		
		public static bool operator == (TAdvPCBFileFormatVersionSet left, TAdvPCBFileFormatVersionSet right)
        {
            return left.Equals(right);
        }

        public static bool operator != (TAdvPCBFileFormatVersionSet left, TAdvPCBFileFormatVersionSet right)
        {
            // True for any pair where either side is unallocated.
            return !left.Equals(right);
        }

		public static TAdvPCBFileFormatVersionSet operator + (TAdvPCBFileFormatVersionSet left, TAdvPCBFileFormatVersionSet right)
        {
            TAdvPCBFileFormatVersionSet result = new TAdvPCBFileFormatVersionSet();
            Basic.SetConverter<TAdvPCBFileFormatVersion>.Union (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TAdvPCBFileFormatVersionSet operator - (TAdvPCBFileFormatVersionSet left, TAdvPCBFileFormatVersionSet right)
        {
            TAdvPCBFileFormatVersionSet result = new TAdvPCBFileFormatVersionSet();
            // left before right, result written by ref.
            Basic.SetConverter<TAdvPCBFileFormatVersion>.Except (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TAdvPCBFileFormatVersionSet operator * (TAdvPCBFileFormatVersionSet left, TAdvPCBFileFormatVersionSet right)
        {
            TAdvPCBFileFormatVersionSet result = new TAdvPCBFileFormatVersionSet();
            Basic.SetConverter<TAdvPCBFileFormatVersion>.Intersect (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

		 public void Set (TAdvPCBFileFormatVersion value)
        {
            Basic.SetConverter<TAdvPCBFileFormatVersion>.SetValue (value, ref RawData);
        }

        public void Unset (TAdvPCBFileFormatVersion value)
        {
            // Mutating; on a temporary copy the change is lost.
            Basic.SetConverter<TAdvPCBFileFormatVersion>.UnsetValue (value, ref RawData);
        }

        public TAdvPCBFileFormatVersion[] GetValues ()
        {
            return Basic.SetConverter<TAdvPCBFileFormatVersion>.ByteArrayToSet (this.RawData);
        }

        public bool ContainsValue (TAdvPCBFileFormatVersion value)
        {
            // Lookup uses the value narrowed to byte.
            return Basic.SetConverter<TAdvPCBFileFormatVersion>.ContainsValue ((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return obj is TAdvPCBFileFormatVersionSet && Equals ((TAdvPCBFileFormatVersionSet)obj);
        }

        public bool Equals(TAdvPCBFileFormatVersionSet value)
        {
            if (!this.Allocated || !value.Allocated)
                return false;
            return RawDataEquals (value.RawData);
        }

        public override int GetHashCode()
        {
            if (!this.Allocated)
                return 0;
            // Three bytes give three fold steps, each (current * 397) ^ byte.
            return this.RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        private bool RawDataEquals(byte[] value)
        {
            // A length mismatch is unequal even if the shared prefix matches.
            if (this.RawData.Length != value.Length)
                return false;
            return (!this.RawData.Where((item, index) => item != value[index]).Any());
        }
	}

	public struct TClassMemberKinds
	{
		/// <summary>
		/// Three bytes inline, the same layout size as TAdvPCBFileFormatVersionSet, though the two
		/// set types never compare equal.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public byte[] RawData;

		public TClassMemberKinds(params TClassMemberKind[] values)
		{
			// Unlike the other structs the name lacks a Set suffix, but it works the same way over
			// TClassMemberKind.
			RawData = Basic.SetConverter<TClassMemberKind>.SetToByteArray(values);
		}
		
		public static implicit operator TClassMemberKinds(Basic.SetWrapper<TClassMemberKind> source)  
		{ 			
			TClassMemberKinds result = new TClassMemberKinds();
		 	result.RawData = source.RawData;
		 	return result;
		}
		
		public static bool operator == (TClassMemberKinds left, TClassMemberKinds right)
        {
            // False unless both sides are allocated and their bytes match.
            return left.Equals(right);
        }

        public static bool operator != (TClassMemberKinds left, TClassMemberKinds right)
        {
            return !left.Equals(right);
        }

		public static TClassMemberKinds operator + (TClassMemberKinds left, TClassMemberKinds right)
        {
            TClassMemberKinds result = new TClassMemberKinds();
            Basic.SetConverter<TClassMemberKind>.Union (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TClassMemberKinds operator - (TClassMemberKinds left, TClassMemberKinds right)
        {
            TClassMemberKinds result = new TClassMemberKinds();
            Basic.SetConverter<TClassMemberKind>.Except (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TClassMemberKinds operator * (TClassMemberKinds left, TClassMemberKinds right)
        {
            TClassMemberKinds result = new TClassMemberKinds();
            // Intersect fills result.RawData through ref; the operands' fields stay as they were.
            Basic.SetConverter<TClassMemberKind>.Intersect (ref result.RawData, left.RawData, right.RawData);
            return result;
        }

		 public void Set (TClassMemberKind value)
        {
            // ref lets the converter replace or edit RawData on this instance.
            Basic.SetConverter<TClassMemberKind>.SetValue (value, ref RawData);
        }

        public void Unset (TClassMemberKind value)
        {
            Basic.SetConverter<TClassMemberKind>.UnsetValue (value, ref RawData);
        }

        public TClassMemberKind[] GetValues ()
        {
            return Basic.SetConverter<TClassMemberKind>.ByteArrayToSet (this.RawData);
        }

        public bool ContainsValue (TClassMemberKind value)
        {
            return Basic.SetConverter<TClassMemberKind>.ContainsValue ((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // A boxed value of another set type returns false here.
            return obj is TClassMemberKinds && Equals ((TClassMemberKinds)obj);
        }

        public bool Equals(TClassMemberKinds value)
        {
            if (!this.Allocated || !value.Allocated)
                return false;
            return RawDataEquals (value.RawData);
        }

        public override int GetHashCode()
        {
            if (!this.Allocated)
                return 0;
            // Unallocated gives 0; otherwise the fold from 495 runs over all three bytes.
            return this.RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        private bool RawDataEquals(byte[] value)
        {
            // Guards value[index] below against a shorter array.
            if (this.RawData.Length != value.Length)
                return false;
            return (!this.RawData.Where((item, index) => item != value[index]).Any());
        }
	}

}
