/*
 * Builds the table of Expedition pins from the layout file and later creates the pads still held
 * in it on the board. CreatePins reads PinName first, which sizes the index-addressed array and
 * creates the pins; the other readers only fill pins that exist and skip unknown indexes.
 * TMEPcbCellDefs.ReadCmpPins takes the pins that belong to components out of this table through
 * the indexer and sets their slots to null. ImportToAD here therefore adds only the pins left in
 * the table, and only those that have a padstack.
 */
using Melnotro.Importers.Common;
using Melnotro.Importers.Common.Basic;
using Melnotro.Importers.Common.Collections;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Common.Extensions;

using ALB = Basic;


namespace Melnotro.Importers.Expedition;

public static class MEPcbPinDefs
{
    public class TMEPcbPinDefs
    {
        /// <summary>
        /// Pins indexed by FIndex; a slot holds null when no PinName entry filled it or when a cell
        /// took its pin.
        /// </summary>
        private MEPin.TMEPin[] fPins = Array.Empty<MEPin.TMEPin>();

        /// <summary>
        /// Array.Resize keeps existing entries, so the loop clears every slot; a maxPinIndex of 0
        /// still leaves one slot.
        /// </summary>
        private void InitializePins(int maxPinIndex)
        {
            Array.Resize(ref fPins, maxPinIndex + 1);
            for (int i = 0; i <= fPins.Length - 1; ++i)
                fPins[i] = null;
        }

        /// <summary>
        /// Unchecked: an out-of-range index throws here, while PinAt returns null.
        /// </summary>
        private MEPin.TMEPin Get(int index)
        {
            return fPins[index];
        }

        private MEPin.TMEPin PinAt(int index)
        {
            return index >= 0 && index < fPins.Length ? fPins[index] : null;
        }

        private void Put(int index, MEPin.TMEPin text)
        {
            fPins[index] = text;
        }

        private void ReadPinName(MEReader.TMEReader mEReaderLayout)
        {
            MEReader.TSection section = mEReaderLayout.FindSection("PinName");
            if (MEReader.IsSectionEmpty(section)) return;
            MEPin.TMEPin pin;
            string name;
            int i;

            var secData = section.Data;
            // Starts at 0, so negative indexes never shrink the array and it always has at least
            // one slot.
            int maxIndex = 0;
            for (int j = 0; j <= secData.Count - 1; ++j)
                maxIndex = Math.Max(maxIndex, secData[j].FIndex);
            InitializePins(maxIndex);
            for (int j = 0; j <= secData.Count - 1; ++j)
            {
                i = secData[j].FIndex;
                if (i < 0) continue;
                name = secData[j].AsString();
                pin = new MEPin.TMEPin();
                pin.SetPinName(name);
                fPins[i] = pin;
            }
        }

        private void ReadPinLocation(MEReader.TMEReader mEReaderLayout)
        {
            MEReader.TSection section = mEReaderLayout.FindSection("PinLocation");
            if (MEReader.IsSectionEmpty(section)) return;
            int i;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                MEPin.TMEPin pin = PinAt(i);
                if (pin == null) continue;
                pin.Location = section.Data[j].AsCoordPoint();
            }
        }

