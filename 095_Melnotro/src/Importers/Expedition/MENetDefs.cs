/*
 * Builds a table of nets from the "NetName" section, placing each net at the slot equal to its
 * index in the file, then adds them to a board, logs their rule values and answers lookups by name
 * or index. CreateNets must run first, since it sizes and fills the array the other methods read.
 * ImportToAD, WriteRulesToLog, FindNetByName and GetADNetByIndex all walk from slot 1, so slot 0
 * is never used by them. ImportToAD stores each created board net back on its entry, which is what
 * GetADNetByIndex later returns.
 */
namespace Melnotro.Importers.Expedition;

public static class MENetDefs
{
    public class TMENetDefs
    {
        /// <summary>
        /// Wraps this instance so the Items indexer reads and writes the same fNets array as this
        /// class's own indexer.
        /// </summary>
        private _Items items;

        /// <summary>
        /// Starts empty, so every loop over it does nothing until CreateNets has filled it.
        /// </summary>
        private MENet.TMENet[] fNets = Array.Empty<MENet.TMENet>();

        public TMENetDefs()
        {
            items = new _Items(this);
        }

        public void CreateNets(MEReader.TMEReader mEReaderLayout)
        {
            var mESectionList = mEReaderLayout.FindSection("NetName");
            // A missing or empty section leaves fNets exactly as it was, including any nets from
            // an earlier call.
            if (MEReader.IsSectionEmpty(mESectionList))
                return;

            List<MEReader.TDataItem> mEDataItemList = mESectionList.Data;
            // Stays -1 when no index is valid, so InitializeNets resizes the array to length 0.
            // With indices 1, 3 and 7 it ends at 7, giving an array of length 8.
            int maxNetIndex = -1;
            foreach (var dataItem in mEDataItemList)
            {
                int index = dataItem.FIndex;
                // Negative indices and indices at or above the upper bound are ignored, so
                // maxNetIndex + 1 cannot exceed the limit on array length.
                if (index >= 0 && index < 0x7FFFFFC7 /* Array.MaxLength (not on net48) */ && index > maxNetIndex)
                    maxNetIndex = index;
            }
            InitializeNets(maxNetIndex);

            // The progress range is Count - 1, and every item advances it by one, including
            // skipped ones, so the bar always reaches its end.
            TranslateUtils.Gv_Handler.PercentBegin(mEDataItemList.Count - 1);
            TranslateUtils.Gv_Handler.StatusText1 = "Analyzing Nets...";
            for (int i = 0; i <= mEDataItemList.Count - 1; i++)
            {
                var netName = mEDataItemList[i].AsString();
                int netIndex = mEDataItemList[i].FIndex;
                // An index that did not count toward the size is skipped here. When two items
                // share an index, the later one overwrites the earlier slot.
                if (netIndex < 0 || netIndex >= fNets.Length)
                {
                    TranslateUtils.Gv_Handler.PercentInc(1);
                    continue;
                }

                var netItem = new MENet.TMENet(netIndex, netName);
                fNets[netIndex] = netItem;

                TranslateUtils.Gv_Handler.PercentInc(1);
            }

            TranslateUtils.Gv_Handler.PercentEnd();
        }

        public void ImportToAD(RT_PCB.IPCB_Board board)
        {
            TranslateUtils.Gv_Handler.StatusText1 = "Create nets...";

            TranslateUtils.Gv_Handler.PercentBegin(fNets.Length - 1);
            // Slots start at 1, and progress advances only for non-null slots, so empty slots
            // leave the bar short of its end.
            for (int i = 1; i <= fNets.Length - 1; i++)
            {
                var netItem = fNets[i];
                if (netItem != null)
                {
                    var adNet = netItem.Translate();
                    // When Translate returns null, nothing is added to the board and ADNet keeps
                    // its previous value.
                    if (adNet != null)
                    {
                        board.AddPCBObject(adNet);
                        netItem.ADNet = adNet;
                    }

                    TranslateUtils.Gv_Handler.StatusText1 = "Create net : " + i + "/" + (fNets.Length - 1);
                    TranslateUtils.Gv_Handler.PercentInc(1);
                }
            }

            TranslateUtils.Gv_Handler.PercentEnd();
        }

