/*
 * Typed views over sections of a parsed PDB file. Each object finds its section by its enum name
 * through PdbReader.FindSection, then reads items by index as strings, integers or integer arrays.
 * PdbData holds the found section and checks that it sits at the expected section number.
 * PdbString, PdbMap and PdbVector decode that section's items, and PdbVector can reorder an array
 * using a PdbMap of ordinals or a table of positions. A missing section is not an error: every
 * accessor then returns null or zero.
 */
namespace PdbExtractor
{
    public class PdbData
    {
        /// <summary>
        /// Each member's name is the key searched in the name table (section 0), compared
        /// case-insensitively, so renaming a member changes which section it binds to.
        /// </summary>
        public enum PdbDataName
        {
            // PDB_VIEW_PdbHeaderData
            PartNumber,
            PartName,
            PartLabel,
            PartSource,
            Description,
            RefDsgPrefix,
            TopCellName,
            BottomCellName,
            PartNameDefault,
            PartLabelDefault,
            PartTimestamp,
            PartFlagBits,
            DefaultSymDfn,
            PartPinList,
            SlotList,
            GateDfnList,
            SymDfnList,
            PartProperties,
            AlternateCellNameList,
            TypicalSlots,

            // PDB_VIEW_DesignData
            // PdbPhysicalDesignData
            SlotPinList,
            SlotOrdinal,
            SlotGateDfn,
            SlotID,
            SlotSwpCode,
            SlotSets,

            // PdbLogicalDesignData
            EquivalentSlotOrdinals,
            SetSlotOrdinals,
            SetToSwp,
            SetID,
            SetSwapCode,
            EquivalentSets,

            // PdbPhysicalPinDesignData
            AlphaPinNumber,
            PartPinOrdinal,
            SlotPins,
            SlotPinOrdinal,
            Slot,
            PartPin,

            // PdbLogicalPinDesignData
            GateDfnName,
            GateDfnOrdinal,
            PinDfnList,
            PinDfnOrdinals,
            PinDfnName,
            PinProperties,
            PinDfnOrdinal,
            PinDfnFlagBits,

            // PdbLogicalSymbolDesignData
            SymDfnName,
            SymbolProperties,
            SymGateList,
            SymPinList,
            SymGateOrdinal,
            SymGatePinList,
            SymGateDfn,
            SymPinName,
            SymPinOrdinal,

            PrpName,
            ValueType,
            StatusFlags,
            PrpRegistry,
            ValueIndex,
            ValueText
        }

        public enum PdbDataType
        {
            String,
            Map,
            Vector
        }

        /// <summary>
        /// Stays null when no reader is given or the name is not in the name table; every accessor
        /// checks for that first.
        /// </summary>
        protected PdbSection GoSection = null;
        protected int SectionIdx { get; }
        public PdbDataName DataName { get; }
        public string Name => System.Enum.GetName(typeof(PdbDataName), DataName);

        public virtual PdbDataType DataType { get; }


        /// <summary>
        /// Binds to the section whose name equals the enum name and throws if that section's number
        /// differs from sectionIdx, so a mismatched index is caught at construction. Example: a
        /// section found at number 33 while sectionIdx is 32 throws.
        /// </summary>
        public PdbData(PdbDataName dataName, int sectionIdx, PdbReader dataSource)
        {
            DataName = dataName;
            SectionIdx = sectionIdx;

            if (dataSource != null)
            {
                GoSection = dataSource.FindSection(Name);
                if (GoSection != null && GoSection.SectionNumber != sectionIdx)
                {
                    throw new System.InvalidOperationException("GoSection.SectionNumber != sectionIdx");
                }
            }
        }

        public int DataCount()
        {
            if (GoSection == null)
            {
                return 0;
            }

            return GoSection.Data.Count;
        }

        /// <summary>
        /// Returns the section's own dictionary rather than a copy, so changes made through it
        /// reach the section; null when unbound.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, PdbSection.DataItem> Data()
        {
            if (GoSection == null)
            {
                return null;
            }

            return GoSection.Data;
        }
    }

    class PdbString : PdbData
    {
        public override PdbDataType DataType => PdbDataType.String;

        public PdbString(PdbDataName dataName, int sectionIdx, PdbReader dataSource) : base(dataName, sectionIdx, dataSource)
        {
        }

        /// <summary>
        /// The index is the item index stored in the file, not a position; an absent index gives
        /// null, and NUL bytes are removed from the text.
        /// </summary>
        public string Value(int idx)
        {
            if (GoSection == null)
            {
                return null;
            }

            if (GoSection.Data.TryGetValue(idx, out PdbSection.DataItem item))
            {
                return item.AsString();
            }

            return null;
        }