        private void ReadPinRotation(MEReader.TMEReader mEReaderLayout)
        {
            MEReader.TSection section = mEReaderLayout.FindSection("PinRotation");
            if (MEReader.IsSectionEmpty(section)) return;
            int i;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                MEPin.TMEPin pin = PinAt(i);
                if (pin == null) continue;
                pin.Rotation = section.Data[j].AsInteger();
            }
        }

        private void ReadPinAttribute(MEReader.TMEReader mEReaderLayout)
        {
            MEReader.TSection section = mEReaderLayout.FindSection("PinAttributes");
            if (MEReader.IsSectionEmpty(section)) return;
            int i;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                MEPin.TMEPin pin = PinAt(i);
                if (pin == null) continue;
                pin.Attributes = section.Data[j].AsInteger();
            }
        }

        private void ReadPinNet(MEReader.TMEReader mEReaderLayout, MENetDefs.TMENetDefs netDefs)
        {
            MEReader.TSection section = mEReaderLayout.FindSection("Net");
            if (MEReader.IsSectionEmpty(section)) return;
            int i, netIndex;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                MEPin.TMEPin pin = PinAt(i);
                if (pin == null) continue;
                netIndex = section.Data[j].AsInteger();
                // The netDefs indexer is called with the index as read, and the pin keeps only the
                // net's name; ImportToAD looks the net up again by that name.
                pin.NetName = netDefs[netIndex].Name;
            }
        }

        /// <summary>
        /// Builds an index-to-name table from OriginalPadStackName, sized to the largest FIndex +
        /// 1; when the section is empty the table stays null.
        /// </summary>
        private void ReadPadstackNameTable(MEReader.TMEReader mEReaderLayout, ref string[] padstackNameTable)
        {
            MEReader.TSection section = mEReaderLayout.FindSection("OriginalPadStackName");
            if (MEReader.IsSectionEmpty(section)) return;
            int maxIndex = 0;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
                maxIndex = Math.Max(maxIndex, section.Data[j].FIndex);
            Array.Resize(ref padstackNameTable, maxIndex + 1);
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                int i = section[j].FIndex;
                if (i < 0) continue;
                padstackNameTable[i] = section.Data[j].AsString();
            }
        }

        private void ReadPinCurrentPadstack(MEReader.TMEReader mEReaderLayout,
            MEPadstack.TMEPadstackDefs padstackDefs)
        {
            MEReader.TSection section;
            MEPin.TMEPin pin;
            int padstackNameIndex;
            string[] padstackNameTable = null;
            ReadPadstackNameTable(mEReaderLayout, ref padstackNameTable);
            section = mEReaderLayout.FindSection("PinCurrentPadStack");
            if (MEReader.IsSectionEmpty(section)) return;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                int i = section[j].FIndex;
                pin = PinAt(i);
                if (pin == null) continue;
                string tmp_Name;
                padstackNameIndex = section.Data[j].AsInteger();
                // An index of 0, a negative index, one beyond the table, or a missing table leaves
                // the pin without a padstack, and ImportToAD then skips that pin.
                if (padstackNameIndex != 0 && padstackNameTable != null &&
                    padstackNameIndex > 0 && padstackNameIndex < padstackNameTable.Length)
                {
                    tmp_Name = padstackNameTable[padstackNameIndex];
                    // padstackDefs may be null
                    pin.Padstack = padstackDefs?.FindPadstackByName(tmp_Name);
                    // Marks the padstack as referenced by at least one pin.
                    if (pin.Padstack != null)
                        pin.Padstack.IsUsed = true;
                }
            }
        }

        private void ReadPinProps(MEReader.TMEReader mEReaderLayout, MEPropDefs.TMEPropDefs propDefs)
        {
            MEReader.TSection section;
            int i;
            int propIndex;
            MEPin.TMEPin pin;
            int[] indexArray = null;
            section = mEReaderLayout.FindSection("PinProps");
            if (MEReader.IsSectionEmpty(section)) return;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                pin = PinAt(i);
                if (pin == null) continue;
                section[j].AsIntegerArray(out indexArray);
                for (int k = 0; k <= indexArray.Length - 1; ++k)
                {
                    propIndex = indexArray[k];
                    pin.AddProp(propDefs[propIndex]);
                    // The prop moves to the pin and its slot is cleared, as cells do with their
                    // props, so each prop has a single owner.
                    propDefs[propIndex] = null;
                }
            }
        }

        public TMEPcbPinDefs()
        {
            TMEPcbPinDefsInit();
        }

        /// <summary>
        /// Must run before TMEPcbCellDefs.CreateCells, which takes pins from this table by index.
        /// </summary>
        public void CreatePins(MEReader.TMEReader mEReaderLayout, MENetDefs.TMENetDefs netDefs,
            MEPropDefs.TMEPropDefs propDefs, MEPadstack.TMEPadstackDefs padstackDefs)
        {
            TranslateUtils.Gv_Handler.PercentBegin(7);
            TranslateUtils.Gv_Handler.StatusText1 = "Analyzing Pins...";
            // PinName comes first: it sizes fPins and creates the pins that the other readers
            // fill.
            ReadPinName(mEReaderLayout);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadPinLocation(mEReaderLayout);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadPinRotation(mEReaderLayout);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadPinAttribute(mEReaderLayout);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadPinNet(mEReaderLayout, netDefs);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadPinProps(mEReaderLayout, propDefs);
            TranslateUtils.Gv_Handler.PercentInc(1);
            // Also reads OriginalPadStackName to map padstack indexes to names.
            ReadPinCurrentPadstack(mEReaderLayout, padstackDefs);
            TranslateUtils.Gv_Handler.PercentInc(1);
            TranslateUtils.Gv_Handler.PercentEnd();
        }

        /// <summary>
        /// Translates each remaining pin that has a padstack, from index 1 on, into pads. One pin
        /// may yield several pads, and each is added to the board, with the pin's net when a net of
        /// that name is found.
        /// </summary>
        public void ImportToAD(RT_PCB.IPCB_Board board, MELayerDefs.TMELayerDefs layerDefs,
            MENetDefs.TMENetDefs netDefs, MEGraphicDefs.TMEGraphicDefs graphicDefs)
        {
            TranslateUtils.Gv_Handler.StatusText1 = "Importing Pins...";
            TranslateUtils.Gv_Handler.PercentBegin(fPins.Length - 1);
            // mimic for-loop
            {
                MEPin.TMEPin pin;
                List<RT_PCB.IPCB_Pad> lst;
                MENet.TMENet net;
                int i = 1;
                for (; i <= fPins.Length - 1; i++)
                {
                    pin = fPins[i];
                    if (pin != null && pin.Padstack != null)
                    {
                        lst = pin.TranslateToPad(layerDefs, graphicDefs);
                        if (lst.Count > 0)
                        {
                            net = netDefs.FindNetByName(pin.NetName);
                            for (int k = 0, loopTo = lst.Count; k < loopTo; ++k)
                            {
                                if (net is not null)
                                    lst[k].SetState_Net(net.ADNet);
                                board.AddPCBObject(lst[k]);
                            }

                            // Set pad template name if only one pad
                            if (lst.Count == 1 && MEImporterFile.Gv_Options.HandlePadViaTemplateNames)
                                ImporterUtil.UpdateTemplateName(board.GetState_PadViaLibrary(), lst[0], pin.Padstack.Name);
                        }

                        // Progress advances only for pins with a padstack, so it can stop short of
                        // the range set above.
                        TranslateUtils.Gv_Handler.PercentInc(1);
                    }
                }
            }
            TranslateUtils.Gv_Handler.PercentEnd();
        }

        /// <summary>
        /// Lowers minX and minY to the smallest pin location without resetting them first, so
        /// callers pass in starting values, such as those from the cells' MinXY.
        /// </summary>
        public void MinXY(ref int minX, ref int minY)
        {
            // mimic for-loop
            {
                MEPin.TMEPin pin;
                int i = 1;
                for (; i <= fPins.Length - 1; i++)
                {
                    pin = fPins[i];
                    if (pin != null)
                    {
                        if (pin.Location.x < minX)
                        {
                            minX = pin.Location.x;
                        }

                        if (pin.Location.y < minY)
                        {
                            minY = pin.Location.y;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Highest pin index; ReadCmpPins uses it to skip out-of-range pin indexes, and it is -1
        /// while the table is empty.
        /// </summary>
        public int MaxPinIndex()
        {
            return fPins.Length - 1;
        }

        #region TMEPcbPinDefs (Array)

        /// <summary>
        /// By-reference array view over Get and Put, created in TMEPcbPinDefsInit from the
        /// constructor.
        /// </summary>
        public ref _Items Items => ref items;
        private _Items items;

        // Indexers

        public MEPin.TMEPin this[int index]
        {
            get => Get(index);
            set => Put(index, value);
        }

        public struct _Items
        {
            readonly TMEPcbPinDefs outer;

            public _Items(TMEPcbPinDefs outer)
            {
                this.outer = outer;
            }

            public MEPin.TMEPin this[int index]
            {
                get => outer.Get(index);
                set => outer.Put(index, value);
            }
        }

        #endregion

        protected void TMEPcbPinDefsInit()
        {
            items = new _Items(this);
        }
    }
}
