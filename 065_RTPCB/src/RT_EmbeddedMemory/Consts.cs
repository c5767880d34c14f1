/*
 * Lookup tables here turn memory physical types, logical types, layers and flatten types into
 * lower-case type strings or display captions. Two byte-backed set structs cover TMemoryLayer and
 * TMemoryFlattenType. Each table is a ReadOnlyDictionary wrapped around a Dictionary that nothing
 * else references, so its entries cannot change once the static field is initialised, and the
 * indexer throws KeyNotFoundException for a key that is not listed. The set structs hand every set
 * operation to SetConverter but compute equality and hashing here from their raw bytes. A default
 * instance holds no array and equals nothing, not even another default instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Basic;

namespace RT_EmbeddedMemory
{
    /// <summary>
    /// Each enum gets a lower-case type string, a display caption, or both, and the two differ:
    /// mpBlockRAM is "nvram" but shown as "Block RAM".
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// Being a const, this text is compiled into every assembly that references it, so a
        /// changed value reaches a caller only when that caller is rebuilt.
        /// </summary>
        public const string cOptionMemConfiguration = "Memory_Configuration";
        public const string cOptionGroupName_Embedded = "EDE";

        public const string cOptionToolchainName = "ToolchainName";
        public const string cOptionDeviceName = "DeviceName";

        /// <summary>
        /// These strings feed the tables below. cMemTypes uses all seven physical strings;
        /// cMemTypesMappings uses four of them plus cMemTypeReserved; cMemLogicalTypes reuses
        /// "rom", "ram" and "nvram".
        /// </summary>
        public const string cMemTypePeripheral = "peripheral";
        public const string cMemTypeRom = "rom";
        public const string cMemTypeRam = "ram";
        public const string cMemTypeNvRam = "nvram";
        /// <summary>
        /// The only type string with a space. cMemTypes has no entry for it; it appears as
        /// mpMemPeripheral's value in cMemTypesMappings and as mlReserved's value in
        /// cMemLogicalTypes.
        /// </summary>
        public const string cMemTypeReserved = "reserved ram";
        /// <summary>
        /// cMemTypes keeps "asp" and "pflash" for their physical types, but cMemTypesMappings maps
        /// mpASP and mpPFLASH to "rom", so the two tables give different strings for those keys.
        /// </summary>
        public const string cMemTypeAsp = "asp";
        public const string cMemTypePFlash = "pflash";
        public const string cMemTypeMemPeripheral = "memperipheral";

        // narrowing conversions are not possible in read only arrays
        public static readonly IReadOnlyDictionary<TMemoryPhysicalType, string> cMemTypes = new ReadOnlyDictionary<TMemoryPhysicalType, string>(
            new Dictionary<TMemoryPhysicalType, string> {
                {TMemoryPhysicalType.mpPeripheral, cMemTypePeripheral},
                {TMemoryPhysicalType.mpROM, cMemTypeRom},
                {TMemoryPhysicalType.mpRAM, cMemTypeRam},
                {TMemoryPhysicalType.mpBlockRAM, cMemTypeNvRam},
                {TMemoryPhysicalType.mpASP, cMemTypeAsp},
                {TMemoryPhysicalType.mpPFLASH, cMemTypePFlash},
                {TMemoryPhysicalType.mpMemPeripheral, cMemTypeMemPeripheral}}); 

        /// <summary>
        /// Captions for the same seven physical types as cMemTypes. A key gives a different answer
        /// in each table: mpPFLASH yields "pflash" from cMemTypes, "rom" from cMemTypesMappings and
        /// "Parallel Flash" here.
        /// </summary>
        public static readonly IReadOnlyDictionary<TMemoryPhysicalType, string> cMemoryTypeCaptions = new ReadOnlyDictionary<TMemoryPhysicalType, string>(
            new Dictionary<TMemoryPhysicalType, string> {
                {TMemoryPhysicalType.mpPeripheral, "Peripheral"},
                {TMemoryPhysicalType.mpROM, "ROM"},
                {TMemoryPhysicalType.mpRAM, "RAM"},
                {TMemoryPhysicalType.mpBlockRAM, "Block RAM"},
                {TMemoryPhysicalType.mpASP, "ASP"},
                {TMemoryPhysicalType.mpPFLASH, "Parallel Flash"},
                {TMemoryPhysicalType.mpMemPeripheral, "Memory Mapped Peripheral"}});

        // narrowing conversions are not possible in read only arrays
        public static readonly IReadOnlyDictionary<TMemoryPhysicalType, string> cMemTypesMappings = new ReadOnlyDictionary<TMemoryPhysicalType, string>(
            new Dictionary<TMemoryPhysicalType, string> {
                {TMemoryPhysicalType.mpPeripheral, cMemTypePeripheral},    // "peripheral"
                {TMemoryPhysicalType.mpROM, cMemTypeRom},                  // "rom"
                {TMemoryPhysicalType.mpRAM, cMemTypeRam},                  // "ram"
                {TMemoryPhysicalType.mpBlockRAM, cMemTypeNvRam},              // "nvram"
                {TMemoryPhysicalType.mpASP, cMemTypeRom},
                {TMemoryPhysicalType.mpPFLASH, cMemTypeRom},
                {TMemoryPhysicalType.mpMemPeripheral, cMemTypeReserved}}); // "reserved ram"

        // narrowing conversions are not possible in read only arrays
        public static readonly IReadOnlyDictionary<TMemoryLogicalType, string> cMemLogicalTypes = new ReadOnlyDictionary<TMemoryLogicalType, string>(
            new Dictionary<TMemoryLogicalType, string> {
                {TMemoryLogicalType.mlROM, cMemTypeRom},
                {TMemoryLogicalType.mlRAMVolatile, cMemTypeRam},
                {TMemoryLogicalType.mlRAMNonVolatile, cMemTypeNvRam},
                {TMemoryLogicalType.mlReserved, cMemTypeReserved}});

        /// <summary>
        /// Captions for the four logical types keyed in cMemLogicalTypes. Every cMemTypesMappings
        /// value except "peripheral" is also a logical type string; for example, mpASP maps to
        /// "rom", the string of mlROM. Going back from "rom" cannot tell whether it came from
        /// mpROM, mpASP or mpPFLASH. "ROM" is also mpROM's caption in cMemoryTypeCaptions, so the
        /// same text names both a physical type and a logical type.
        /// </summary>
        public static readonly IReadOnlyDictionary<TMemoryLogicalType, string> cMemoryLogicalTypeCaptions = new ReadOnlyDictionary<TMemoryLogicalType, string>(
            new Dictionary<TMemoryLogicalType, string> {
                {TMemoryLogicalType.mlROM, "ROM"},
                {TMemoryLogicalType.mlRAMVolatile, "Volatile RAM"},
                {TMemoryLogicalType.mlRAMNonVolatile, "Non-Volatile RAM"},
                {TMemoryLogicalType.mlReserved, "Reserved"}});

        /// <summary>
        /// Captions for the three layers listed; TMemoryLayers below holds combinations of the same
        /// TMemoryLayer members.
        /// </summary>
        public static readonly IReadOnlyDictionary<TMemoryLayer, string> cMemoryLayerCaptions = new ReadOnlyDictionary<TMemoryLayer, string>(
            new Dictionary<TMemoryLayer, string> {
                {TMemoryLayer.mlArchitectural, "Architectural"},
                {TMemoryLayer.mlPhysical, "Physical"},
                {TMemoryLayer.mlLogical, "Logical"}});

        /// <summary>
        /// mfPeripheral is captioned "Peripheral", the same text cMemoryTypeCaptions uses for
        /// mpPeripheral, so captions alone do not identify the member.
        /// </summary>
        public static readonly IReadOnlyDictionary<TMemoryFlattenType, string> cMemoryFlattenTypeCaptions = new ReadOnlyDictionary<TMemoryFlattenType, string>(
            new Dictionary<TMemoryFlattenType, string> {
                {TMemoryFlattenType.mfUnknown, ""},
                {TMemoryFlattenType.mfArchitectural, "Architectural Memory"},  
                {TMemoryFlattenType.mfPhysicalMemory, "Physical Memory"},
                {TMemoryFlattenType.mfMemory, "Memory"},
                {TMemoryFlattenType.mfReservedArea, "Reserved Area"},
                {TMemoryFlattenType.mfSection, "Section"},
                {TMemoryFlattenType.mfPeripheral, "Peripheral"}});
    }

    /// <summary>
    /// Set of TMemoryLayer values stored as bytes in RawData. Set operations go to
    /// SetConverter&lt;TMemoryLayer&gt;, while equality and hashing are computed here. A default
    /// value has RawData null, so Allocated is false and it compares equal to no value.
    /// </summary>
    public struct TMemoryLayers
    {
        /// <summary>
        /// When the struct is marshalled to native code, RawData is laid out inline as a fixed
        /// array of exactly one byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public Byte[] RawData;

        /// <summary>
        /// Through params, callers can list members directly, as in new
        /// TMemoryLayers(TMemoryLayer.mlPhysical, TMemoryLayer.mlLogical).
        /// </summary>
        public TMemoryLayers(params TMemoryLayer[] values)
        {
            RawData = SetConverter<TMemoryLayer>.SetToByteArray(values);
        }

        /// <summary>
        /// Lets a SetWrapper&lt;TMemoryLayer&gt; stand wherever TMemoryLayers is expected, by
        /// assigning the wrapper's RawData to a fresh value.
        /// </summary>
        public static implicit operator TMemoryLayers(SetWrapper<TMemoryLayer> source)
        {
            TMemoryLayers result = new TMemoryLayers();
            result.RawData = source.RawData;
            return result;
        }

        /// <summary>
        /// Both == and != go through Equals, so two default values give false for x == y and true
        /// for x != y.
        /// </summary>
        public static Boolean operator ==(TMemoryLayers left, TMemoryLayers right)
        {
            return left.Equals(right);
        }

        public static Boolean operator !=(TMemoryLayers left, TMemoryLayers right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// The result starts with RawData null, and the SetConverter call assigns it through ref.
        /// The operands' arrays are passed unchanged, so an operand that is a default value passes
        /// null. The - and * operators below follow the same pattern.
        /// </summary>
        public static TMemoryLayers operator +(TMemoryLayers left, TMemoryLayers right)
        {
            TMemoryLayers result = new TMemoryLayers();
            SetConverter<TMemoryLayer>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TMemoryLayers operator -(TMemoryLayers left, TMemoryLayers right)
        {
            TMemoryLayers result = new TMemoryLayers();
            SetConverter<TMemoryLayer>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TMemoryLayers operator *(TMemoryLayers left, TMemoryLayers right)
        {
            TMemoryLayers result = new TMemoryLayers();
            SetConverter<TMemoryLayer>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// RawData goes by ref so SetConverter can assign a new array. Because the struct is a
        /// value type, calling Set on a copy changes only that copy's field whenever a new array is
        /// assigned.
        /// </summary>
        public void Set(TMemoryLayer value)
        {
            SetConverter<TMemoryLayer>.SetValue(value, ref RawData);
        }

        public void Unset(TMemoryLayer value)
        {
            SetConverter<TMemoryLayer>.UnsetValue(value, ref RawData);
        }

        public TMemoryLayer[] GetValues()
        {
            return SetConverter<TMemoryLayer>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// The member is passed cast to Byte, while Set and Unset pass the enum value itself.
        /// </summary>
        public Boolean ContainsValue(TMemoryLayer value)
        {
            return SetConverter<TMemoryLayer>.ContainsValue((Byte)value, RawData);
        }

        /// <summary>
        /// Null or a boxed value of another type gives false; a boxed TMemoryLayers is unboxed and
        /// compared by the typed overload.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            return obj is TMemoryLayers && Equals((TMemoryLayers)obj);
        }

        /// <summary>
        /// If either side is unallocated the result is false, so a default value is not equal even
        /// to itself; otherwise the arrays are compared byte by byte.
        /// </summary>
        public Boolean Equals(TMemoryLayers value)
        {
            if (!Allocated || !value.Allocated)
                return false;

            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// Folds the bytes into a seed of 495. Each step multiplies by 397 and then XORs the byte,
        /// because * binds tighter than ^. For RawData {3}: 495 * 397 = 196515, and 196515 ^ 3 =
        /// 196512. Equal arrays give equal hashes, which keeps this consistent with Equals.
        /// </summary>
        public override Int32 GetHashCode()
        {
            if (!Allocated)
                return 0;

            return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        /// <summary>
        /// False for a default value and for any value whose RawData was never assigned an array.
        /// </summary>
        public Boolean Allocated
        {
            get { return RawData != null; }
        }

        /// <summary>
        /// Only Equals calls this, after both arrays are known to be non-null. Lengths must match
        /// first, so {1} and {1, 0} differ even though the extra byte is zero. Where with the index
        /// then looks for any position whose bytes differ; finding none means the arrays are equal.
        /// </summary>
        private Boolean RawDataEquals(Byte[] value)
        {
            if (RawData.Length != value.Length)
                return false;

            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }

    /// <summary>
    /// Same layout, operators and equality rules as TMemoryLayers, applied to TMemoryFlattenType;
    /// cMemoryFlattenTypeCaptions supplies the text for its members.
    /// </summary>
    public struct TMemoryFlattenTypes
    {
        /// <summary>
        /// Marshalled inline as a fixed one-byte array, as in TMemoryLayers.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public Byte[] RawData;

        public TMemoryFlattenTypes(params TMemoryFlattenType[] values)
        {
            RawData = SetConverter<TMemoryFlattenType>.SetToByteArray(values);
        }

        public static implicit operator TMemoryFlattenTypes(SetWrapper<TMemoryFlattenType> source)
        {
            TMemoryFlattenTypes result = new TMemoryFlattenTypes();
            result.RawData = source.RawData;
            return result;
        }

        public static Boolean operator ==(TMemoryFlattenTypes left, TMemoryFlattenTypes right)
        {
            return left.Equals(right);
        }

        public static Boolean operator !=(TMemoryFlattenTypes left, TMemoryFlattenTypes right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// The result's RawData starts null and is assigned by SetConverter through ref; - and *
        /// below work the same way.
        /// </summary>
        public static TMemoryFlattenTypes operator +(TMemoryFlattenTypes left, TMemoryFlattenTypes right)
        {
            TMemoryFlattenTypes result = new TMemoryFlattenTypes();
            SetConverter<TMemoryFlattenType>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TMemoryFlattenTypes operator -(TMemoryFlattenTypes left, TMemoryFlattenTypes right)
        {
            TMemoryFlattenTypes result = new TMemoryFlattenTypes();
            SetConverter<TMemoryFlattenType>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TMemoryFlattenTypes operator *(TMemoryFlattenTypes left, TMemoryFlattenTypes right)
        {
            TMemoryFlattenTypes result = new TMemoryFlattenTypes();
            SetConverter<TMemoryFlattenType>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Because RawData is passed by ref, a new array assigned here lands only in this copy of
        /// the struct.
        /// </summary>
        public void Set(TMemoryFlattenType value)
        {
            SetConverter<TMemoryFlattenType>.SetValue(value, ref RawData);
        }

        public void Unset(TMemoryFlattenType value)
        {
            SetConverter<TMemoryFlattenType>.UnsetValue(value, ref RawData);
        }

        public TMemoryFlattenType[] GetValues()
        {
            return SetConverter<TMemoryFlattenType>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// The member goes to SetConverter cast to Byte.
        /// </summary>
        public Boolean ContainsValue(TMemoryFlattenType value)
        {
            return SetConverter<TMemoryFlattenType>.ContainsValue((Byte)value, RawData);
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            return obj is TMemoryFlattenTypes && Equals((TMemoryFlattenTypes)obj);
        }

        /// <summary>
        /// Two default values compare unequal here, and through == as well.
        /// </summary>
        public Boolean Equals(TMemoryFlattenTypes value)
        {
            if (!Allocated || !value.Allocated)
                return false;

            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// Same fold as TMemoryLayers: for RawData {3} the hash is (495 * 397) ^ 3 = 196512, and an
        /// unallocated set returns 0.
        /// </summary>
        public override Int32 GetHashCode()
        {
            if (!Allocated)
                return 0;

            return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        public Boolean Allocated
        {
            get { return RawData != null; }
        }

        /// <summary>
        /// A length mismatch decides inequality before any byte is compared, so {2} and {2, 0}
        /// differ.
        /// </summary>
        private Boolean RawDataEquals(Byte[] value)
        {
            if (RawData.Length != value.Length)
                return false;

            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}
