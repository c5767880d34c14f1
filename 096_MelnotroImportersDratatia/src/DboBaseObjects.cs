/*
 * Provides the base model for reading and writing the records of a storage-based design or library
 * file: numeric record codes, the accepted format versions, and base classes for designs, storable
 * objects, lists and the shared library. A design opens or creates its root storage and builds its
 * library through a factory. Every storable object keeps that design, so each version check reads
 * the design's DratatiaVersion. Objects serialize through a DboFileIO stream with optional headers
 * whose layout depends on the version, and lists write a word count followed by each element.
 * Properties store indexes into the library string table instead of text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using DXP;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Dratatia.Utils;
using System.Runtime.InteropServices;
using System.Windows;

namespace Melnotro.Importers.Dratatia
{
    using static AsciiWriter;

    public static class DboBaseObjects
    {
        /// <summary>
        /// Record type codes, one byte each like the ID field of TDboStorableObject. The numbering
        /// has gaps, so a code that is skipped here has no named constant in this class.
        /// </summary>
        public const byte DBO_SCHEMATICS = 9;
        public const byte DBO_PAGE = 10;
        public const byte DBO_HBLOCK = 12;
        public const byte DBO_PART = 13;
        public const byte DBO_PIN_PROP_SCALAR = 16;
        public const byte DBO_PIN_PROP_BUS = 17;
        public const byte DBO_WIRE = 20;
        public const byte DBO_BUS = 21;
        public const byte DBO_PORT = 23;
        public const byte DBO_PIN_SCALAR = 26;
        public const byte DBO_PIN_BUS = 27;
        public const byte DBO_BUS_ENTRY = 29;
        public const byte DBO_SYM_POWER = 33;
        public const byte DBO_SYM_HIER_PORT = 34;
        public const byte DBO_SYM_OFF_PAGE = 35;
        public const byte DBO_POWER_PORT = 37;
        public const byte DBO_OFFPAGE = 38;
        public const byte DBO_VISIBLE_PROP = 39;
        public const byte DBO_LIB_BOX = 40;
        public const byte DBO_LIB_LINE = 41;
        public const byte DBO_LIB_ARC = 42;
        public const byte DBO_LIB_ELLIPSE = 43;
        public const byte DBO_LIB_FILLED = 44;
        public const byte DBO_LIB_POLY_LINE = 45;
        public const byte DBO_LIB_TEXT = 46;
        public const byte DBO_LIB_BITMAP = 47;
        public const byte DBO_LIB_IEEE = 48;
        public const byte DBO_WIRE_ALIAS = 49;
        public const byte DBO_WIRE_NET = 52;
        public const byte DBO_BUS_NET = 53;
        public const byte DBO_BOX = 55;
        public const byte DBO_LINE = 56;
        public const byte DBO_ARC = 57;
        public const byte DBO_ELLIPSE = 58;
        public const byte DBO_FILLED = 59;
        public const byte DBO_POLY_LINE = 60;
        public const byte DBO_TEXT = 61;
        public const byte DBO_BITMAP = 62;
        public const byte DBO_SYM_TITLE_BLOCK = 64;
        public const byte DBO_TITLE_BLOCK_REF = 65;
        public const byte DBO_DRC_MARK = 77;
        public const byte DBO_BOOKMARK = 78;
        public const byte DBO_LIB_BEZIER = 87;
        public const byte DBO_BEZIER = 88;
        public const byte DBO_OLE_OBJECT = 89;
        public const byte DBO_LIB_OLE_OBJECT = 90;

        /// <summary>
        /// Both identifiers carry trailing spaces up to a fixed width, so any comparison or write
        /// must keep that padding intact.
        /// </summary>
        public const string DSN_IDENTIFIER = "DrataTia Windows Design           ";
        public const string LIB_IDENTIFIER = "DrataTia Windows Library          ";

        /// <summary>
        /// Builds one list element for the given owning design; TDboSimpleObjectList calls it once
        /// per counted element while loading.
        /// </summary>
        public delegate T DboObjectFactory<T>(TDboBaseDesign design);

        /// <summary>
        /// Accepts exactly six version values, and any other value, such as 0 or 3, returns false.
        /// Of these, only 131075 and 196611 select the newer layouts tested by VersionIn throughout
        /// this file.
        /// </summary>
        public static bool SupportedVersion(int aVersion)
        {
            return (aVersion == 1)
                || (aVersion == 65537)
                || (aVersion == 2)
                || (aVersion == 65538)
                || (aVersion == 131075)
                || (aVersion == 196611);
        }

        /// <summary>
        /// Display format codes for visible properties, numbered 0 through 5 in a fixed order.
        /// </summary>
        public const byte cVisPropDisplayFormat_None = 0;
        public const byte cVisPropDisplayFormat_ValueOnly = 1;
        public const byte cVisPropDisplayFormat_NameAndValue = 2;
        public const byte cVisPropDisplayFormat_NameOnly = 3;
        public const byte cVisPropDisplayFormat_ValueIfValue = 4;
        public const byte cVisPropDisplayFormat_BothIfValue = 5;

        /// <summary>
        /// Chooses how LoadHeader and SaveHeader frame an object. htNone skips header handling
        /// entirely, htSmall uses one Int64 record, and htLarge uses HeaderRecordCount records
        /// followed by user props and extra data.
        /// </summary>
        public enum THeaderType
        {
            htNone,
            htSmall,
            htLarge
        }

        /// <summary>
        /// Slots of the library's default font table; GetDefaultFont casts a slot to an index into
        /// defaultFont. TDboDefFontCount gives the number of real slots and is not itself a slot.
        /// </summary>
        public enum TDboDefFont
        {
            TDboDefFontPinName = 0,
            TDboDefFontPinNumber = 1,
            TDboDefFontPartReference = 2,
            TDboDefFontNoConnect = 3,
            TDboDefFontERC = 4,
            TDboDefFontBookMark = 5,
            TDboDefFontPower = 6,
            TDboDefFontOffPageConnector = 7,
            TDboDefFontPort = 8,
            TDboDefFontPartValue = 9,
            TDboDefFontProperty = 10,
            TDboDefFontDrawnInstName = 11,
            TDboDefFontAlias = 12,
            TDboDefFontComment = 13,
            TDboDefFontTitleBlock = 14,
            TDboDefFontBorder = 15,
            TDboDefFontNetName = 16,
            TDboDefFontStimulusSymbol = 17,
            TDboDefFontPSpiceSourceSymbol = 18,
            TDboDefFontPSpiceSimulationDirectiveSymbol = 19,
            TDboDefFontPSpiceABMSymbol = 20,
            TDboDefFontParameter = 21,
            TDboDefFontOptimizer = 22,
            TDboDefFontGraphicObject = 23,
            TDboDefFontCount = 24
        }

        /// <summary>
        /// SaveExtraData writes the short mask in front of extra data in the newer layouts. The
        /// long form adds four zero bytes and is the target LoadHeaderLarge skips to when an object
        /// declares no header records.
        /// </summary>
        public static readonly byte[] cEndBlockMaskShort = { 0xFF, 0xE4, 0x5C, 0x39 };
        public static readonly byte[] cEndBlockMask = { 0xFF, 0xE4, 0x5C, 0x39, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Current UTC time as Unix seconds, cast to int.
        /// </summary>
        public static int GetTime()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>
        /// Owns the file name, the root storage handle, the format version and the library;
        /// subclasses supply Load, Save and the net depth lookup.
        /// </summary>
        public abstract class TDboBaseDesign
        {
            protected DboFileIO.TDboIStorage fRoot;
            private StringCodePage fCodePage;

            public abstract bool Load(bool aForValidation = false);
            public abstract void Save();
            public abstract int GetGlobalNetDepth(string name);

            /// <summary>
            /// CreateRoot and OpenRoot both replace fRoot, so Root becomes usable only after one of
            /// them has run. CloseRoot only drops the reference and calls nothing on the storage.
            /// </summary>
            protected DboFileIO.TDboIStorage CreateRoot()
            {
                fRoot = DboFileIO.StgCreateStorageSafe(fFileName);
                return fRoot;
            }

            protected DboFileIO.TDboIStorage OpenRoot()
            {
                fRoot = DboFileIO.StgOpenStorageSafe(fFileName);
                return fRoot;
            }

            protected void CloseRoot()
            {
                fRoot = null;
            }

            protected virtual string GetSourceLib()
            {
                return @"C:\MELNOTRO\ORCADLIB.OLB";
            }

            private string fFileName = "";

            public readonly TDboBaseLib DboLibrary;
            /// <summary>
            /// Every storable object reads this through VersionIn, so changing it after objects
            /// exist changes how they load and save.
            /// </summary>
            public int DratatiaVersion;

            /// <summary>
            /// The version is assigned before the factory runs because the factory receives this
            /// design while the derived constructor body has not yet run. Any library object it
            /// builds reads DratatiaVersion through VersionIn.
            /// </summary>
            public TDboBaseDesign(string aFileName, Func<TDboBaseDesign, TDboBaseLib> dboLibraryFactory)
            {
                fFileName = aFileName;
                // The default version is an older layout until the design's loader sets
                // DratatiaVersion from the file.
                DratatiaVersion = 65537;
                DboLibrary = dboLibraryFactory(this);
            }

            /// <summary>
            /// Returns false at this level; subclasses decide what makes a design valid.
            /// </summary>
            public virtual bool IsValid()
            {
                return false;
            }

            /// <summary>
            /// Throws instead of returning null, so a missing OpenRoot or CreateRoot call surfaces
            /// at first use.
            /// </summary>
            public DboFileIO.TDboIStorage Root
            {
                get
                {
                    if (fRoot is null)
                    {
                        throw new InvalidOperationException("Root is not initialized");
                    }
                    return fRoot;
                }
            }

            public string FileName => fFileName;

            public string SourceLib => GetSourceLib();

            /// <summary>
            /// Field-backed property that holds null until something assigns it.
            /// </summary>
            public StringCodePage CodePage
            {
                get => fCodePage;
                set => fCodePage = value;
            }
        }

        /// <summary>
        /// Base for everything serialized: the header records, the record ID, the object size taken
        /// from the header, a user property count and opaque extra bytes. Subclasses choose
        /// HeaderType and HeaderRecordCount, and LoadHeader and SaveHeader are protected for them
        /// to call.
        /// </summary>
        public abstract class TDboStorableObject
        {
            /// <summary>
            /// Resized on load and rebuilt by BuildHeader on save. Header[0] holds the outermost
            /// size, which is copied into ObjectSize.
            /// </summary>
            public long[] Header = Array.Empty<long>();
            public byte ID;
            public long ObjectSize;
            public short UserPropsCount;
            public byte[] ExtraData = Array.Empty<byte>();
            TDboBaseDesign fDesign;
            /// <summary>
            /// When true, LoadHeaderSmall first consumes one extra leading byte before anything
            /// else.
            /// </summary>
            public bool IsInIEEE;

            public abstract int Load(DboFileIO.TDboIStream aStream);

            public abstract int Save(DboFileIO.TDboIStream aStream);

            /// <summary>
            /// In the newer versions each header record is stored as an ID byte followed by an
            /// Int64. After the records come one more ID byte, the user props and the extra data.
            /// With two records the stream reads ID, Int64, ID, Int64, ID, count word, props, mask
            /// and extra data. Older versions hold only the ID byte and the user props.
            /// </summary>
            private int LoadHeaderLarge(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                if (VersionIn(new[] { 131075, 196611 }))
                {
                    if (HeaderRecordCount() > 0)
                    {
                        int headerSize = HeaderRecordCount();
                        Array.Resize(ref Header, headerSize);
                        for (int i = 0; i <= Header.Length - 1; i++)
                        {
                            aStream.ReadByte(@"ID", ref ID);
                            aStream.ReadInt64(@"Header_" + (i).ToString(), ref Header[i]);
                        }
                        // The outermost size comes first in the stream, matching BuildHeader,
                        // which puts the highest level in Header[0]. LoadExtraData then uses it as
                        // the upper bound on the extra data length.
                        ObjectSize = Header[0];
                        aStream.ReadByte(@"ID", ref ID);
                        LoadUserProps(aStream);
                        LoadExtraData(aStream);
                    }
                    else
                    {
                        // With no header records declared, the rest of the block is skipped up to
                        // the long end mask instead of being parsed.
                        aStream.ReadByte(@"ID", ref ID);
                        aStream.SkipTo(@"UserProps for " + (ID).ToString(), cEndBlockMask);
                    }
                }
                else
                {
                    aStream.ReadByte(@"ID", ref ID);
                    LoadUserProps(aStream);
                }
                return result;
            }

            /// <summary>
            /// Mirrors LoadHeaderLarge. BuildHeader recomputes the records from the current content
            /// before anything is written, so saved sizes never come from values loaded earlier.
            /// </summary>
            private int SaveHeaderLarge(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                if (VersionIn(new[] { 131075, 196611 }))
                {
                    if (HeaderRecordCount() > 0)
                    {
                        BuildHeader();
                        for (int i = 0; i <= Header.Length - 1; i++)
                        {
                            aStream.WriteByte(@"ID", ID);
                            aStream.WriteInt64(@"Header_" + (i).ToString(), Header[i]);
                        }
                        aStream.WriteByte(@"ID", ID);
                        SaveUserProps(aStream);
                        SaveExtraData(aStream);
                    }
                    else
                    {
                        // Unlike loading, saving in the newer versions requires at least one
                        // header record.
                        throw new Exception(@"HeaderRecordCount must be defined for " + GetType().Name);
                    }
                }
                else
                {
                    aStream.WriteByte(@"ID", ID);
                    SaveUserProps(aStream);
                }
                return result;
            }

            /// <summary>
            /// Older versions have no small header in the stream at all, so only the optional IEEE
            /// byte is read, and that byte is discarded.
            /// </summary>
            private int LoadHeaderSmall(DboFileIO.TDboIStream aStream)
            {
                byte unknownB = 0;
                int result = 0;
                if (IsInIEEE)
                {
                    aStream.ReadByte(@"UnknownB", ref unknownB);
                }
                if (VersionIn(new[] { 131075, 196611 }))
                {
                    aStream.ReadByte(@"ID", ref ID);
                    Array.Resize(ref Header, 1);
                    aStream.ReadInt64(@"Header", ref Header[0]);
                    ObjectSize = Header[0];
                }
                return result;
            }

            /// <summary>
            /// BuildHeader must produce exactly one record for a small header; otherwise the save
            /// is aborted with an exception before anything is written.
            /// </summary>
            private int SaveHeaderSmall(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                if (VersionIn(new[] { 131075, 196611 }))
                {
                    BuildHeader();
                    if (Header.Length != 1)
                    {
                        throw new Exception(@"Wrong header size for " + GetType().Name);
                    }
                    aStream.WriteByte(@"ID", ID);
                    aStream.WriteInt64(@"Header", Header[0]);
                }
                return result;
            }

            /// <summary>
            /// Every version test goes through the owning design, so objects must be constructed
            /// with a non-null design.
            /// </summary>
            protected int DratatiaVersion()
            {
                return Design.DratatiaVersion;
            }

            /// <summary>
            /// Linear scan of the given values; an empty array returns false.
            /// </summary>
            protected bool VersionIn(int[] aVersions)
            {
                var result = false;
                for (int i = 0; i <= aVersions.Length - 1; i++)
                {
                    if (aVersions[i] == DratatiaVersion())
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }

            /// <summary>
            /// The default describes an object with no header, so LoadHeader and SaveHeader do
            /// nothing until a subclass overrides this.
            /// </summary>
            protected virtual THeaderType HeaderType()
            {
                return THeaderType.htNone;
            }

            /// <summary>
            /// One record by default. Large headers with more levels also need GetHeaderRecord
            /// overridden, because the base computes only level 0 and the top level.
            /// </summary>
            protected virtual int HeaderRecordCount()
            {
                return 1;
            }

            /// <summary>
            /// Level 0 is the inner size: 1 for the ID byte, plus the user props size and the extra
            /// data size. The top level adds one ID byte and one Int64. With the defaults, an old
            /// version gives 1 + 2 + 0 = 3, then 3 + 9 = 12. The newer versions with empty extra
            /// data give 1 + 2 + 8 = 11, then 20. Small headers and any other level throw, so those
            /// subclasses must override this.
            /// </summary>
            protected virtual void GetHeaderRecord(int aLevel, ref long aResult)
            {
                if (HeaderType() == THeaderType.htLarge)
                {
                    if (aLevel == 0)
                    {
                        aResult = 0;
                        aResult = aResult + 1 + UserPropsSize();
                        aResult = aResult + ExtraDataSize();
                        return;
                    }
                    else if (aLevel == HeaderRecordCount())
                    {
                        GetHeaderRecord(aLevel - 1, ref aResult);
                        aResult = aResult + 1 + 8;
                        return;
                    }
                }
                throw new Exception(@"GetHeaderRecord() must be overridden for " + GetType().Name);
            }

            /// <summary>
            /// Fills Header so that index 0 receives the highest level. With c = 1, level 0 goes to
            /// Header[0]; with c = 2, level 0 goes to Header[1] and level 1 to Header[0]. htNone
            /// leaves Header untouched.
            /// </summary>
            protected void BuildHeader()
            {
                switch (HeaderType())
                {
                    case THeaderType.htSmall:
                    case THeaderType.htLarge:
                        break;
                    default:
                        return;
                }
                int c = HeaderRecordCount();
                Array.Resize(ref Header, c);
                for (int i = 0; i < c; i++)
                {
                    GetHeaderRecord(i, ref Header[c - 1 - i]);
                }
            }

            /// <summary>
            /// Returns 0 for htNone without touching the stream. Otherwise it passes on the
            /// selected routine's result, which is 0 in every path shown.
            /// </summary>
            protected int LoadHeader(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                switch (HeaderType())
                {
                    case THeaderType.htSmall:
                        result = LoadHeaderSmall(aStream);
                        break;
                    case THeaderType.htLarge:
                        result = LoadHeaderLarge(aStream);
                        break;
                }
                return result;
            }

            protected int SaveHeader(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                switch (HeaderType())
                {
                    case THeaderType.htSmall:
                        result = SaveHeaderSmall(aStream);
                        break;
                    case THeaderType.htLarge:
                        result = SaveHeaderLarge(aStream);
                        break;
                }
                return result;
            }

            /// <summary>
            /// -1 marks a count that was never loaded. If such an object is saved, SaveUserProps
            /// casts it to ushort and writes 65535.
            /// </summary>
            private void Initialize()
            {
                UserPropsCount = -1;
                IsInIEEE = false;
            }

            /// <summary>
            /// Reads the count word, then skips eight bytes per user property and keeps none of
            /// them. A count word of 32768 or more turns negative in the short cast, so no property
            /// bytes are read. TDboUnknown_02 instances read only the count.
            /// </summary>
            protected virtual int LoadUserProps(DboFileIO.TDboIStream aStream)
            {
                var skipped = new byte[8];
                int result = 0;
                ushort usersCount = 0;

                aStream.ReadWord(@"UserPropsCount", ref usersCount);
                UserPropsCount = (short)usersCount;

                if (UserPropsCount > 0 && this is not DboGraphicObjects.TDboUnknown_02)
                {
                    for (int i = 0, c = UserPropsCount; i < c; ++i)
                    {
                        aStream.ReadData(@"UserPropData", ref skipped, skipped.Length);
                    }
                }
                return result;
            }

            /// <summary>
            /// Writes just the count word, which is why UserPropsSize reports 2 bytes.
            /// </summary>
            protected virtual int SaveUserProps(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                aStream.WriteWord(@"UserPropsCount", (ushort)UserPropsCount);
                return result;
            }

            protected virtual long UserPropsSize()
            {
                return 2;
            }

            /// <summary>
            /// In the newer versions the extra data block is optional: if the short mask is not
            /// next in the stream, nothing is read. A size of 0 leaves ExtraData as it was. A
            /// negative size, or one beyond ObjectSize, throws, so ObjectSize must already have
            /// been loaded from the header.
            /// </summary>
            protected virtual int LoadExtraData(DboFileIO.TDboIStream aStream)
            {
                bool result2;
                int countEx = 0;
                int result = 0;
                if (VersionIn(new[] { 131075, 196611 }))
                {
                    aStream.TrySkipNext(@"ExtraDataMask", cEndBlockMaskShort, out result2);
                    if (!result2)
                    {
                        return result;
                    }
                    aStream.ReadInt(@"DataSize", ref countEx);
                    if (countEx == 0)
                    {
                        return result;
                    }
                    if (countEx < 0 || countEx > ObjectSize)
                    {
                        throw new Exception(@"Invalid extra data size for " + GetType().Name);
                    }
                    Array.Resize(ref ExtraData, countEx);
                    aStream.ReadData(@"ExtraData", ref ExtraData, countEx);
                }
                return result;
            }

            /// <summary>
            /// In the newer versions the mask and size are always written, even for empty data, so
            /// a saved object always carries the block that loading treats as optional.
            /// </summary>
            protected virtual int SaveExtraData(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                if (VersionIn(new[] { 131075, 196611 }))
                {
                    aStream.WriteData<byte>(@"ExtraDataMask", cEndBlockMaskShort, cEndBlockMaskShort.Length);
                    int countEx = ExtraData.Length;
                    aStream.WriteInt(@"DataSize", countEx);
                    if (countEx > 0)
                    {
                        aStream.WriteData(@"ExtraData", ExtraData, countEx);
                    }
                }
                return result;
            }

            /// <summary>
            /// Must match SaveExtraData byte for byte: 4 mask bytes, a 4-byte size and the data.
            /// For example, 10 bytes of extra data count as 18. Older versions count 0.
            /// </summary>
            protected long ExtraDataSize()
            {
                long result = 0;
                if (VersionIn(new[] { 131075, 196611 }))
                {
                    result += cEndBlockMaskShort.Length;
                    result += 4;
                    result += ExtraData.Length;
                }
                return result;
            }

            /// <summary>
            /// Asks for the outermost level, so with the defaults this returns 12 or 20, as traced
            /// in GetHeaderRecord.
            /// </summary>
            public virtual long FullObjectSize()
            {
                long result = 0;
                GetHeaderRecord(HeaderRecordCount(), ref result);
                return result;
            }

            /// <summary>
            /// Counts one byte per char of aString.Length plus 3, so "ABC" gives 6; a null string
            /// throws on the Length access.
            /// </summary>
            protected static int StringSize(string aString)
            {
                return 2 + aString.Length + 1;
            }

            /// <summary>
            /// Adds 2 for the list itself to each StringSize. For example, {"A", "BC"} gives 2 + 4
            /// + 5 = 11, and an empty sequence gives 2.
            /// </summary>
            protected static int StringsSize(IEnumerable<string> aStrings)
            {
                int result;
                result = 2;
                foreach (string s in aStrings)
                {
                    result += StringSize(s);
                }
                return result;
            }

            /// <summary>
            /// Initialize runs after the field initializers, so every new object starts with
            /// UserPropsCount at -1 and IsInIEEE false.
            /// </summary>
            public TDboStorableObject(TDboBaseDesign aDesign)
            {
                fDesign = aDesign;
                Initialize();
            }

            /// <summary>
            /// Does nothing by default; lists and subclasses override it to add their part of the
            /// text dump.
            /// </summary>
            public virtual void WriteAscii(TAsciiWriter writer)
            {
            }

            public TDboBaseDesign Design => fDesign;
        }

        /// <summary>
        /// Non-generic view of any list, so callers can walk its items as TDboStorableObject
        /// without knowing the element type.
        /// </summary>
        public interface IDboStorableList
        {
            IItems Items { get; }
            int Count { get; }

            public interface IItems
            {
                public TDboStorableObject this[int index] { get; }
            }
        }

        /// <summary>
        /// Loads and saves a word count followed by each element. Every element is bracketed by
        /// ReadBegin/ReadEnd or WriteBegin/WriteEnd, named after its runtime type. Subclasses
        /// decide which object to construct for each element and may change how the count is
        /// stored.
        /// </summary>
        public abstract class TDboStorableList<T> : TDboStorableObject, IDboStorableList where T : TDboStorableObject
        {
            private List<T> fList;

            /// <summary>
            /// Indexer wrapper that holds a reference to the list, so copies of the struct still
            /// read and write the same list.
            /// </summary>
            public struct _Items : IDboStorableList.IItems
            {
                private readonly TDboStorableList<T> outer;

                public _Items(TDboStorableList<T> outer)
                {
                    this.outer = outer;
                }

                public T this[int index]
                {
                    get => outer.GetItems(index);
                    set => outer.SetItems(index, value);
                }

                public void Clear() => outer.Clear();

                TDboStorableObject IDboStorableList.IItems.this[int index] => this[index];
            }

            private int GetCount()
            {
                return fList.Count;
            }
            private T GetItems(int index)
            {
                return fList[index];
            }
            private void SetItems(int index, T aValue)
            {
                fList[index] = aValue;
            }

            /// <summary>
            /// TDboStorableListInit runs before fList exists. This works because _Items only stores
            /// the outer reference and reaches fList on access.
            /// </summary>
            public TDboStorableList(TDboBaseDesign aDesign) : base(aDesign)
            {
                TDboStorableListInit();
                fList = new List<T>();
            }

            /// <summary>
            /// A null from ConstructObjectForLoading is skipped without reading anything, but it
            /// still uses up one of the counted iterations.
            /// </summary>
            public override int Load(DboFileIO.TDboIStream aStream)
            {
                ushort max = 0;
                int result = 0;
                aStream.ReadBegin(GetType().Name);
                LoadCount(aStream, ref max);
                for (int i = 0, j = max; i < j; ++i)
                {
                    var obj = ConstructObjectForLoading(aStream);
                    if (obj is not null)
                    {
                        aStream.ReadBegin(obj.GetType().Name);
                        obj.Load(aStream);
                        aStream.ReadEnd(obj.GetType().Name);
                        Add(obj);
                    }
                }
                aStream.ReadEnd(GetType().Name);
                return result;
            }

            /// <summary>
            /// The count is cast to ushort, so a list above 65535 elements records only the low 16
            /// bits of its size, while every element is still written.
            /// </summary>
            public override int Save(DboFileIO.TDboIStream aStream)
            {
                TDboStorableObject obj;
                int result = 0;
                aStream.WriteBegin(GetType().Name);
                SaveCount(aStream, (ushort) fList.Count);
                for (int i = 0, j = fList.Count; i < j; i++)
                {
                    obj = fList[i];
                    aStream.WriteBegin(obj.GetType().Name);
                    obj.Save(aStream);
                    aStream.WriteEnd(obj.GetType().Name);
                }
                aStream.WriteEnd(GetType().Name);
                return result;
            }

            /// <summary>
            /// Each element is wrapped in a pair of item lines carrying its index. The indentation
            /// rises once for the list and once more inside each item.
            /// </summary>
            public override void WriteAscii(TAsciiWriter writer)
            {
                writer.IncrementTab();
                for (int i = 0, j = Count; i < j; i++)
                {
                    writer.WriteLine(@"<item i=""" + (i).ToString() + @""">");
                    writer.IncrementTab();
                    Items[i].WriteAscii(writer);
                    writer.DecrementTab();
                    writer.WriteLine(@"</item>");
                }
                writer.DecrementTab();
            }

            protected virtual int LoadCount(DboFileIO.TDboIStream aStream, ref ushort aCount)
            {
                int result = 0;
                aStream.ReadWord(@"Count", ref aCount);
                return result;
            }

            protected virtual int SaveCount(DboFileIO.TDboIStream aStream, ushort aCount)
            {
                int result = 0;
                aStream.WriteWord(@"Count", aCount);
                return result;
            }

            /// <summary>
            /// Called once per counted element before that element is loaded. The stream is passed
            /// so a subclass can inspect it to choose a type.
            /// </summary>
            protected abstract T ConstructObjectForLoading(DboFileIO.TDboIStream aStream);

            public virtual void Add(T anObject)
            {
                fList.Add(anObject);
            }

            public void Sort(Comparison<T> compare)
            {
                fList.Sort(compare);
            }

            public void Clear()
            {
                fList.Clear();
            }

            protected void RemoveAll(Predicate<T> predicate)
            {
                fList.RemoveAll(predicate);
            }

            /// <summary>
            /// 2 bytes for the count word, plus the full size of each element.
            /// </summary>
            public override long FullObjectSize()
            {
                long result = 2;
                for (int i = 0, j = fList.Count; i < j; ++i)
                {
                    result += fList[i].FullObjectSize();
                }
                return result;
            }

            public int Count => GetCount();
            /// <summary>
            /// Returns a reference to the stored struct, so the wrapper is not copied out; it is
            /// valid only after TDboStorableListInit has run.
            /// </summary>
            public ref _Items Items => ref items;
            IDboStorableList.IItems IDboStorableList.Items => Items;

            private _Items items;
            protected void TDboStorableListInit()
            {
                items = new _Items(this);
            }
        }

        public abstract class TDboStorableList : TDboStorableList<TDboStorableObject>
        {
            public TDboStorableList(TDboBaseDesign aDesign) : base(aDesign)
            {
            }
        }

        public class TDboSimpleObjectList<T> : TDboStorableList<T> where T : TDboStorableObject
        {
            private DboObjectFactory<T> fObjectFactory;
            /// <summary>
            /// Ignores the stream and always builds the element with the factory and the owning
            /// design.
            /// </summary>
            protected override T ConstructObjectForLoading(DboFileIO.TDboIStream aStream)
            {
                return fObjectFactory(Design);
            }
            public TDboSimpleObjectList(TDboBaseDesign aDesign, DboObjectFactory<T> factory) : base(aDesign)
            {
                fObjectFactory = factory;
            }
        }

        /// <summary>
        /// Serializes a LOGFONT as its raw marshalled bytes, so the stored block is exactly as long
        /// as Marshal.SizeOf reports for that struct.
        /// </summary>
        public class TDboFont : TDboStorableObject
        {
            public WinapiHelper.LOGFONT LogFont;

            public override int Load(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                aStream.ReadData(@"LogFont", ref LogFont, Marshal.SizeOf<WinapiHelper.LOGFONT>());
                return result;
            }
            public override int Save(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                aStream.WriteData(@"LogFont", LogFont, Marshal.SizeOf<WinapiHelper.LOGFONT>());
                return result;
            }

            public TDboFont(TDboBaseDesign aDesign) : base(aDesign)
            {
            }
        }

        /// <summary>
        /// Font list whose stored count is one more than the number of fonts that follow.
        /// </summary>
        public class TDboFontList : TDboStorableList<TDboFont>
        {
            public struct _Fonts
            {
                private readonly TDboFontList outer;

                public _Fonts(TDboFontList outer)
                {
                    this.outer = outer;
                }

                public TDboFont this[int index] => outer.GetFonts(index);
            }

            private TDboFont GetFonts(int index)
            {
                return Items[index];
            }

            public ref _Fonts Fonts => ref fonts;
            public TDboFont this[int index] => GetFonts(index);
            private _Fonts fonts;

            protected override TDboFont ConstructObjectForLoading(DboFileIO.TDboIStream aStream)
            {
                return new TDboFont(Design);
            }
            /// <summary>
            /// For example, a stored count of 5 loads 4 fonts. A stored 0 wraps to 65535, because
            /// ushort decrement is unchecked by default.
            /// </summary>
            protected override int LoadCount(DboFileIO.TDboIStream aStream, ref ushort count)
            {
                int result = base.LoadCount(aStream, ref count);
                count--;
                return result;
            }
            /// <summary>
            /// Inverse of LoadCount: saving 4 fonts writes 5.
            /// </summary>
            protected override int SaveCount(DboFileIO.TDboIStream aStream, ushort count)
            {
                count++;
                return base.SaveCount(aStream, count);
            }
            /// <summary>
            /// The font is added to the list before its fields are filled in. Because it is a
            /// reference type, the later field writes reach the listed object.
            /// </summary>
            public void AddFont(int size, int rotation, bool underline, bool italic, bool bold, bool strikeOut, string fontName)
            {
                TDboFont font = new TDboFont(Design);
                Add(font);
                font.LogFont.lfFaceName = fontName;
                font.LogFont.lfOutPrecision = 7;
                font.LogFont.lfClipPrecision = 2;
                font.LogFont.lfQuality = 1;
                font.LogFont.lfStrikeOut = (byte)(strikeOut ? 1 : 0);
                font.LogFont.lfItalic = (byte)(italic ? 1 : 0);
                if (bold)
                {
                    // LogFont starts zeroed, so += sets the weight to 700 for bold or 400 for
                    // normal.
                    font.LogFont.lfWeight += FontWeights.Bold.ToOpenTypeWeight();
                }
                else
                {
                    font.LogFont.lfWeight += FontWeights.Normal.ToOpenTypeWeight();
                }

                // LOGFONT escapement is measured in tenths of a degree, hence the factor of 10;
                // rotation 90 becomes 900.
                font.LogFont.lfEscapement = rotation*10;
                font.LogFont.lfOrientation = rotation;

                font.LogFont.lfPitchAndFamily = 34;

                // Converts the point size to a negative pixel height using the device resolution
                // reported for the main window's device context. A negative lfHeight asks for
                // character height rather than cell height. For example, 10 pt at 96 pixels per
                // inch gives -(10 × 96 / 72), about -13.
                IntPtr hWnd = DXP.GlobalVars.Client.GetMainWindowHandle();
                IntPtr hdc = WinapiHelper.GetDC(hWnd);
                try
                {
                    int iLogPixelsX = WinapiHelper.GetDeviceCaps(hdc, 90);
                    font.LogFont.lfHeight = -MathExt.MulDiv(size, iLogPixelsX, 72);
                }
                finally 
                {
                    // Released in finally, so the device context is returned even if GetDeviceCaps
                    // or MulDiv throws.
                    WinapiHelper.ReleaseDC(hWnd, hdc);
                }
            }
            public TDboFontList(TDboBaseDesign aDesign) : base(aDesign)
            {
                TDboFontListInit();
            }

            protected void TDboFontListInit()
            {
                fonts = new _Fonts(this);
            }
        }

        /// <summary>
        /// Adds a packed word holding color in bits 0-7, rotation in bits 8-9 and mirror in bits
        /// 10-15. Load and Save read and write nothing at this level.
        /// </summary>
        public class TDboObject : TDboStorableObject
        {
            public ushort RotColMirr;

            /// <summary>
            /// This private Initialize runs after the base one. It sets ID to 0 and the color byte
            /// to 48, leaving the rotation and mirror bits at zero.
            /// </summary>
            private void Initialize()
            {
                ID = 0;
                Color = 48;
            }

            /// <summary>
            /// For RotColMirr 0x0530: rotation is (0x0530 &amp; 0x300) &gt;&gt; 8 = 1, color is
            /// 0x30 = 48, and mirror is (0x0530 &amp; 0xFC00) &gt;&gt; 10 = 1.
            /// </summary>
            protected virtual byte GetRotation()
            {
                return (byte)((RotColMirr & 0x300) >> 8);
            }

            /// <summary>
            /// Only the low 2 bits of the value are kept, so setting 5 stores 1; all other bits of
            /// the word are preserved.
            /// </summary>
            protected virtual void SetRotation(byte aValue)
            {
                RotColMirr = (ushort)((RotColMirr & 0xFCFF) | ((aValue & 0x3) << 8));
            }

            protected virtual byte GetColor()
            {
                return (byte)((RotColMirr & 0xFF));
            }

            protected virtual void SetColor(byte aValue)
            {
                // Replaces only the low byte, so rotation and mirror survive a color change.
                RotColMirr = (ushort)((RotColMirr & 0xFF00) | (aValue));
            }

            protected virtual byte GetMirror()
            {
                return (byte)((RotColMirr & 0xFC00) >> 10);
            }

            protected virtual void SetMirror(byte aValue)
            {
                // Keeps 6 bits of the value, so setting 64 stores 0; the low 10 bits of the word
                // stay as they were.
                RotColMirr = (ushort)((RotColMirr & 0x3FF) | ((aValue & 0x3F) << 10));
            }

            public override int Load(DboFileIO.TDboIStream aStream)
            {
                return 0;
            }
            public override int Save(DboFileIO.TDboIStream aStream)
            {
                return 0;
            }

            public TDboObject(TDboBaseDesign aDesign) : base(aDesign)
            {
                Initialize();
            }

            public byte Rotation
            {
                get => GetRotation();
                set => SetRotation(value);
            }
            public byte Color
            {
                get => GetColor();
                set => SetColor(value);
            }
            public byte Mirror
            {
                get => GetMirror();
                set => SetMirror(value);
            }
        }

        /// <summary>
        /// An alias name paired with a part name, loaded and saved as two strings in that order.
        /// </summary>
        public class TDboLibAlias : TDboObject
        {
            public string AliasName = "";
            public string PartName = "";

            public override int Load(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                aStream.ReadStr(@"AliasName", ref AliasName);
                aStream.ReadStr(@"PartName", ref PartName);
                return result;
            }

            public override int Save(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                aStream.WriteStr(@"AliasName", AliasName);
                aStream.WriteStr(@"PartName", PartName);
                return result;
            }

            public TDboLibAlias(TDboBaseDesign aDesign) : base(aDesign)
            {
                PartName = "";
                AliasName = "";
            }
        }

        public class TDboLibAliasList : TDboStorableList<TDboLibAlias>
        {
            public struct _Aliases
            {
                private readonly TDboLibAliasList outer;

                public _Aliases(TDboLibAliasList outer)
                {
                    this.outer = outer;
                }

                public TDboLibAlias this[int index] => outer.GetAliases(index);
            }

            public ref _Aliases Aliases => ref aliases;
            public TDboLibAlias this[int index] => GetAliases(index);

            private TDboLibAlias GetAliases(int index)
            {
                return Items[index];
            }

            private _Aliases aliases;

            protected override TDboLibAlias ConstructObjectForLoading(DboFileIO.TDboIStream aStream)
            {
                return new TDboLibAlias(Design);
            }

            /// <summary>
            /// Takes the alias name first, whereas TDboBaseLib.AddAlias takes the part name first.
            /// </summary>
            public void AddAlias(string aAliasName, string aPartName)
            {
                TDboLibAlias alias = new TDboLibAlias(Design);
                alias.AliasName = aAliasName;
                alias.PartName = aPartName;
                Add(alias);
            }

            public TDboLibAliasList(TDboBaseDesign aDesign) : base(aDesign)
            {
                TDboLibAliasListInit();
            }

            protected void TDboLibAliasListInit()
            {
                aliases = new _Aliases(this);
            }
        }

        /// <summary>
        /// Holds the alias list, the font list and the string table for a design. Fonts and strings
        /// are reached through the index wrappers declared below.
        /// </summary>
        public abstract class TDboBaseLib : TDboStorableObject
        {
            public TDboLibAliasList Aliases;
            public TDboFontList FontList;
            public List<string> StrList;
            /// <summary>
            /// 1-based indexes into FontList, one per TDboDefFont slot. The array starts empty, so
            /// every default font lookup returns null until it is filled.
            /// </summary>
            protected ushort[] defaultFont = Array.Empty<ushort>();

            public struct _DefaultFonts
            {
                private readonly TDboBaseLib outer;

                public _DefaultFonts(TDboBaseLib outer)
                {
                    this.outer = outer;
                }

                public TDboFont this[TDboDefFont index] => outer.GetDefaultFont(index);
            }

            public struct _Fonts
            {
                private readonly TDboBaseLib outer;

                public _Fonts(TDboBaseLib outer)
                {
                    this.outer = outer;
                }

                public TDboFont this[int index] => outer.GetFont(index);
            }

            public struct _Strings
            {
                private readonly TDboBaseLib outer;

                public _Strings(TDboBaseLib outer)
                {
                    this.outer = outer;
                }

                public string this[int index] => outer.GetString(index);
            }

            /// <summary>
            /// -1 is treated as the first font; any other index outside the list returns null
            /// instead of throwing.
            /// </summary>
            protected virtual TDboFont GetFont(int index)
            {
                if (index == -1)
                {
                    index = 0;
                }
                if (index >= FontList.Count || index < 0)
                {
                    return null;
                }
                return FontList[index];
            }

            /// <summary>
            /// Entries are 1-based: a slot holding 3 returns FontList.Fonts[2]. Slots outside the
            /// defaultFont array return null.
            /// </summary>
            protected virtual TDboFont GetDefaultFont(TDboDefFont index)
            {
                TDboFont result = null;
                if (index < 0 || (int)index > defaultFont.Length - 1)
                {
                    return result;
                }
                var fontIdx = defaultFont[(int)index];
                result = FontList.Fonts[fontIdx - 1];
                return result;
            }

            /// <summary>
            /// Out-of-range indexes return an empty string, the same text as the entry at index 0.
            /// </summary>
            protected virtual string GetString(int index)
            {
                if (index >= StrList.Count || index < 0)
                {
                    return "";
                }
                return StrList[index];
            }

            public ref _DefaultFonts DefaultFonts => ref defaultFonts;
            public ref _Fonts Fonts => ref fonts;
            public ref _Strings Strings => ref strings;

            private _DefaultFonts defaultFonts;
            private _Fonts fonts;
            private _Strings strings;

            /// <summary>
            /// Index 0 of the string table starts as the empty string, so index 0 stands for no
            /// text in every index-based field.
            /// </summary>
            public TDboBaseLib(TDboBaseDesign aDesign) : base(aDesign)
            {
                TDboBaseLibInit();
                Aliases = new TDboLibAliasList(Design);
                FontList = new TDboFontList(Design);
                StrList = new List<string>();
                StrList.Add("");
            }

            /// <summary>
            /// Returns -1 when the string is absent, which AddString and the property lookups rely
            /// on.
            /// </summary>
            public virtual int GetIndex(string aString)
            {
                return CommonUtils.IndexOfIgnoreCase(StrList, aString);
            }

            /// <summary>
            /// Null and empty strings map to 0 without a lookup; otherwise an existing match is
            /// reused. With ["", "R1"], AddString("R2") appends and returns 2, and a second call
            /// returns 2 again without growing the table.
            /// </summary>
            public int AddString(string aString)
            {
                int result = 0;
                if (string.IsNullOrEmpty(aString))
                {
                    return result;
                }
                int tmp = GetIndex(aString);
                if (tmp == -1)
                {
                    tmp = StrList.Count;
                    StrList.Add(aString);
                }
                result = tmp;
                return result;
            }

            /// <summary>
            /// The part name comes first here, the reverse of TDboLibAliasList.AddAlias.
            /// </summary>
            public void AddAlias(string aName, string aAlias)
            {
                TDboLibAlias alias = new TDboLibAlias(Design);
                alias.PartName = aName;
                alias.AliasName = aAlias;
                Aliases.Add(alias);
            }

            protected void TDboBaseLibInit()
            {
                defaultFonts = new _DefaultFonts(this);
                fonts = new _Fonts(this);
                strings = new _Strings(this);
            }
        }

        /// <summary>
        /// A property stored as two string table indexes instead of text. Name and Value are
        /// resolved through the design's library on every read.
        /// </summary>
        public class TDboPropNameVal : TDboStorableObject
        {
            public int NameIdx;
            public int ValueIdx;

            /// <summary>
            /// An index outside the table yields an empty string through GetString instead of
            /// throwing.
            /// </summary>
            private string GetName()
            {
                return Design.DboLibrary.Strings[NameIdx];
            }

            private string GetValue()
            {
                return Design.DboLibrary.Strings[ValueIdx];
            }

            public override int Load(DboFileIO.TDboIStream aStream)
            {
                ushort name = 0;
                ushort val = 0;
                int result = 0;
                if (VersionIn(new[] { 131075, 196611 }))
                {
                    // Newer versions store the indexes as 32-bit values. Older versions use 16-bit
                    // words, so indexes above 65535 are truncated when saved in those layouts.
                    aStream.ReadInt(@"NameIdx", ref NameIdx);
                    aStream.ReadInt(@"ValueIdx", ref ValueIdx);
                }
                else
                {
                    aStream.ReadWord(@"NameIdx", ref name);
                    aStream.ReadWord(@"ValueIdx", ref val);
                    NameIdx = name;
                    ValueIdx = val;
                }
                return result;
            }
            public override int Save(DboFileIO.TDboIStream aStream)
            {
                int result = 0;
                if (VersionIn(new[] { 131075, 196611 }))
                {
                    aStream.WriteInt(@"NameIdx", NameIdx);
                    aStream.WriteInt(@"ValueIdx", ValueIdx);
                }
                else
                {
                    aStream.WriteWord(@"NameIdx", (ushort)NameIdx);
                    aStream.WriteWord(@"ValueIdx", (ushort)ValueIdx);
                }
                return result;
            }

            public string Name => GetName();
            public string Value => GetValue();

            public TDboPropNameVal(TDboBaseDesign aDesign) : base(aDesign)
            {
            }
        }

        public class TDboPropNameValList : TDboStorableList<TDboPropNameVal>
        {
            public struct _Properties
            {
                private readonly TDboPropNameValList outer;

                public _Properties(TDboPropNameValList outer)
                {
                    this.outer = outer;
                }

                public TDboPropNameVal this[int index] => outer.GetProperties(index);
            }

            /// <summary>
            /// If the name is not in the string table, no property can match, so the scan is
            /// skipped. Otherwise the first property with that name index is returned.
            /// </summary>
            public TDboPropNameVal GetPropertyByName(string aName)
            {
                TDboPropNameVal temp;
                TDboPropNameVal result = null;
                int nameIdx = Design.DboLibrary.GetIndex(aName);
                if (nameIdx == -1)
                {
                    return result;
                }
                for (int i = 0; i <= Count - 1; i++)
                {
                    temp = Properties[i];
                    if (temp is not null)
                    {
                        if (temp.NameIdx == nameIdx)
                        {
                            result = temp;
                            break;
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Reuses the first property with the same name and only replaces its value index, so
            /// repeated calls add no duplicates. Both name and value are added to the string table
            /// if they are missing; a null or empty value gets index 0.
            /// </summary>
            public TDboPropNameVal AddProperty(string aName, string aValue)
            {
                TDboPropNameVal result = GetPropertyByName(aName);
                if (result is null)
                {
                    result = new TDboPropNameVal(Design);
                    result.NameIdx = Design.DboLibrary.AddString(aName);
                    Add(result);
                }
                result.ValueIdx = Design.DboLibrary.AddString(aValue);
                return result;
            }

            /// <summary>
            /// Removes every property with that name index, duplicates included; a name that is not
            /// in the string table removes nothing.
            /// </summary>
            public void RemovePropertiesByName(string aName)
            {
                int nameIndex = Design.DboLibrary.GetIndex(aName);
                if (nameIndex == -1)
                {
                    return;
                }

                RemoveAll(propNameVal => propNameVal.NameIdx == nameIndex);
            }

            public ref _Properties Properties => ref properties;
            public TDboPropNameVal this[int index] => GetProperties(index);

            private TDboPropNameVal GetProperties(int index)
            {
                return Items[index];
            }

            private _Properties properties;

            protected override TDboPropNameVal ConstructObjectForLoading(DboFileIO.TDboIStream aStream)
            {
                return new TDboPropNameVal(Design);
            }

            public TDboPropNameValList(TDboBaseDesign aDesign) : base(aDesign)
            {
                TDboPropNameValListInit();
            }

            protected void TDboPropNameValListInit()
            {
                properties = new _Properties(this);
            }
        }

    }
}