        /// <summary>
        /// Same lookup, but a null index also gives null, so a result of PdbMap.Value can be passed
        /// straight in.
        /// </summary>
        public string Value(int? idx)
        {
            if (GoSection == null || !(idx is int value))
            {
                return null;
            }

            if (GoSection.Data.TryGetValue(value, out PdbSection.DataItem item))
            {
                return item.AsString();
            }

            return null;
        }
    }

    public class PdbMap : PdbData
    {
        public override PdbDataType DataType => PdbDataType.Map;

        public PdbMap(PdbDataName dataName, int sectionIdx, PdbReader dataSource) : base(dataName, sectionIdx, dataSource)
        {
        }

        /// <summary>
        /// Reads a 4-byte item as an integer; an item of any other length makes AsInteger throw,
        /// while an absent index gives null.
        /// </summary>
        public int? Value(int idx)
        {
            if (GoSection == null)
            {
                return null;
            }

            if (GoSection.Data.TryGetValue(idx, out PdbSection.DataItem item))
            {
                return item.AsInteger();
            }

            return null;
        }
        public int? Value(int? idx)
        {
            if (GoSection == null || !(idx is int value))
            {
                return null;
            }

            if (GoSection.Data.TryGetValue(value, out PdbSection.DataItem item))
            {
                return item.AsInteger();
            }

            return null;
        }
    }

    class PdbVector : PdbData
    {
        public override PdbDataType DataType => PdbDataType.Vector;

        public PdbVector(PdbDataName dataName, int sectionIdx, PdbReader dataSource) : base(dataName, sectionIdx, dataSource)
        {
        }

        /// <summary>
        /// The stored table begins with its element count, because ReadVariableSizeData keeps that
        /// word, so it is dropped here. Example: bytes holding 3, 10, 11, 12 give [10, 11, 12].
        /// </summary>
        public int[] Value(int idx)
        {
            if (GoSection == null)
            {
                return null;
            }

            if (GoSection.Data.TryGetValue(idx, out PdbSection.DataItem item))
            {
                int[] t = item.AsInt32Table();

                int[] result = new int[t.Length - 1];
                for (int i = 0; i < t.Length - 1; ++i)
                {
                    result[i] = t[i + 1];
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Without a map this is the same as Value. With one, each element is looked up as a key in
        /// the map, and the elements come back sorted by the ordinal found. Example: elements [10,
        /// 11, 12] with 10→2, 11→0, 12→1 give [11, 12, 10]. Elements without an ordinal are
        /// dropped, and two elements with the same ordinal make SortedDictionary.Add throw.
        /// </summary>
        public int[] ValueByOrdinal(int idx, PdbMap ordinal)
        {
            if (GoSection == null)
            {
                return null;
            }

            if (GoSection.Data.TryGetValue(idx, out PdbSection.DataItem item))
            {
                int[] t = item.AsInt32Table();

                if(ordinal == null)
                {
                    int[] result = new int[t.Length - 1];
                    for (int i = 0; i < t.Length - 1; ++i)
                    {
                        result[i] = t[i + 1];
                    }

                    return result;
                }
                else
                {
                    System.Collections.Generic.SortedDictionary<int, int> dict
                        = new System.Collections.Generic.SortedDictionary<int, int>();

                    for (int i = 0; i < t.Length - 1; ++i)
                    {
                        int? ord = ordinal.Value(t[i + 1]);
                        if(ord != null)
                        {
                            dict.Add((int)ord, t[i + 1]);
                        }
                    }

                    int[] result = new int[dict.Count];
                    int flag = 0;
                    // SortedDictionary enumerates in ascending key order, which produces the
                    // ordinal order.
                    foreach(var x in dict)
                    {
                        result[flag] = x.Value;
                        ++flag;
                    }
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Picks elements by zero-based position, shifted by one past the leading count word.
        /// Example: table 3, a, b, c with ordinal [2, 0] gives [c, a].
        /// </summary>
        public int[] ValueByOrdinalTable(int idx, int[] ordinal)
        {
            if (GoSection == null)
            {
                return null;
            }

            if (GoSection.Data.TryGetValue(idx, out PdbSection.DataItem item))
            {
                int[] t = item.AsInt32Table();

                int[] result = new int[ordinal.Length];
                for (int i = 0; i < ordinal.Length; ++i)
                {
                    if(ordinal[i] + 1 > t.Length)
                    {
                        throw new System.InvalidOperationException("ordinal.Length == table.Length - 1");
                    }
                    result[i] = t[ordinal[i] + 1];
                }

                return result;
            }

            return null;
        }
    }

}
