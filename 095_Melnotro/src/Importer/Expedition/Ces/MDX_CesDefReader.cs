/*
 * Reads a binary constraint-definition file into memory and offers lookups by position, by id and
 * by parent object type over what it read. A TMDx_CesDefData is built with a file path. Its Read
 * method opens the file and reads, in this order, a version string, a counted run of level-info
 * records, a counted run of constraint-definition records and a counted list of strings. Each
 * record is parsed by its own class's Read. Once all records are loaded, Base and SchMin
 * definitions are grouped under the object-type codes listed as their parents, so callers can ask
 * which definitions belong to a given TMDx_CesObjType. Every counted run passes through ReadCount,
 * which rejects counts that cannot fit in the remaining bytes before any array is sized. Lookups
 * go through small ref-returned structs whose indexers call protected getters on the owning
 * object, and they return null, -1 or an empty string when an index is at or past the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importer.Expedition.Ces
{
    public static class MDX_CesDefReader
    {
        /// <summary>
        /// The four First/Last constants name the lowest and highest members of the value-type and
        /// definition-type enums, matching the 0..6 and 0..3 ranges that GetValType and GetDefType
        /// accept.
        /// </summary>
        public const TMDx_CesConstValType TMDx_CesConstValType_First = TMDx_CesConstValType.TMDx_CesConstValType_Unknown;
        public const TMDx_CesConstValType TMDx_CesConstValType_Last = TMDx_CesConstValType.TMDx_CesConstValType_MultiString;
        public const TMDx_CesConstDefType TMDx_CesConstDefType_First = TMDx_CesConstDefType.TMDx_CesConstDefType_Unknown;
        public const TMDx_CesConstDefType TMDx_CesConstDefType_Last = TMDx_CesConstDefType.TMDx_CesConstDefType_SchMin;

        /// <summary>
        /// Reads a 32-bit element count and checks it against the bytes left in a seekable stream,
        /// given the smallest encoded size of one element. For example, with 30 bytes left and
        /// minItemSize 4, at most 30 / 4 = 7 items can fit, so a count of 10 throws
        /// InvalidDataException while 7 passes. Negative counts always throw. On a non-seekable
        /// stream only the sign is checked, and the short-circuit keeps Length and Position from
        /// being queried.
        /// </summary>
        private static int ReadCount(BinaryReader reader, int minItemSize)
        {
            int count = reader.ReadInt32();
            Stream stream = reader.BaseStream;
            // Dividing the remaining length by minItemSize, rather than multiplying count by it,
            // keeps the comparison free of int overflow for large counts.
            if (count < 0 || (stream.CanSeek && count > (stream.Length - stream.Position) / minItemSize))
            {
                throw new InvalidDataException("Element count out of range");
            }
            return count;
        }

        /// <summary>
        /// Object-type codes used as the parent identifiers of constraint definitions.
        /// BuildParent2DefMap keys its map by these values cast to int, and GetParentNameByIdx maps
        /// a subset of them to display names. The codes are not contiguous: 0x11 and the range 0x56
        /// to 0x7D have no member.
        /// </summary>
        public enum TMDx_CesObjType : int
        {
            TMDx_CesObjType_Undefined = 0,
            TMDx_CesObjType_PI = 0x0001,
            TMDx_CesObjType_Design = 0x0002,
            TMDx_CesObjType_Config = 0x0003,
            TMDx_CesObjType_Path = 0x0004,
            TMDx_CesObjType_Block = 0x0005,
            TMDx_CesObjType_Comp = 0x0006,
            TMDx_CesObjType_BlockComp = 0x0007,
            TMDx_CesObjType_FlatComp = 0x0008,
            TMDx_CesObjType_Pin = 0x0009,
            TMDx_CesObjType_BlockPin = 0x000a,
            TMDx_CesObjType_FlatPin = 0x000b,
            TMDx_CesObjType_PathNet = 0x000c,
            TMDx_CesObjType_FlatNet = 0x000d,
            TMDx_CesObjType_Net = 0x000e,
            TMDx_CesObjType_Port = 0x000f,
            TMDx_CesObjType_Bus = 0x0010,
            TMDx_CesObjType_Property = 0x0012,
            TMDx_CesObjType_Error = 0x0013,
            TMDx_CesObjType_View = 0x0014,
            TMDx_CesObjType_CesDesign = 0x0015,    /* ces design object */
            TMDx_CesObjType_CesConstraint = 0x0016,    /* ces constraint group */
            TMDx_CesObjType_CesLayer = 0x0017,      /* ces layer */
            TMDx_CesObjType_CesNetClass = 0x0018,      /* ces net class */
            TMDx_CesObjType_CesClearRule = 0x0019,
            TMDx_CesObjType_CesConstraintClass = 0x001a,    /* ces constraint class */
            TMDx_CesObjType_CesViaSpan = 0x001b,    /* ces via span */
            TMDx_CesObjType_CesGenClear = 0x001c,    /* ces generic clear */
            TMDx_CesObjType_CesPartTech = 0x001d,      /* ces part tech */
            TMDx_CesObjType_CesConstVar = 0x001e,      /* ces const var */
            TMDx_CesObjType_CesC2CClearRule = 0x001f,      /* ces c2c clear rule */
            TMDx_CesObjType_CesPkgTypeClearRule = 0x0020,      /* ces pkgtype clear rule */
            TMDx_CesObjType_CesP2PClearRule = 0x0021,      /* ces p2p clear rule */
            TMDx_CesObjType_CesParRuleDef = 0x0022,      /* ces par rule def */
            TMDx_CesObjType_CesParRuleSection = 0x0023,    /* ces par rule section */
            TMDx_CesObjType_CesNoiseRule = 0x0024,      /* ces noise rule */
            TMDx_CesObjType_CesScheme = 0x0025,      /* ces scheme */
            TMDx_CesObjType_CesSchemeNetClassRule = 0x0026,      /* ces scheme net class rule */
            TMDx_CesObjType_CesViaAssign = 0x0027,      /* ces via assign */
            TMDx_CesObjType_CesLayerRule = 0x0028,      /* ces layer rule */
            TMDx_CesObjType_CesSchemeClearRule = 0x0029,  /* ces scheme clear rule */
            TMDx_CesObjType_CesLayerClearRule = 0x002A,  /* ces layer clear rule */
            TMDx_CesObjType_CesGenObjType = 0x002B,  /* ces gen obj type */
            TMDx_CesObjType_CesGenCompObj = 0x002c,  /* ces gen comp obj */
            TMDx_CesObjType_CesGenObj = 0x002d,  /* ces gen obj */
            TMDx_CesObjType_CesDiffPair = 0x002e,  /* ces diff pair */
            TMDx_CesObjType_CesElectricalNet = 0x002f,  /* ces lec net */
            TMDx_CesObjType_CesPinPair = 0x0030,  /* ces pin pair */
            TMDx_CesObjType_CesPhysicalNet = 0x0031,  /* ces phy net */
            TMDx_CesObjType_CesFromTo = 0x0032,  /* ces from to */
            TMDx_CesObjType_CesComp = 0x0033,  /* ces comp */
            TMDx_CesObjType_CesPin = 0x0034,
            TMDx_CesObjType_CesPart = 0x0035,  /* ces part */
            TMDx_CesObjType_CesPartPin = 0x0036,
            TMDx_CesObjType_DxDNet = 0x0037,    /* dxd net */
            TMDx_CesObjType_DxDLine = 0x0038,    /* dxd line */
            TMDx_CesObjType_DxDCircle = 0x0039,    /* dxd circle */
            TMDx_CesObjType_DxDArc = 0x003a,    /* dxd arc */
            TMDx_CesObjType_DxDRect = 0x003b,    /* dxd rect */
            TMDx_CesObjType_DxDText = 0x003c,    /* dxd text */
            TMDx_CesObjType_DxDLabel = 0x003d,    /* dxd label */
            TMDx_CesObjType_CesVia = 0x003e,   /* ces via */
            TMDx_CesObjType_CesConfig = 0x003f,  /* ces config */
            TMDx_CesObjType_Snapshot = 0x0040,  /* ces snapshot */
            TMDx_CesObjType_Partition = 0x0041,  /* ces partition */
            TMDx_CesObjType_Variant = 0x0042,  /* ces variant */
            TMDx_CesObjType_DxDCompView = 0x0043,  /* dxd comp */
            TMDx_CesObjType_DxDBlockView = 0x0044,   /* dxd block */
            TMDx_CesObjType_Group = 0x0045,
            TMDx_CesObjType_DxDRipper = 0x0046,  /* ripper view */
            TMDx_CesObjType_CesPartPinPair = 0x0047,  /* ces part pin pair */
            TMDx_CesObjType_CesConstraintDef = 0x0048,
            TMDx_CesObjType_VMConfig = 0x0049,
            TMDx_CesObjType_VMMechanicalComponentModification = 0x004a,
            TMDx_CesObjType_VMComponentModification = 0x004b,
            TMDx_CesObjType_VMBlockDataModification = 0x004c,
            TMDx_CesObjType_VMVariant = 0x004d,
            TMDx_CesObjType_VMFunction = 0x004e,
            TMDx_CesObjType_VMSymbolModification = 0x004f,
            TMDx_CesObjType_VMMechanicalComponentDefinition = 0x0050,
            TMDx_CesObjType_VMBorderAttributeModification = 0x0051,
            TMDx_CesObjType_CesZAxisClearRule = 0x0052,    /* z axis */
            TMDx_CesObjType_CesZAxisLayerRule = 0x0053,    /* z axis */
            TMDx_CesObjType_ConnectionMatrix = 0x0054,      /* connection matrix */
            TMDx_CesObjType_DxDComplexShape = 0x0055,    /* dxd complex shape */
            TMDx_CesObjType_ProjectIntegrationBoard = 0x007E,
            TMDx_CesObjType_ProjectIntegration = 0x007f,

            TMDx_CesObjType_UserType = 0x0080, // From this point the DxObjType values can be considered user objects
            TMDx_CesObjType_MaxUserType = 0x00FF   /* no user can use this or any value greater than this */
        }

        /// <summary>
        /// Value type of a constraint definition, taken from the file's element-type field.
        /// GetValType casts the raw int into this enum after checking that it lies in 0..6.
        /// </summary>
        public enum TMDx_CesConstValType : int
        {
            TMDx_CesConstValType_Unknown = 0,
            TMDx_CesConstValType_Int = 1,
            TMDx_CesConstValType_Double = 2,
            TMDx_CesConstValType_String = 3,
            TMDx_CesConstValType_MultiInt = 4,
            TMDx_CesConstValType_MultiDouble = 5,
            TMDx_CesConstValType_MultiString = 6
        }

        /// <summary>
        /// Kind of a constraint definition. BuildParent2DefMap indexes only Base and SchMin
        /// entries, so User and Unknown definitions never appear in ConstranitsByParent.
        /// </summary>
        public enum TMDx_CesConstDefType : int
        {
            TMDx_CesConstDefType_Unknown = 0,
            TMDx_CesConstDefType_Base = 1,
            TMDx_CesConstDefType_User = 2,
            TMDx_CesConstDefType_SchMin = 3
        }

        /// <summary>
        /// One level-info record: an id, a name and a list of integers read from the file. The
        /// constructor creates the _Def accessor first, so Def works as soon as the object exists.
        /// The list starts empty, so DefCnt is 0 until Read fills it.
        /// </summary>
        public class TMDx_ConstLevelInfo
        {
            private string fName;
            private int fIdx;
            private List<int> fListDefs;
            private _Def def;

            public TMDx_ConstLevelInfo()
            {
                TMDx_ConstLevelInfoInit();
                fListDefs = new List<int>();
                fName = "";
            }
            /// <summary>
            /// Consumes one record in order: a 32-bit id, a 32-bit name length handed to
            /// ReadBytesAsString, then a validated count of 32-bit integers. Entries are appended
            /// to the existing list, so two Read calls on one object would concatenate both lists;
            /// TMDx_CesDefData creates a fresh instance for each record.
            /// </summary>
            public void Read(BinaryReader reader)
            {
                string s = string.Empty;
                int c = 0;
                int i = 0;
                fIdx = reader.ReadInt32();
                c = reader.ReadInt32();
                s = reader.ReadBytesAsString(c);
                fName = s;
                // sizeof(int) is the encoded size of each following entry, so the count cannot
                // exceed the remaining bytes divided by four.
                int count = ReadCount(reader, sizeof(int));
                for (int entryIndex = 0, cnt = count; entryIndex < cnt; entryIndex++)
                {
                    i = reader.ReadInt32();
                    fListDefs.Add(i);
                }
            }
            /// <summary>
            /// Returns -1 for an index at or beyond the end instead of throwing. For example, with
            /// three entries GetDef(3) returns -1 while GetDef(2) returns the last stored value.
            /// </summary>
            protected int GetDef(int idx)
            {
                int retValue = -1;
                if (idx < fListDefs.Count)
                {
                    retValue = fListDefs[idx];
                }
                return retValue;
            }
            protected int GetDefCnt()
            {
                return fListDefs.Count;
            }
            public string Name { get { return fName; } }
            public int Idx { get { return fIdx; } }
            public int DefCnt { get { return GetDefCnt(); } }
            /// <summary>
            /// Def returns a ref to the stored accessor struct, so Def[i] forwards to GetDef on
            /// this instance; the struct holds only the back-reference and no data.
            /// </summary>
            public ref _Def Def { get { return ref def; } }
            protected void TMDx_ConstLevelInfoInit()
            {
                def = new _Def(this);
            }

            public struct _Def
            {
                private readonly TMDx_ConstLevelInfo outer;

                public _Def(TMDx_ConstLevelInfo outer) => this.outer = outer;

                public int this[int idx] { get { return outer.GetDef(idx); } }
            }
        }

        /// <summary>
        /// One constraint-definition record. The raw definition type and value type are kept as
        /// ints and converted to enums only when DefType or ValType is read. An out-of-range value
        /// is therefore stored without complaint and surfaces as an exception at first access, for
        /// example inside BuildParent2DefMap.
        /// </summary>
        public class TMDx_ConstDef
        {
            private int fIdx;
            private UInt64 fUID;
            private int fDefType;
            private int fEtype;
            private string fDefValue;
            private string fName;
            private List<int> fListLevel;
            private List<int> fListParent;
            private _Parent parent;
            private _Level level;

            /// <summary>
            /// Accepts 0..3, the full TMDx_CesConstDefType range. A stored 2 yields User, while a
            /// stored 7 throws a plain Exception.
            /// </summary>
            protected TMDx_CesConstDefType GetDefType()
            {
                TMDx_CesConstDefType retValue;
                if ((fDefType >= 0) && (fDefType <= 3))
                {
                    retValue = (TMDx_CesConstDefType)fDefType;
                }
                else
                {
                    throw new Exception("ordValue out of TMyType range");
                }

                return retValue;
            }
            /// <summary>
            /// Every enum member has its own case, so for any value GetDefType accepts, a non-empty
            /// label comes back. Out-of-range raw values never reach the switch because GetDefType
            /// throws first.
            /// </summary>
            protected string GetDefTypeStr()
            {
                string retValue = "";
                switch (GetDefType())
                {
                    case TMDx_CesConstDefType.TMDx_CesConstDefType_Unknown:
                        retValue = "Unknown";
                        break;
                    case TMDx_CesConstDefType.TMDx_CesConstDefType_Base:
                        retValue = "Base";
                        break;
                    case TMDx_CesConstDefType.TMDx_CesConstDefType_User:
                        retValue = "User";
                        break;
                    case TMDx_CesConstDefType.TMDx_CesConstDefType_SchMin:
                        retValue = "SchMin";
                        break;
                }
                return retValue;
            }
            /// <summary>
            /// Same guard as GetDefType, applied to fEtype over the range 0..6.
            /// </summary>
            protected TMDx_CesConstValType GetValType()
            {
                TMDx_CesConstValType retValue;
                if ((fEtype >= 0) && (fEtype <= 6))
                {
                    retValue = (TMDx_CesConstValType)fEtype;
                }
                else
                {
                    throw new Exception("ordValue out of TMyType range");
                }
                return retValue;
            }
            /// <summary>
            /// The label for Int is "Integer", not the member's suffix; every other label matches
            /// its member's suffix.
            /// </summary>
            protected string GetValTypeStr()
            {
                string retValue = "";
                switch (GetValType())
                {
                    case TMDx_CesConstValType.TMDx_CesConstValType_Unknown:
                        retValue = "Unknown";
                        break;
                    case TMDx_CesConstValType.TMDx_CesConstValType_Int:
                        retValue = "Integer";
                        break;
                    case TMDx_CesConstValType.TMDx_CesConstValType_Double:
                        retValue = "Double";
                        break;
                    case TMDx_CesConstValType.TMDx_CesConstValType_String:
                        retValue = "String";
                        break;
                    case TMDx_CesConstValType.TMDx_CesConstValType_MultiInt:
                        retValue = "MultiInt";
                        break;
                    case TMDx_CesConstValType.TMDx_CesConstValType_MultiDouble:
                        retValue = "MultiDouble";
                        break;
                    case TMDx_CesConstValType.TMDx_CesConstValType_MultiString:
                        retValue = "MultiString";
                        break;
                }
                return retValue;
            }
            protected int GetParentCnt()
            {
                return fListParent.Count;
            }
            /// <summary>
            /// Returns -1 past the end, like GetLevel below. BuildParent2DefMap uses these values
            /// as object-type keys.
            /// </summary>
            protected int GetParent(int idx)
            {
                int retValue = -1;
                if (idx < fListParent.Count)
                {
                    retValue = fListParent[idx];
                }
                return retValue;
            }
            protected int GetLevelCnt()
            {
                return fListLevel.Count;
            }
            protected int GetLevel(int idx)
            {
                int retValue = -1;
                if (idx < fListLevel.Count)
                {
                    retValue = fListLevel[idx];
                }

                return retValue;
            }
            /// <summary>
            /// The accessor structs are created before the lists. This order has no effect, because
            /// the lists are only touched when an indexer is used.
            /// </summary>
            public TMDx_ConstDef()
            {
                TMDx_ConstDefInit();
                fListLevel = new List<int>();
                fListParent = new List<int>();
                fName = "";
                fDefValue = "";
            }

            /// <summary>
            /// Fields on disk, in order: a 32-bit index, a 64-bit UID, a 32-bit definition type, a
            /// 32-bit value type, a length-prefixed default value, a length-prefixed name, a
            /// counted list of level ints and a counted list of parent ints. The fixed parts total
            /// seven 32-bit values plus one 64-bit value. TMDx_CesDefData passes this total to
            /// ReadCount as the minimum record size.
            /// </summary>
            public void Read(BinaryReader reader)
            {
                string s = string.Empty;
                int c = 0;
                int i;
                fIdx = reader.ReadInt32();
                fUID = reader.ReadUInt64();
                // Both type fields are stored raw with no range check here; the check happens in
                // GetDefType and GetValType.
                fDefType = reader.ReadInt32();
                fEtype = reader.ReadInt32();
                c = reader.ReadInt32();
                s = reader.ReadBytesAsString(c);
                fDefValue = s;
                c = reader.ReadInt32();
                s = reader.ReadBytesAsString(c);
                fName = s;
                // Each list is validated against the remaining bytes on its own, so a bad level
                // count throws before the parent count is read.
                int levelCount = ReadCount(reader, sizeof(int));
                for (i = 0; i < levelCount; i++)
                {
                    int level = reader.ReadInt32();
                    fListLevel.Add(level);
                }
                int parentCount = ReadCount(reader, sizeof(int));
                for (i = 0; i < parentCount; i++)
                {
                    int parent = reader.ReadInt32();
                    fListParent.Add(parent);
                }
            }

            public int Idx { get { return fIdx; } }
            public UInt64 UID { get { return fUID; } }
            public TMDx_CesConstDefType DefType { get { return GetDefType(); } }
            public string DefTypeStr { get { return GetDefTypeStr(); } }
            public TMDx_CesConstValType ValType { get { return GetValType(); } }
            public string ValTypeStr { get { return GetValTypeStr(); } }
            public string DefValue { get { return fDefValue; } }
            public string Name { get { return fName; } }
            public int ParentCnt { get { return GetParentCnt(); } }
            /// <summary>
            /// Parent and Level return refs to the stored accessor structs. Indexing them goes
            /// through GetParent and GetLevel, which return -1 past the end.
            /// </summary>
            public ref _Parent Parent { get { return ref parent; } }
            public int LevelCnt { get { return GetLevelCnt(); } }
            public ref _Level Level { get { return ref level; } }

            protected void TMDx_ConstDefInit()
            {
                parent = new _Parent(this);
                level = new _Level(this);
            }

            public struct _Parent
            {
                private readonly TMDx_ConstDef outer;

                public _Parent(TMDx_ConstDef outer) => this.outer = outer;

                public int this[int idx] { get { return outer.GetParent(idx); } }

            }

            public struct _Level
            {
                private readonly TMDx_ConstDef outer;

                public _Level(TMDx_ConstDef outer) => this.outer = outer;

                public int this[int idx] { get { return outer.GetLevel(idx); } }
            }
        }
        /// <summary>
        /// Owns everything read from one file. Create it with a path, call Read, then query it.
        /// Before Read, or when the file is absent, both arrays have length 0, the positional and
        /// id lookups return null, and ConstranitsByParent returns null for any type.
        /// </summary>
        public class TMDx_CesDefData
        {
            private bool fIsRead;
            private string fFilePath;
            private string fVersion;

            /// <summary>
            /// fLevelInfoMap and fConstDefsMap translate an entry's own Idx, as read from the file,
            /// to its position in the matching array. The two numbers differ whenever records are
            /// not stored in Idx order.
            /// </summary>
            private TMDx_ConstLevelInfo[] fLevelInfos;
            private Dictionary<int, int> fLevelInfoMap;

            private TMDx_ConstDef[] fConstDefs;
            private Dictionary<int, int> fConstDefsMap;

            /// <summary>
            /// fParent2DefMap is keyed by object-type code. Each key holds the sorted,
            /// duplicate-free Idx values of definitions that list that code as a parent. Only
            /// BuildParent2DefMap fills it.
            /// </summary>
            private List<string> fNetMap;
            private Dictionary<int, List<int>> fParent2DefMap;
            private _ConstranitByIdx constranitByIdx;
            private _ConstranitById constranitById;
            private _LevelInfoByIdx levelInfoByIdx;
            private _LevelInfoById levelInfoById;
            private _ConstranitsByParent constranitsByParent;
            private _ParentNameByIdx parentNameByIdx;

            /// <summary>
            /// Positional lookup, where idx counts records in file order. A slot is also null when
            /// reading that record threw, because Read catches the exception and carries on.
            /// </summary>
            protected TMDx_ConstDef GetConsByIdx(int idx)
            {
                TMDx_ConstDef retValue = null;
                if (idx < fConstDefs.Length)
                {
                    retValue = fConstDefs[idx];
                }

                return retValue;
            }
            /// <summary>
            /// Looks up a definition by its own Idx through fConstDefsMap, then bounds-checks the
            /// stored position. For example, if the record with Idx 42 was the third one read,
            /// fConstDefsMap[42] is 2 and fConstDefs[2] is returned. An unknown id gives null.
            /// </summary>
            protected TMDx_ConstDef GetConsById(int id)
            {
                int idx;
                TMDx_ConstDef retValue = null;
                if (fConstDefsMap.TryGetValue(id, out idx))
                {
                    if (idx < fConstDefs.Length)
                    {
                        retValue = fConstDefs[idx];
                    }
                }
                return retValue;
            }
            protected int GetDefsCnt()
            {
                return fConstDefs.Length;
            }
            /// <summary>
            /// Level-info counterpart of GetConsByIdx: a position in file order, with null past the
            /// end or for a record that failed to read.
            /// </summary>
            protected TMDx_ConstLevelInfo GetLevelInfoByIdx(int idx)
            {
                TMDx_ConstLevelInfo retValue = null;
                if (idx < fLevelInfos.Length)
                {
                    retValue = fLevelInfos[idx];
                }
                return retValue;
            }
            /// <summary>
            /// Level-info counterpart of GetConsById, going from a record's own Idx through
            /// fLevelInfoMap to its array position.
            /// </summary>
            protected TMDx_ConstLevelInfo GetLevelInfoById(int id)
            {
                int idx;
                TMDx_ConstLevelInfo retValue = null;
                if (fLevelInfoMap.TryGetValue(id, out idx))
                {
                    if (idx < fLevelInfos.Length)
                    {
                        retValue = fLevelInfos[idx];
                    }
                }
                return retValue;
            }
            protected int GetLevelInfoCnt()
            {
                return fLevelInfos.Length;
            }
            /// <summary>
            /// Returns the dictionary's own list rather than a copy, so a caller that modifies it
            /// changes later results. A type with no Base or SchMin definition yields null, not an
            /// empty list.
            /// </summary>
            protected List<int> GetConsByParent(TMDx_CesObjType idx)
            {
                List<int> retValue;
                if (fParent2DefMap.TryGetValue((int)idx, out List<int> value))
                {
                    retValue = value;
                }
                else
                {
                    retValue = null;
                }

                return retValue;
            }
            /// <summary>
            /// Gives a display name only for the constraint-related Ces codes listed. Any other
            /// value falls to the default and returns an empty string; this includes
            /// CesPartPinPair, CesConstraintDef, the DxD codes and numbers with no enum member at
            /// all. For example, 0x18 gives "NetClass" and 0x47 gives "".
            /// </summary>
            protected string GetParentNameByIdx(int idx)
            {
                string retValue = "";

                switch ((TMDx_CesObjType)idx)
                {
                    case TMDx_CesObjType.TMDx_CesObjType_CesDesign:
                        retValue = "Design";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesConstraint:
                        retValue = "Constraint";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesLayer:
                        retValue = "Layer";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesNetClass:
                        retValue = "NetClass";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesClearRule:
                        retValue = "ClearRule";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesConstraintClass:
                        retValue = "ConstraintClass";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesViaSpan:
                        retValue = "ViaSpan";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesGenClear:
                        retValue = "GenClear";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesPartTech:
                        retValue = "PartTech";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesConstVar:
                        retValue = "ConstVar";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesC2CClearRule:
                        retValue = "C2CClearRule";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesPkgTypeClearRule:
                        retValue = "PkgTypeClearRule";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesP2PClearRule:
                        retValue = "P2PClearRule";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesParRuleDef:
                        retValue = "ParRuleDef";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesParRuleSection:
                        retValue = "ParRuleSection";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesNoiseRule:
                        retValue = "NoiseRule";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesScheme:
                        retValue = "Scheme";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesSchemeNetClassRule:
                        retValue = "SchemeNetClassRule";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesViaAssign:
                        retValue = "ViaAssign";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesLayerRule:
                        retValue = "LayerRule";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesSchemeClearRule:
                        retValue = "SchemeClearRule";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesLayerClearRule:
                        retValue = "LayerClearRule";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesGenObjType:
                        retValue = "GenObjType";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesGenCompObj:
                        retValue = "GenCompObj";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesGenObj:
                        retValue = "GenObj";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesDiffPair:
                        retValue = "DiffPair";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesElectricalNet:
                        retValue = "ElectricalNet";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesPinPair:
                        retValue = "PinPair";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesPhysicalNet:
                        retValue = "PhysicalNet";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesFromTo:
                        retValue = "FromTo";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesComp:
                        retValue = "Comp";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesPin:
                        retValue = "Pin";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesPart:
                        retValue = "Part";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesPartPin:
                        retValue = "PartPin";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesVia:
                        retValue = "Via";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesConfig:
                        retValue = "Config";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesZAxisClearRule:
                        retValue = "ZAxisClearRule";
                        break;
                    case TMDx_CesObjType.TMDx_CesObjType_CesZAxisLayerRule:
                        retValue = "ZAxisLayerRule";
                        break;


                    default:
                        retValue = "";
                        break;

                }
                return retValue;
            }
            /// <summary>
            /// Walks every array slot by position and skips null slots. For each Base or SchMin
            /// definition, it adds the definition's Idx under each of its parent codes. For
            /// example, a definition with Idx 42 and parents 0x18, 0x18 and 0x17 ends up once in
            /// the 0x18 list and once in the 0x17 list. The Contains check stops the repeated 0x18
            /// from adding 42 twice.
            /// </summary>
            protected void BuildParent2DefMap()
            {
                int iParentIdx;
                TMDx_ConstDef conl;

                for (int defIndex = 0, cnt = DefsCnt; defIndex < cnt; defIndex++)
                {
                    conl = ConstranitByIdx[defIndex];

                    if (conl != null)
                    {
                        // DefType is evaluated through GetDefType, so an out-of-range stored type
                        // throws here. Because this runs outside Read's per-record try blocks, the
                        // exception ends Read before fIsRead is set.
                        if (conl.DefType == TMDx_CesConstDefType.TMDx_CesConstDefType_Base ||
                            conl.DefType == TMDx_CesConstDefType.TMDx_CesConstDefType_SchMin)
                        {
                            for (int i = 0, parentCount = conl.ParentCnt; i < parentCount; i++)
                            {
                                iParentIdx = conl.Parent[i];

                                // The list for a parent code is created the first time that code
                                // is met, so the map only has keys that at least one indexed
                                // definition references.
                                if (!fParent2DefMap.TryGetValue(iParentIdx, out List<int> list))
                                {
                                    list = new List<int>();
                                    fParent2DefMap.Add(iParentIdx, list);
                                }

                                if (!list.Contains(conl.Idx))
                                {
                                    list.Add(conl.Idx);
                                }
                            }
                        }
                    }
                }

                // net48 has no Dictionary.TrimExcess (it only frees spare capacity).

                foreach (List<int> list in fParent2DefMap.Values)
                {
                    // Sorting is done once, after all inserts, so callers receive each list's Idx
                    // values in ascending order.
                    list.Sort();
                }
            }

            /// <summary>
            /// Array.Resize on a null array allocates a new empty one, so both arrays start with
            /// length 0 and the count properties return 0 before Read. The constructor does not
            /// touch the file.
            /// </summary>
            public TMDx_CesDefData(string fileName)
            {
                fFilePath = fileName;
                fIsRead = false;
                Array.Resize(ref fLevelInfos, 0);
                Array.Resize(ref fConstDefs, 0);
                fConstDefsMap = new Dictionary<int, int>();
                fLevelInfoMap = new Dictionary<int, int>();
                fParent2DefMap = new Dictionary<int, List<int>>();
                fNetMap = new List<string>();
                fVersion = "";

                constranitByIdx = new _ConstranitByIdx(this);
                constranitById = new _ConstranitById(this);
                levelInfoByIdx = new _LevelInfoByIdx(this);
                levelInfoById = new _LevelInfoById(this);
                constranitsByParent = new _ConstranitsByParent(this);
                parentNameByIdx = new _ParentNameByIdx(this);
            }

            /// <summary>
            /// Runs at most once per instance. The first call sets fIsRead whether or not the file
            /// existed, so a second call does not pick up a file created later. All reads share one
            /// BinaryReader in sequence, so each section must be consumed completely before the
            /// next one begins.
            /// </summary>
            public void Read()
            {
                string s = string.Empty;
                int c = 0;
                int cnt;
                int i = 0;
                if (!fIsRead && File.Exists(fFilePath))
                {
                    using (var fs = new FileStream(fFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (var reader = new BinaryReader(fs, Encoding.Unicode))
                        {
                            c = reader.ReadInt32();
                            s = reader.ReadBytesAsString(c);
                            fVersion = s;
                            // The smallest level-info record is an id, a name length and an entry
                            // count, three 32-bit ints, hence 3 * sizeof(int) as the minimum size.
                            cnt = ReadCount(reader, 3 * sizeof(int));
                            Array.Resize(ref fLevelInfos, cnt);
                            for (i = 0; i < cnt; i++)
                            {
                                TMDx_ConstLevelInfo clevinfo = new TMDx_ConstLevelInfo();
                                // The empty catch means that a record which fails to parse, or
                                // whose Idx repeats an earlier one, does not stop the loop.
                                try
                                {
                                    clevinfo.Read(reader);
                                    // The array slot is assigned before the map insert. A
                                    // duplicate Idx therefore makes Dictionary.Add throw after the
                                    // record is already stored: it stays reachable by position but
                                    // not by id, and the id keeps pointing at the first record.
                                    fLevelInfos[i] = clevinfo;
                                    fLevelInfoMap.Add(clevinfo.Idx, i);
                                }
                                catch { }
                            }
                            // The minimum constraint record is seven 32-bit fields plus the 64-bit
                            // UID. These are the fixed parts TMDx_ConstDef.Read consumes even when
                            // both strings and both lists are empty.
                            cnt = ReadCount(reader, 7 * sizeof(int) + sizeof(UInt64));
                            Array.Resize(ref fConstDefs, cnt);
                            for (i = 0; i < cnt; i++)
                            {
                                TMDx_ConstDef cons = new TMDx_ConstDef();
                                try
                                {
                                    cons.Read(reader);
                                    fConstDefs[i] = cons;
                                    fConstDefsMap.Add(cons.Idx, i);
                                }
                                catch { }
                            }
                            // The final section is a counted list of length-prefixed strings, each
                            // appended to fNetMap in file order. The four-byte minimum is the
                            // length prefix alone.
                            cnt = ReadCount(reader, sizeof(int));
                            for (i = 0; i < cnt; i++)
                            {
                                c = reader.ReadInt32();
                                s = reader.ReadBytesAsString(c);
                                fNetMap.Add(s);
                            }
                            // Grouping needs every definition loaded, so it runs only after the
                            // last section is read.
                            BuildParent2DefMap();
                        }
                    }
                }
                fIsRead = true;
            }

            public string Version { get { return fVersion; } }
            /// <summary>
            /// The lookup properties return refs to structs held in fields, each wrapping this
            /// instance. For example, data.ConstranitById[42] calls GetConsById(42).
            /// </summary>
            public ref _ConstranitByIdx ConstranitByIdx { get { return ref constranitByIdx; } }
            public ref _ConstranitById ConstranitById { get { return ref constranitById; } }
            public int DefsCnt { get { return GetDefsCnt(); } }
            public ref _LevelInfoByIdx LevelInfoByIdx { get { return ref levelInfoByIdx; } }
            public ref _LevelInfoById LevelInfoById { get { return ref levelInfoById; } }
            public int LevelInfoCnt { get { return GetLevelInfoCnt(); } }
            public ref _ConstranitsByParent ConstranitsByParent { get { return ref constranitsByParent; } }
            public ref _ParentNameByIdx ParentNameByIdx { get { return ref parentNameByIdx; } }

            /// <summary>
            /// This struct and the other accessor structs below only forward their indexer to the
            /// matching protected getter; they hold no data of their own.
            /// </summary>
            public struct _ConstranitByIdx
            {
                private readonly TMDx_CesDefData outer;

                public _ConstranitByIdx(TMDx_CesDefData outer) => this.outer = outer;

                public TMDx_ConstDef this[int idx] { get { return outer.GetConsByIdx(idx); } }

            }
            /// <summary>
            /// The indexer parameter is named idx but is passed on as an id and resolved through
            /// fConstDefsMap.
            /// </summary>
            public struct _ConstranitById
            {
                private readonly TMDx_CesDefData outer;

                public _ConstranitById(TMDx_CesDefData outer) => this.outer = outer;

                public TMDx_ConstDef this[int idx] { get { return outer.GetConsById(idx); } }
            }
            public struct _LevelInfoByIdx
            {
                private readonly TMDx_CesDefData outer;

                public _LevelInfoByIdx(TMDx_CesDefData outer) => this.outer = outer;

                public TMDx_ConstLevelInfo this[int idx] { get { return outer.GetLevelInfoByIdx(idx); } }
            }
            /// <summary>
            /// As with _ConstranitById, the argument is a record's own Idx, not an array position.
            /// </summary>
            public struct _LevelInfoById
            {
                private readonly TMDx_CesDefData outer;

                public _LevelInfoById(TMDx_CesDefData outer) => this.outer = outer;

                public TMDx_ConstLevelInfo this[int idx] { get { return outer.GetLevelInfoById(idx); } }
            }
            /// <summary>
            /// Indexed by TMDx_CesObjType rather than int, matching the parent codes
            /// BuildParent2DefMap used as keys.
            /// </summary>
            public struct _ConstranitsByParent
            {
                private readonly TMDx_CesDefData outer;

                public _ConstranitsByParent(TMDx_CesDefData outer) => this.outer = outer;

                public List<int> this[TMDx_CesObjType idx] { get { return outer.GetConsByParent(idx); } }
            }
            /// <summary>
            /// Takes a plain int and casts it to TMDx_CesObjType, so numbers with no enum member
            /// are accepted and yield an empty string.
            /// </summary>
            public struct _ParentNameByIdx
            {
                private readonly TMDx_CesDefData outer;

                public _ParentNameByIdx(TMDx_CesDefData outer) => this.outer = outer;

                public string this[int idx] { get { return outer.GetParentNameByIdx(idx); } }
            }
        }
    }
}
