/*
 * Loads a parts database file through a PdbReader, registers each of its sections as a typed
 * PdbData object keyed by PdbData.PdbDataName, and answers index-based queries about parts, slots,
 * gates, symbols, pins and properties. ReadFromFile must run first: it fills Data and
 * PartNameToIdx, and every query indexes Data directly, so before that call the lookups throw
 * KeyNotFoundException. Most queries read one string, relation or vector section. The pin and gate
 * methods chain several sections, for example part pin to slot pins to slot to gate definition to
 * pin definition to properties. Property text always comes from PropertyByPropertyIdx, which joins
 * the registry, name, type and value sections.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PdbExtractor
{
    /// <summary>
    /// Holds the section objects of one loaded database and a lookup from part number text to part
    /// index. A second ReadFromFile call on the same instance re-adds the same keys, and
    /// Dictionary.Add throws ArgumentException, so each instance loads one file.
    /// </summary>
    public class PartsDb
    {
        /// <summary>
        /// Created in the constructor and passed to every section object, so all sections are built
        /// over the same reader instance.
        /// </summary>
        private readonly PdbReader _goReader;

        /// <summary>
        /// Filled only by InitializeDataSource; the field is readonly but the dictionary itself
        /// stays mutable. Each key maps to one PdbString, PdbMap or PdbVector, and the accessors
        /// recover the kind with an as-cast, which yields null on a mismatch.
        /// </summary>
        public readonly Dictionary<PdbData.PdbDataName, PdbData> Data;
        /// <summary>
        /// Built by BuildPartMap from the PartNumber section, so its keys are part numbers, not
        /// PartName values. PartIdxByPartName and PartNumbers both read it.
        /// </summary>
        public Dictionary<string, int> PartNameToIdx { get; }

        /// <summary>
        /// The three Add helpers differ only in the PdbData subclass they construct. The integer is
        /// passed unchanged to that constructor as the section index.
        /// </summary>
        private void AddStringData(PdbData.PdbDataName dataName, int dataIdx, PdbReader dataSource)
        {
            Data.Add(dataName, new PdbString(dataName, dataIdx, dataSource));
        }

        private void AddRelationData(PdbData.PdbDataName dataName, int dataIdx, PdbReader dataSource)
        {
            Data.Add(dataName, new PdbMap(dataName, dataIdx, dataSource));
        }

        private void AddVectorData(PdbData.PdbDataName dataName, int dataIdx, PdbReader dataSource)
        {
            Data.Add(dataName, new PdbVector(dataName, dataIdx, dataSource));
        }

        /// <summary>
        /// Binds each data name to a fixed section index and a data kind: PdbString for text,
        /// PdbMap for single-value relations and PdbVector for list-valued sections. The accessors
        /// below depend on these pairs. A wrong kind makes an accessor's cast fail, so it returns
        /// its empty fallback. Each name appears once here, because Dictionary.Add would throw on a
        /// repeat.
        /// </summary>
        private void InitializeDataSource()
        {
            AddStringData(PdbData.PdbDataName.PartNumber, 2, _goReader);
            AddStringData(PdbData.PdbDataName.PartName, 3, _goReader);
            AddStringData(PdbData.PdbDataName.PartLabel, 4, _goReader);
            AddStringData(PdbData.PdbDataName.PartSource, 5, _goReader);
            AddStringData(PdbData.PdbDataName.Description, 6, _goReader);
            AddStringData(PdbData.PdbDataName.RefDsgPrefix, 7, _goReader);
            AddStringData(PdbData.PdbDataName.TopCellName, 8, _goReader);
            AddStringData(PdbData.PdbDataName.BottomCellName, 9, _goReader);
            AddRelationData(PdbData.PdbDataName.PartNameDefault, 10, _goReader);
            AddRelationData(PdbData.PdbDataName.PartLabelDefault, 11, _goReader);
            AddRelationData(PdbData.PdbDataName.PartTimestamp, 12, _goReader);
            AddRelationData(PdbData.PdbDataName.PartFlagBits, 13, _goReader);
            AddRelationData(PdbData.PdbDataName.DefaultSymDfn, 14, _goReader);
            AddVectorData(PdbData.PdbDataName.PartPinList, 15, _goReader);
            AddVectorData(PdbData.PdbDataName.SlotList, 16, _goReader);
            AddVectorData(PdbData.PdbDataName.GateDfnList, 17, _goReader);
            AddVectorData(PdbData.PdbDataName.SymDfnList, 18, _goReader);
            AddVectorData(PdbData.PdbDataName.PartProperties, 19, _goReader);
            AddVectorData(PdbData.PdbDataName.AlternateCellNameList, 20, _goReader);
            AddVectorData(PdbData.PdbDataName.TypicalSlots, 21, _goReader);
            AddVectorData(PdbData.PdbDataName.SlotPinList, 22, _goReader);
            AddRelationData(PdbData.PdbDataName.SlotOrdinal, 23, _goReader);
            AddRelationData(PdbData.PdbDataName.SlotGateDfn, 24, _goReader);
            AddRelationData(PdbData.PdbDataName.SlotID, 25, _goReader);
            AddRelationData(PdbData.PdbDataName.SlotSwpCode, 26, _goReader);
            AddVectorData(PdbData.PdbDataName.SlotSets, 27, _goReader);
            AddVectorData(PdbData.PdbDataName.EquivalentSlotOrdinals, 28, _goReader);
            AddVectorData(PdbData.PdbDataName.SetSlotOrdinals, 29, _goReader);
            AddRelationData(PdbData.PdbDataName.SetToSwp, 30, _goReader);
            AddRelationData(PdbData.PdbDataName.SetID, 31, _goReader);
            AddRelationData(PdbData.PdbDataName.SetSwapCode, 32, _goReader);
            AddVectorData(PdbData.PdbDataName.EquivalentSets, 33, _goReader);
            AddStringData(PdbData.PdbDataName.AlphaPinNumber, 34, _goReader);
            AddRelationData(PdbData.PdbDataName.PartPinOrdinal, 35, _goReader);
            AddVectorData(PdbData.PdbDataName.SlotPins, 36, _goReader);
            AddRelationData(PdbData.PdbDataName.SlotPinOrdinal, 37, _goReader);
            AddRelationData(PdbData.PdbDataName.Slot, 38, _goReader);
            AddRelationData(PdbData.PdbDataName.PartPin, 39, _goReader);
            AddStringData(PdbData.PdbDataName.GateDfnName, 40, _goReader);
            AddRelationData(PdbData.PdbDataName.GateDfnOrdinal, 41, _goReader);
            AddVectorData(PdbData.PdbDataName.PinDfnList, 42, _goReader);
            AddVectorData(PdbData.PdbDataName.PinDfnOrdinals, 43, _goReader);
            AddStringData(PdbData.PdbDataName.PinDfnName, 44, _goReader);
            AddVectorData(PdbData.PdbDataName.PinProperties, 45, _goReader);
            AddRelationData(PdbData.PdbDataName.PinDfnOrdinal, 46, _goReader);
            AddRelationData(PdbData.PdbDataName.PinDfnFlagBits, 47, _goReader);
            AddStringData(PdbData.PdbDataName.SymDfnName, 48, _goReader);
            AddVectorData(PdbData.PdbDataName.SymbolProperties, 49, _goReader);
            AddVectorData(PdbData.PdbDataName.SymGateList, 50, _goReader);
            AddVectorData(PdbData.PdbDataName.SymPinList, 51, _goReader);
            AddRelationData(PdbData.PdbDataName.SymGateOrdinal, 52, _goReader);
            AddVectorData(PdbData.PdbDataName.SymGatePinList, 53, _goReader);
            AddRelationData(PdbData.PdbDataName.SymGateDfn, 54, _goReader);
            AddStringData(PdbData.PdbDataName.SymPinName, 55, _goReader);
            AddRelationData(PdbData.PdbDataName.SymPinOrdinal, 56, _goReader);

            AddStringData(PdbData.PdbDataName.PrpName, 57, _goReader);
            AddRelationData(PdbData.PdbDataName.ValueType, 58, _goReader);
            AddRelationData(PdbData.PdbDataName.StatusFlags, 59, _goReader);
            AddRelationData(PdbData.PdbDataName.PrpRegistry, 60, _goReader);
            AddRelationData(PdbData.PdbDataName.ValueIndex, 61, _goReader);
            AddStringData(PdbData.PdbDataName.ValueText, 62, _goReader);
        }

        /// <summary>
        /// Maps each part number string to its part index. If the PartNumber entry is not a
        /// PdbString it returns without adding anything, and PartIdxByPartName then yields -1 for
        /// every input.
        /// </summary>
        private void BuildPartMap()
        {
            PdbString partNumbers = Data[PdbData.PdbDataName.PartNumber] as PdbString;
            if (partNumbers == null)
            {
                return;
            }

            foreach (KeyValuePair<int, PdbSection.DataItem> part in partNumbers.Data())
            {
                // Dictionary.Add throws ArgumentException when two parts share the same number
                // text, so duplicate part numbers abort loading.
                PartNameToIdx.Add(part.Value.AsString(), part.Key);
            }
        }

        /// <summary>
        /// Creates empty containers only; nothing can be queried until ReadFromFile has run.
        /// </summary>
        public PartsDb()
        {
            _goReader = new PdbReader();
            Data = new Dictionary<PdbData.PdbDataName, PdbData>();
            PartNameToIdx = new Dictionary<string, int>();
        }

        /// <summary>
        /// Order matters here. The sections are registered over the reader only after it has read
        /// the file, and BuildPartMap needs the PartNumber entry that InitializeDataSource adds.
        /// Dump receives the same path once the map is built.
        /// </summary>
        public void ReadFromFile(string pathSource)
        {
            _goReader.ReadFromFile(pathSource);
            InitializeDataSource();
            BuildPartMap();
            _goReader.Dump(pathSource);
        }

        /// <summary>
        /// Returns a new array of the map's keys, which are part numbers; later changes to the map
        /// do not alter it.
        /// </summary>
        public string[] PartNumbers()
        {
            return PartNameToIdx.Keys.ToArray();
        }

        /// <summary>
        /// Matches the argument against part numbers, because PartNameToIdx is keyed by PartNumber
        /// text.
        /// </summary>
        public int PartIdxByPartName(string partName)
        {
            int value;
            if (PartNameToIdx.TryGetValue(partName, out value))
            {
                return value;
            }

            // -1 means not found. Callers must check for it before passing the value to the
            // index-based accessors.
            return -1;
        }

        /// <summary>
        /// Text triple produced by PartPropertiesByPartIdx. Type holds the word returned by
        /// PropertyTypeToString.
        /// </summary>
        public struct PartProperty
        {
            public string Name;
            public string Value;
            public string Type;

            public PartProperty(string name, string value, string type)
            {
                Name = name;
                Value = value;
                Type = type;
            }
        }

        /// <summary>
        /// Reads the part's alternate-cell vector and resolves each index through the ValueText
        /// section, not through a dedicated cell-name section. Returns an empty list when either
        /// section has the wrong kind or the part has no entries. Otherwise it returns one string
        /// per index, in vector order, with duplicates kept.
        /// </summary>
        public List<string> AlternateCellsByPartIdx(int idx)
        {
            List<string> ret = new List<string>();
            PdbVector approxPartAlternates = Data[PdbData.PdbDataName.AlternateCellNameList] as PdbVector;
            if (approxPartAlternates == null)
            {
                return ret;
            }

            int[] cellNameIdxs = approxPartAlternates.Value(idx);
            if (cellNameIdxs == null || cellNameIdxs.Length == 0)
            {
                return ret;
            }

            PdbString partSource = Data[PdbData.PdbDataName.ValueText] as PdbString;
            if (partSource == null)
            {
                return ret;
            }

            foreach (int cellNameIdx in cellNameIdxs)
            {
                ret.Add(partSource.Value(cellNameIdx));
            }

            return ret;
        }

        /// <summary>
        /// Most single-section accessors below share one shape. They cast the entry, return an
        /// empty string, empty array or null on a kind mismatch, and otherwise return the section's
        /// value for the index unchanged.
        /// </summary>
        public string PartNumberByPartIdx(int idx)
        {
            PdbString pNumbers = Data[PdbData.PdbDataName.PartNumber] as PdbString;
            if (pNumbers == null)
            {
                return string.Empty;
            }

            return pNumbers.Value(idx);
        }

        public string PartNameByPartIdx(int idx)
        {
            PdbString pNames = Data[PdbData.PdbDataName.PartName] as PdbString;
            if (pNames == null)
            {
                return string.Empty;
            }

            return pNames.Value(idx);
        }

        /// <summary>
        /// The int? return lets a kind mismatch come back as null.
        /// </summary>
        public int? PartNameDefaultByPartIdx(int idx)
        {
            PdbMap pNamesDef = Data[PdbData.PdbDataName.PartNameDefault] as PdbMap;
            if (pNamesDef == null)
            {
                return null;
            }

            return pNamesDef.Value(idx);
        }

        public string PartLabelByPartIdx(int idx)
        {
            PdbString plabels = Data[PdbData.PdbDataName.PartLabel] as PdbString;
            if (plabels == null)
            {
                return string.Empty;
            }

            return plabels.Value(idx);
        }

        public int? PartLabelDefaultByPartIdx(int idx)
        {
            PdbMap plabelsDef = Data[PdbData.PdbDataName.PartLabelDefault] as PdbMap;
            if (plabelsDef == null)
            {
                return null;
            }

            return plabelsDef.Value(idx);
        }

        /// <summary>
        /// idx is used directly as the key into the SlotID relation.
        /// </summary>
        public int? SlotID(int idx)
        {
            PdbMap slotIDs = Data[PdbData.PdbDataName.SlotID] as PdbMap;
            if (slotIDs == null)
            {
                return null;
            }

            return slotIDs.Value(idx);
        }

        public string PartSourceByPartIdx(int idx)
        {
            PdbString psource = Data[PdbData.PdbDataName.PartSource] as PdbString;
            if (psource == null)
            {
                return string.Empty;
            }

            return psource.Value(idx);
        }

        public string PartDescriptionByPartIdx(int idx)
        {
            PdbString psource = Data[PdbData.PdbDataName.Description] as PdbString;
            if (psource == null)
            {
                return string.Empty;
            }

            return psource.Value(idx);
        }

        public string PartRefDsgPrefixByPartIdx(int idx)
        {
            PdbString psource = Data[PdbData.PdbDataName.RefDsgPrefix] as PdbString;
            if (psource == null)
            {
                return string.Empty;
            }

            return psource.Value(idx);
        }

        public string PartTopCellNameByPartIdx(int idx)
        {
            PdbString psource = Data[PdbData.PdbDataName.TopCellName] as PdbString;
            if (psource == null)
            {
                return string.Empty;
            }

            return psource.Value(idx);
        }

        public string PartBottomCellNameByPartIdx(int idx)
        {
            PdbString psource = Data[PdbData.PdbDataName.BottomCellName] as PdbString;
            if (psource == null)
            {
                return string.Empty;
            }

            return psource.Value(idx);
        }

        /// <summary>
        /// Returns the stored relation value rendered with ToString, not formatted as a date or
        /// time.
        /// </summary>
        public string PartPartTimestampByPartIdx(int idx)
        {
            PdbMap psource = Data[PdbData.PdbDataName.PartTimestamp] as PdbMap;
            if (psource == null)
            {
                return string.Empty;
            }

            return psource.Value(idx).ToString();
        }

        /// <summary>
        /// Flag bits come back as the decimal text of the stored value, so callers must parse it
        /// back before testing bits.
        /// </summary>
        public string PartFlagBitsByPartIdx(int idx)
        {
            PdbMap psource = Data[PdbData.PdbDataName.PartFlagBits] as PdbMap;
            if (psource == null)
            {
                return string.Empty;
            }

            return psource.Value(idx).ToString();
        }

        /// <summary>
        /// Takes int?, so relation results such as GateDfnBySlot can be passed in without
        /// unwrapping.
        /// </summary>
        public string GateDfnName(int? idx)
        {
            PdbString gates = Data[PdbData.PdbDataName.GateDfnName] as PdbString;
            if (gates == null)
            {
                return string.Empty;
            }

            return gates.Value(idx);
        }

        public string SymPinName(int idx)
        {
            PdbString pins = Data[PdbData.PdbDataName.SymPinName] as PdbString;
            if (pins == null)
            {
                return string.Empty;
            }

            return pins.Value(idx);
        }

        /// <summary>
        /// Returns the part's symbol definition indices. Each one can go to SymDfnNameByIdx or
        /// GetPartPinNumbersForGateAndSymbol.
        /// </summary>
        public int[] SymDfnListByPartIdx(int idx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.SymDfnList] as PdbVector;
            if (lst == null)
            {
                return new int[0];
            }

            return lst.Value(idx);
        }

        public int[] SymPinList(int idx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.SymPinList] as PdbVector;
            if (lst == null)
            {
                return new int[0];
            }

            return lst.Value(idx);
        }

        public int[] SymGatePinList(int idx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.SymGatePinList] as PdbVector;
            if (lst == null)
            {
                return new int[0];
            }

            return lst.Value(idx);
        }

        public int[] PinProperties(int idx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.PinProperties] as PdbVector;
            if (lst == null)
            {
                return new int[0];
            }

            return lst.Value(idx);
        }

        /// <summary>
        /// GetPartPinNumbersForGateAndSymbol calls this with a slot pin index. The PartPin relation
        /// maps that index to the part pin whose text AlphaPinNumber supplies.
        /// </summary>
        public int? PartPinByGatePin(int idx)
        {
            PdbMap pins = Data[PdbData.PdbDataName.PartPin] as PdbMap;
            if (pins == null)
            {
                return null;
            }

            return pins.Value(idx);
        }

        public int? DefaultSymDfnByPartIdx(int idx)
        {
            PdbMap symbols = Data[PdbData.PdbDataName.DefaultSymDfn] as PdbMap;
            if (symbols == null)
            {
                return null;
            }

            return symbols.Value(idx);
        }

        public int? SymGateDfn(int idx)
        {
            PdbMap map = Data[PdbData.PdbDataName.SymGateDfn] as PdbMap;
            if (map == null)
            {
                return null;
            }

            return map.Value(idx);
        }

        public int? Slot(int idx)
        {
            PdbMap map = Data[PdbData.PdbDataName.Slot] as PdbMap;
            if (map == null)
            {
                return null;
            }

            return map.Value(idx);
        }

        public int? SlotSwpCode(int idx)
        {
            PdbMap map = Data[PdbData.PdbDataName.SlotSwpCode] as PdbMap;
            if (map == null)
            {
                return null;
            }

            return map.Value(idx);
        }

        /// <summary>
        /// Resolves a symbol definition index, such as one from SymDfnListByPartIdx or
        /// DefaultSymDfnByPartIdx, to its name text.
        /// </summary>
        public string SymDfnNameByIdx(int idx)
        {
            PdbString syms = Data[PdbData.PdbDataName.SymDfnName] as PdbString;
            if (syms == null)
            {
                return string.Empty;
            }

            return syms.Value(idx);
        }

        /// <summary>
        /// Accepts int? because PinDfnBySlotPin returns null when a slot pin cannot be resolved,
        /// and its result is passed in directly.
        /// </summary>
        public string PinDfnName(int? idx)
        {
            PdbString pins = Data[PdbData.PdbDataName.PinDfnName] as PdbString;
            if (pins == null)
            {
                return string.Empty;
            }

            return pins.Value(idx);
        }

        /// <summary>
        /// Maps a slot index to its gate definition index through the SlotGateDfn relation. Used to
        /// filter slots by gate and to resolve pin definitions.
        /// </summary>
        public int? GateDfnBySlot(int slotIdx)
        {
            PdbMap map = Data[PdbData.PdbDataName.SlotGateDfn] as PdbMap;
            if (map == null)
            {
                return null;
            }

            return map.Value(slotIdx);
        }

        /// <summary>
        /// The parameter is named for a slot, but its value is used directly as the key into the
        /// PinDfnFlagBits relation.
        /// </summary>
        public int? PinDfnFlagBits(int slotIdx)
        {
            PdbMap map = Data[PdbData.PdbDataName.PinDfnFlagBits] as PdbMap;
            if (map == null)
            {
                return null;
            }

            return map.Value(slotIdx);
        }

        /// <summary>
        /// The Ordinal-suffixed list methods pair a vector with its matching ordinal relation and
        /// return what PdbVector.ValueByOrdinal builds from the two. If either section is missing
        /// or of the wrong kind, they return an empty array.
        /// </summary>
        public int[] SymGateListOrdinal(int symDfnIdx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.SymGateList] as PdbVector;
            PdbMap ordinalMap = Data[PdbData.PdbDataName.SymGateOrdinal] as PdbMap;
            if (lst == null || ordinalMap == null)
            {
                return new int[0];
            }

            return lst.ValueByOrdinal(symDfnIdx, ordinalMap);
        }

        /// <summary>
        /// Combines the part's SlotList entry with the SlotOrdinal relation.
        /// GetSlotIdxListForSymbolGateDfnIdx relies on this order.
        /// </summary>
        public int[] PartSlotListListByPartIdxOrdinal(int partIdx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.SlotList] as PdbVector;
            PdbMap ordinalMap = Data[PdbData.PdbDataName.SlotOrdinal] as PdbMap;
            if (lst == null || ordinalMap == null)
            {
                return new int[0];
            }

            return lst.ValueByOrdinal(partIdx, ordinalMap);
        }

        /// <summary>
        /// Despite the parameter name, the value is a slot index; GetPartPinNumbersForGateAndSymbol
        /// passes slots[i] here.
        /// </summary>
        public int[] SlotPinListBySlotIdxOrdinal(int partIdx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.SlotPinList] as PdbVector;
            PdbMap ordinalMap = Data[PdbData.PdbDataName.SlotPinOrdinal] as PdbMap;
            if (lst == null || ordinalMap == null)
            {
                return new int[0];
            }

            return lst.ValueByOrdinal(partIdx, ordinalMap);
        }

        /// <summary>
        /// Combines the part's GateDfnList entry with the GateDfnOrdinal relation. Each result can
        /// go to GateDfnName, PinDfnListOrdinal or GetPartPinNumbersForGateAndSymbol.
        /// </summary>
        public int[] GateDfnListOrdinal(int partIdx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.GateDfnList] as PdbVector;
            PdbMap ordinalMap = Data[PdbData.PdbDataName.GateDfnOrdinal] as PdbMap;
            if (lst == null || ordinalMap == null)
            {
                return new int[0];
            }

            return lst.ValueByOrdinal(partIdx, ordinalMap);
        }

        /// <summary>
        /// Unlike the other ordinal methods, the ordinal data here is a vector per gate. The gate's
        /// own ordinal array is read first and handed to ValueByOrdinalTable.
        /// </summary>
        public int[] PinDfnListOrdinal(int gateIdx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.PinDfnList] as PdbVector;
            PdbVector ordinals = Data[PdbData.PdbDataName.PinDfnOrdinals] as PdbVector;
            if (lst == null || ordinals == null)
            {
                return new int[0];
            }

            return lst.ValueByOrdinalTable(gateIdx, ordinals.Value(gateIdx));
        }

        /// <summary>
        /// Keeps the part's slots whose gate definition equals the requested one, in the order the
        /// ordinal slot list gives. The comparison is between int and int?, so a slot with no gate
        /// definition never matches.
        /// </summary>
        private List<int> GetSlotIdxListForSymbolGateDfnIdx(int partIdx, int symbolGateDfnIdx)
        {
            List<int> ret = new List<int>();
            int[] slotIdxs = PartSlotListListByPartIdxOrdinal(partIdx);
            foreach (int slotIdx in slotIdxs)
            {
                int? gateDfnIdx = GateDfnBySlot(slotIdx);
                if (symbolGateDfnIdx == gateDfnIdx)
                {
                    ret.Add(slotIdx);
                }
            }

            return ret;
        }

        /// <summary>
        /// One part pin in the result of GetPartPinNumbersForGateAndSymbol. Slots is a reference
        /// type, so adding to it through a struct copy taken from a dictionary still updates the
        /// list held by the stored value.
        /// </summary>
        public struct PartPinDetails
        {
            public string PinNumber;
            public string GateDfn;
            public string GateDfnPin;
            public List<int> Slots;
            public int Group;

            /// <summary>
            /// Starts the slot list with the slot that first produced this pin; the caller appends
            /// later slots.
            /// </summary>
            public PartPinDetails(string pinNumber, string gateDfn, string gateDfnPin, int slotId, int group)
            {
                Slots = new List<int>();
                PinNumber = pinNumber;
                GateDfn = gateDfn;
                GateDfnPin = gateDfnPin;
                Slots.Add(slotId);
                Group = group;
            }
        }

        /// <summary>
        /// Builds a nested map for one gate definition within one part and symbol: group, then
        /// symbol gate pin index, then part pin number text, then the pin's details. Slots that use
        /// the gate are dealt to the matching symbol gates in round-robin order, and each full
        /// round forms one group.
        /// </summary>
        public Dictionary<int, Dictionary<int, Dictionary<string, PartPinDetails>>> GetPartPinNumbersForGateAndSymbol(int partIdx, int gateDfnIdx, int symbolDfnIdx)
        {
            Dictionary<int, Dictionary<int, Dictionary<string, PartPinDetails>>> ret =
                new Dictionary<int, Dictionary<int, Dictionary<string, PartPinDetails>>>();

            // returns slots that have this GateDfnIdx
            List<int> slots = GetSlotIdxListForSymbolGateDfnIdx(partIdx, gateDfnIdx);
            // returns the symbol gates of this symbol that use the given gate definition
            List<int> gates = new List<int>();
            // Gates keep the order SymGateListOrdinal returns, and that order decides which slot
            // lands on which gate below. gatename is read once because every pin here shares it.
            int[] symGates = SymGateListOrdinal(symbolDfnIdx);
            string gatename = GateDfnName(gateDfnIdx);
            foreach (int gate in symGates)
            {
                int? g = SymGateDfn(gate);
                if (g == gateDfnIdx)
                {
                    gates.Add(gate);
                }
            }

            // With no matching slot or no matching gate there is nothing to pair, and the modulo
            // below would divide by zero if gates were empty.
            if (slots.Count == 0 || gates.Count == 0)
            {
                return ret;
            }

            for (int i = 0; i < slots.Count; i++)
            {
                // Example with 4 slots and 2 gates: i=0 gives gate 0 and group 0, i=1 gate 1 and
                // group 0, i=2 gate 0 and group 1, i=3 gate 1 and group 1. With 3 slots and 2
                // gates, group 1 holds one slot only.
                int symGate = gates[i % gates.Count];
                int[] pins = SymGatePinList(symGate);
                // pins and slotPins share the index j, so the slot's pin list must line up with
                // the symbol gate's pin list and be at least as long. A shorter slotPins throws
                // IndexOutOfRangeException.
                int[] slotPins = SlotPinListBySlotIdxOrdinal(slots[i]);
                int group = i / gates.Count;
                for (int j = 0; j < pins.Length; j++)
                {
                    Dictionary<int, Dictionary<string, PartPinDetails>> gatePins;
                    if (!ret.TryGetValue(group, out gatePins))
                    {
                        gatePins = new Dictionary<int, Dictionary<string, PartPinDetails>>();
                        ret[group] = gatePins;
                    }

                    Dictionary<string, PartPinDetails> symPins;
                    if (!gatePins.TryGetValue(pins[j], out symPins))
                    {
                        symPins = new Dictionary<string, PartPinDetails>();
                        gatePins[pins[j]] = symPins;
                    }

                    // The pin number text comes from the slot pin through the PartPin relation and
                    // AlphaPinNumber. The pin definition name comes from the chain in
                    // PinDfnBySlotPin.
                    string pinnum = AlphaPinNumber(PartPinByGatePin(slotPins[j]));
                    string pindfnname = PinDfnName(PinDfnBySlotPin(slotPins[j]));
                    PartPinDetails details;
                    // A pin number already stored under the same group and symbol pin is the same
                    // part pin reached from another slot, so its entry is reused rather than
                    // replaced.
                    if (!symPins.TryGetValue(pinnum, out details))
                    {
                        details = new PartPinDetails(pinnum, gatename, pindfnname, slots[i], i / gates.Count);
                        symPins[pinnum] = details;
                    }
                    else
                    {
                        // Compares the stored names with the ones just resolved; a mismatch throws
                        // instead of merging pins that disagree.
                        if (details.PinNumber != pinnum || details.GateDfn != gatename || details.GateDfnPin != pindfnname || details.Group != i / gates.Count)
                        {
                            throw new InvalidOperationException("wrong pin details");
                        }

                        // Updates the list shared with the stored struct, so no write-back into
                        // symPins is needed.
                        details.Slots.Add(slots[i]);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the part's properties whose name, type and value all resolve to non-empty text,
        /// in the order the PartProperties vector lists them. Any other property is dropped without
        /// notice.
        /// </summary>
        public List<PartProperty> PartPropertiesByPartIdx(int idx)
        {
            var ret = new List<PartProperty>();
            PdbVector lst = Data[PdbData.PdbDataName.PartProperties] as PdbVector;
            if (lst == null)
            {
                return ret;
            }

            int[] props = lst.Value(idx);
            if (props == null)
            {
                return ret;
            }

            foreach (int prop in props)
            {
                if (PropertyByPropertyIdx(prop, out string key, out string type, out string value))
                {
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(value))
                    {
                        ret.Add(new PartProperty(key, value, type));
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Summary produced by PartPinsDetailByPartIdx. Signal and Type stay null when no pin
        /// definition supplies them.
        /// </summary>
        public struct PartPin
        {
            public string Name;
            public string Signal;
            public string Type;
            public bool IsNoConnect;

            public PartPin(string name, string signal, string type, bool isNC)
            {
                Name = name;
                Signal = signal;
                Type = type;
                IsNoConnect = isNC;
            }
        }

        /// <summary>
        /// Returns the part's pin numbers in the order of the ordinal pin list, one entry per
        /// listed part pin.
        /// </summary>
        public List<string> PartPinsByPartIdx(int partIdx)
        {
            var ret = new List<string>();
            int[] pinList = OrdinalPartPinListByPart(partIdx);
            foreach (int pin in pinList)
            {
                ret.Add(AlphaPinNumber(pin));
            }

            return ret;
        }

        /// <summary>
        /// Walks each part pin in ordinal order and scans every slot pin that uses it. IsNoConnect
        /// becomes true if any pin definition says so. Signal and type take the value from the last
        /// slot pin that defines them, so later slot pins override earlier ones.
        /// </summary>
        public List<PartPin> PartPinsDetailByPartIdx(int partIdx)
        {
            var ret = new List<PartPin>();
            int[] pinList = OrdinalPartPinListByPart(partIdx);
            foreach (int pin in pinList)
            {
                string name = AlphaPinNumber(pin);
                bool isNoConnect = false;
                string signal = null;
                string type = null;
                // SlotPins gives the slot pins recorded for this part pin; an empty list leaves
                // the defaults unchanged.
                int[] slotPins = SlotPinListByPartPin(pin);
                foreach (int slotPin in slotPins)
                {
                    int? pinDfnIdx = PinDfnBySlotPin(slotPin);
                    if (pinDfnIdx.HasValue)
                    {
                        if (IsNoConnectPin(pinDfnIdx.Value))
                        {
                            isNoConnect = true;
                        }

                        if (IsSignalPin(pinDfnIdx.Value, out string sig))
                        {
                            signal = sig;
                        }

                        if (IsPinTypeDefined(pinDfnIdx.Value, out string pinType))
                        {
                            type = pinType;
                        }
                    }
                }
                // One PartPin is added per listed part pin even when no slot pin resolves. In that
                // case isNoConnect stays false and signal and type stay null.
                ret.Add(new PartPin(name, signal, type, isNoConnect));
            }

            return ret;
        }

        /// <summary>
        /// Walks the plain PartPinList order, not the ordinal order used by the detail method. A
        /// pin is added once per slot pin whose definition is no-connect, so the same number can
        /// appear more than once.
        /// </summary>
        public List<string> PartNoConnectPinsByPartIdx(int partIdx)
        {
            var ret = new List<string>();
            int[] pinList = PartPinListByPart(partIdx);
            foreach (int pin in pinList)
            {
                int[] slotPins = SlotPinListByPartPin(pin);
                foreach (int slotPin in slotPins)
                {
                    int? pinDfnIdx = PinDfnBySlotPin(slotPin);
                    if (pinDfnIdx.HasValue)
                    {
                        if (IsNoConnectPin(pinDfnIdx.Value))
                        {
                            ret.Add(AlphaPinNumber(pin));
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Groups pin numbers by the value of their Supply property. It uses the same walk as the
        /// no-connect method, so a pin reached through several slot pins with the same supply is
        /// listed once per slot pin.
        /// </summary>
        public Dictionary<string, List<string>> PartSignalPinsByPartIdx(int partIdx)
        {
            var ret = new Dictionary<string, List<string>>();
            int[] pinList = PartPinListByPart(partIdx);
            foreach (int pin in pinList)
            {
                int[] slotPins = SlotPinListByPartPin(pin);
                foreach (int slotPin in slotPins)
                {
                    int? pinDfnIdx = PinDfnBySlotPin(slotPin);
                    if (pinDfnIdx.HasValue)
                    {
                        if (IsSignalPin(pinDfnIdx.Value, out string signalName))
                        {
                            List<string> pins;
                            // ret.Add cannot hit a duplicate key here, because TryGetValue has
                            // just reported the key absent.
                            if (!ret.TryGetValue(signalName, out pins))
                            {
                                pins = new List<string>();
                                ret.Add(signalName, pins);
                            }
                            ret[signalName].Add(AlphaPinNumber(pin));
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Public so callers can turn any part pin index, including nullable relation results, into
        /// pin number text.
        /// </summary>
        public string AlphaPinNumber(int? partPinIdx)
        {
            PdbString pName = Data[PdbData.PdbDataName.AlphaPinNumber] as PdbString;
            if (pName == null)
            {
                return string.Empty;
            }

            return pName.Value(partPinIdx);
        }

        /// <summary>
        /// Returns the raw PartPinList entry for the part, without the PartPinOrdinal relation.
        /// </summary>
        private int[] PartPinListByPart(int partIdx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.PartPinList] as PdbVector;
            if (lst == null)
            {
                return new int[0];
            }

            return lst.Value(partIdx);
        }

        /// <summary>
        /// Both sections must be present; if either is missing it returns an empty array. The
        /// ordinal-based pin methods then return nothing instead of falling back to the raw list.
        /// </summary>
        private int[] OrdinalPartPinListByPart(int partIdx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.PartPinList] as PdbVector;
            if (lst == null)
            {
                return new int[0];
            }

            PdbMap ordinalMap = Data[PdbData.PdbDataName.PartPinOrdinal] as PdbMap;
            if (ordinalMap == null)
            {
                return new int[0];
            }

            return lst.ValueByOrdinal(partIdx, ordinalMap);
        }

        /// <summary>
        /// Reads the SlotPins vector by part pin index. Used by the pin-detail, no-connect and
        /// supply methods.
        /// </summary>
        private int[] SlotPinListByPartPin(int partPinIdx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.SlotPins] as PdbVector;
            if (lst == null)
            {
                return new int[0];
            }

            return lst.Value(partPinIdx);
        }

        /// <summary>
        /// Same lookup as the public Slot method, used by the chain in PinDfnBySlotPin.
        /// </summary>
        private int? SlotBySlotPin(int slotPinIdx)
        {
            PdbMap map = Data[PdbData.PdbDataName.Slot] as PdbMap;
            if (map == null)
            {
                return null;
            }
            return map.Value(slotPinIdx);
        }

        /// <summary>
        /// Resolves a slot pin to its pin definition index. It goes from slot pin to slot, slot to
        /// gate definition, then through the gate's pin list, the gate's ordinal table and the slot
        /// pin's ordinal. Example: ordinal table {2, 0, 1} and slot pin ordinal 0 give pins[2].
        /// Returns null when a section is missing or the slot or gate has no value.
        /// </summary>
        private int? PinDfnBySlotPin(int slotPinIdx)
        {
            PdbVector lst = Data[PdbData.PdbDataName.PinDfnList] as PdbVector;
            PdbVector ordinals = Data[PdbData.PdbDataName.PinDfnOrdinals] as PdbVector;
            PdbMap slotOrdinal = Data[PdbData.PdbDataName.SlotPinOrdinal] as PdbMap;
            if (lst == null || ordinals == null || slotOrdinal == null)
            {
                return null;
            }
            int? slot = SlotBySlotPin(slotPinIdx);
            if (slot.HasValue)
            {
                int? gate = GateDfnBySlot(slot.Value);
                if (gate.HasValue)
                {
                    int[] pins = lst.Value(gate.Value);
                    int[] ordinal = ordinals.Value(gate.Value);
                    // pinOrdinal.Value throws InvalidOperationException if the SlotPinOrdinal
                    // relation gives null, and either array access throws if an ordinal is out of
                    // range. These cases throw rather than returning null.
                    int? pinOrdinal = slotOrdinal.Value(slotPinIdx);
                    return pins[ordinal[pinOrdinal.Value]];
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Reports the value of the pin definition's first Supply property, matched ignoring case.
        /// The out value is empty when the result is false, and properties that fail
        /// PropertyByPropertyIdx are skipped.
        /// </summary>
        private bool IsSignalPin(int pinDfnIdx, out string signalName)
        {
            signalName = string.Empty;
            PdbVector pinProperties = Data[PdbData.PdbDataName.PinProperties] as PdbVector;
            if (pinProperties == null)
            {
                return false;
            }

            int[] pinDfnProperties = pinProperties.Value(pinDfnIdx);

            if (pinDfnProperties != null)
            {
                foreach (int pinDfnProperty in pinDfnProperties)
                {
                    // key is non-empty whenever PropertyByPropertyIdx returns true, so Equals is
                    // never called on null.
                    if (PropertyByPropertyIdx(pinDfnProperty, out string key, out string type, out string value))
                    {
                        if (key.Equals("Supply", StringComparison.OrdinalIgnoreCase))
                        {
                            signalName = value;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan as IsSignalPin but for the Pin Type property; the out parameter carries the
        /// pin type text despite its name.
        /// </summary>
        private bool IsPinTypeDefined(int pinDfnIdx, out string signalName)
        {
            signalName = string.Empty;
            PdbVector pinProperties = Data[PdbData.PdbDataName.PinProperties] as PdbVector;
            if (pinProperties == null)
            {
                return false;
            }

            int[] pinDfnProperties = pinProperties.Value(pinDfnIdx);

            if (pinDfnProperties != null)
            {
                foreach (int pinDfnProperty in pinDfnProperties)
                {
                    if (PropertyByPropertyIdx(pinDfnProperty, out string key, out string type, out string value))
                    {
                        if (key.Equals("Pin Type", StringComparison.OrdinalIgnoreCase))
                        {
                            signalName = value;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True only when a Pin Type property has the value No connect, both compared ignoring
        /// case. Other pin types and missing properties give false.
        /// </summary>
        private bool IsNoConnectPin(int pinDfnIdx)
        {
            PdbVector pinProperties = Data[PdbData.PdbDataName.PinProperties] as PdbVector;
            if (pinProperties == null)
            {
                return false;
            }

            int[] pinDfnProperties = pinProperties.Value(pinDfnIdx);
            if (pinDfnProperties != null)
            {
                foreach (int pinDfnProperty in pinDfnProperties)
                {
                    if(PropertyByPropertyIdx(pinDfnProperty, out string key, out string type, out string value))
                    {
                        if (key.Equals("Pin Type", StringComparison.OrdinalIgnoreCase) 
                            && value.Equals("No connect", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Property lookup shared by part and pin properties. The PrpRegistry relation maps the
        /// property index to a key used for both the name and the type code. All five sections must
        /// be present; otherwise every output stays empty and false is returned.
        /// </summary>
        public bool PropertyByPropertyIdx(int propertyIdx, out string propName, out string propType, out string propValue)
        {
            propName = string.Empty;
            propType = string.Empty;
            propValue = string.Empty;
            PdbMap pinPropRegistry = Data[PdbData.PdbDataName.PrpRegistry] as PdbMap;
            PdbString pinPropNames = Data[PdbData.PdbDataName.PrpName] as PdbString;
            PdbMap pinPropOrdinals = Data[PdbData.PdbDataName.ValueIndex] as PdbMap;
            PdbString pinPropValues = Data[PdbData.PdbDataName.ValueText] as PdbString;
            PdbMap pinPropType = Data[PdbData.PdbDataName.ValueType] as PdbMap;
            if (pinPropRegistry == null || pinPropNames == null || pinPropOrdinals == null || pinPropValues == null || pinPropType == null)
            {
                return false;
            }

            int? key = pinPropRegistry.Value(propertyIdx);
            propName = pinPropNames.Value(key);
            propType = PropertyTypeToString(pinPropType.Value(key));
            // ValueIndex is keyed by the property index itself, not the registry key, so two
            // properties sharing a name can carry different values.
            propValue = pinPropValues.Value(pinPropOrdinals.Value(propertyIdx));
            // True only when name, type and value are all non-empty. A null type code gives null
            // type text and so false, while an unlisted code gives Unknown and passes.
            return !string.IsNullOrEmpty(propName) && !string.IsNullOrEmpty(propType) &&
                   !string.IsNullOrEmpty(propValue);
        }

        /// <summary>
        /// Codes 1, 2 and 3 map to Int, Real and Text. Null maps to null, and any other code,
        /// including 0 or a negative, maps to Unknown.
        /// </summary>
        private string PropertyTypeToString(int? type)
        {
            if (!type.HasValue)
            {
                return null;
            }

            switch (type.Value)
            {
                case 1: return "Int";
                case 2: return "Real";
                case 3: return "Text";
            }

            return "Unknown";
        }
    }
}