        public void WriteRulesToLog()
        {
            var currentSection = TranslateUtils.GetLogSection();
            var netRuleSection = currentSection.AddSubSection("Net Rules:");

            for (int i = 1; i <= fNets.Length - 1; i++)
            {
                var netItem = fNets[i];
                // Empty slots and the net named "(Net0)" get no log section.
                if (netItem != null && !string.Equals(netItem.Name, "(Net0)"))
                {
                    var curNetSection = netRuleSection.AddSubSection("Net " + netItem.Name);
                    // uint.MaxValue marks an unset via limit. Any other value is logged after a
                    // cast to int.
                    if (netItem.MaxNumVias != uint.MaxValue)
                        curNetSection.AddLogMessage("Max Vias                 : " + (int) netItem.MaxNumVias);
                    // Each string rule is written only when it is neither null nor empty, so a net
                    // with no rules gets a section with no messages.
                    if (netItem.MinLengthStr != null && netItem.MinLengthStr != "")
                        curNetSection.AddLogMessage("Min Net Length           : " + netItem.MinLengthStr);
                    if (netItem.MaxLengthStr != null && netItem.MaxLengthStr != "")
                        curNetSection.AddLogMessage("Max Net Length           : " + netItem.MaxLengthStr);
                    if (netItem.MinDelayStr != null && netItem.MinDelayStr != "")
                        curNetSection.AddLogMessage("Min Delay                : " + netItem.MinDelayStr);
                    if (netItem.MaxDelayStr != null && netItem.MaxDelayStr != "")
                        curNetSection.AddLogMessage("Max Delay                : " + netItem.MaxDelayStr);
                    if (netItem.MaxLengthPercentManhattanStr != null && netItem.MaxLengthPercentManhattanStr != "")
                        curNetSection.AddLogMessage("Max Length (% Manhattan) : " + netItem.MaxLengthPercentManhattanStr);
                    if (netItem.MatchSetNumStr != null && netItem.MatchSetNumStr != "")
                        curNetSection.AddLogMessage("Match Set Number         : " + netItem.MatchSetNumStr);
                    if (netItem.MatchSetToleraceStr != null && netItem.MatchSetToleraceStr != "")
                        curNetSection.AddLogMessage("Match Set Tolerance      : " + netItem.MatchSetToleraceStr);
                    if (netItem.MatchSetDelayStr != null && netItem.MatchSetDelayStr != "")
                        curNetSection.AddLogMessage("Match Set Delay          : " + netItem.MatchSetDelayStr);
                    if (netItem.DiffPairNumStr != null && netItem.DiffPairNumStr != "")
                        curNetSection.AddLogMessage("Diff Pair Number         : " + netItem.DiffPairNumStr);
                    if (netItem.DiffPairToleraceStr != null && netItem.DiffPairToleraceStr != "")
                        curNetSection.AddLogMessage("Diff Pair Tolerance      : " + netItem.DiffPairToleraceStr);
                    if (netItem.DiffPairDelayStr != null && netItem.DiffPairDelayStr != "")
                        curNetSection.AddLogMessage("Diff Pair Delay          : " + netItem.DiffPairDelayStr);
                    if (netItem.MaxCrosstalkStr != null && netItem.MaxCrosstalkStr != "")
                        curNetSection.AddLogMessage("Max Crosstlalk           : " + netItem.MaxCrosstalkStr);
                    if (netItem.MaxStubLengthStr != null && netItem.MaxStubLengthStr != "")
                        curNetSection.AddLogMessage("Max Stub Length          : " + netItem.MaxStubLengthStr);
                    if (netItem.SupplyVoltageStr != null && netItem.SupplyVoltageStr != "")
                        curNetSection.AddLogMessage("Supply Voltage           : " + netItem.SupplyVoltageStr);
                }
            }

            // Sets the log section back to the one read on entry, after the subsections have been
            // added.
            TranslateUtils.SetLogSection(currentSection);
        }

        /// <summary>
        /// Does a linear, case-sensitive ordinal search from slot 1 and returns the first match.
        /// Returns null when no net matches or CreateNets has not yet filled the array.
        /// </summary>
        public MENet.TMENet? FindNetByName(string netName)
        {
            MENet.TMENet? result = null;
            for (int i = 1; i <= fNets.Length - 1; i++)
            {
                var netItem = fNets[i];
                if (netItem != null && string.Equals(netItem.Name, netName))
                {
                    result = netItem;
                    break;
                }
            }
            return result;
        }

        public RT_PCB.IPCB_Net? GetADNetByIndex(int netIndex)
        {
            // Slot 0 and out-of-range indices return null. A valid slot also yields null if it is
            // empty or ImportToAD has not yet set its ADNet.
            if (netIndex < 1 || netIndex > fNets.Length - 1)
            {
                return null;
            }
            var netItem = fNets[netIndex];
            return netItem != null ? netItem.ADNet : null;
        }

        /// <summary>
        /// Returns the field by reference, so callers work with this instance's wrapper rather than
        /// a copy.
        /// </summary>
        public ref _Items Items => ref items;

        /// <summary>
        /// Has no range check of its own, so an index outside the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public MENet.TMENet? this[int index]
        {
            get => Get(index);
            set => Put(index, value);
        }

        private void InitializeNets(int maxNetIndex)
        {
            // Array.Resize keeps existing elements, so the loop clears every slot. Otherwise a
            // second CreateNets call would leave nets from the first.
            Array.Resize(ref fNets, maxNetIndex + 1);
            for (int i = 0; i <= fNets.Length - 1; i++)
            {
                fNets[i] = null;
            }
        }

        private MENet.TMENet? Get(int index)
        {
            return fNets[index];
        }

        private void Put(int index, MENet.TMENet? net)
        {
            fNets[index] = net;
        }

        /// <summary>
        /// Forwards its indexer to the owning instance's Get and Put, so it shares the owner's
        /// array and its lack of range checks.
        /// </summary>
        public struct _Items
        {
            private readonly TMENetDefs outer;

            public _Items(TMENetDefs outer)
            {
                this.outer = outer;
            }

            public MENet.TMENet? this[int index]
            {
                get => outer.Get(index);
                set => outer.Put(index, value);
            }
        }
    }
}
