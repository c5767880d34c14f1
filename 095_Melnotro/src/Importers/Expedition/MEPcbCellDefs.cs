/*
 * Builds the table of placed components (cells) for an Expedition layout import and then creates
 * them on a board. CreateCells first reads the CmpCellName section, which sizes an index-addressed
 * array and creates one cell per entry. The later section readers only fill cells that already
 * exist and skip indexes that have no cell. Pins, graphics and props are moved out of their own
 * def tables into the owning cell, and Value and Height text comes from the parts database,
 * matched by part number. ImportToAD then turns each cell into a component, adds it to the board
 * and applies pin fixups loaded from CSV files.
 */
using Melnotro.Importers.Common;
using Melnotro.Importers.Common.Extensions;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Common.Collections;
using ALB = Basic;


namespace Melnotro.Importers.Expedition;

public static partial class MEPcbCellDefs
{
    /// <summary>
    /// Bit masks tested against the CmpAttributes integer in ReadCmpAttributes; a value with the
    /// 0x4000 bit clear marks the cell as deleted.
    /// </summary>
    private const short cExistedMask = 0x4000;
    private const short cPushedMask = 0x2000;
    private const short cLockedMask = 0x1000;
    private const short cFixedMask = 0x0800;

    public partial class TMEPcbCellDefs
    {
        /// <summary>
        /// Cells indexed by their FIndex from the layout file; slots with no name entry stay null,
        /// and the array is empty until CreateCells runs.
        /// </summary>
        private MEPcbCell.TMEPcbCell[] fCells = Array.Empty<MEPcbCell.TMEPcbCell>();
        /// <summary>
        /// Folder of the parts database file, set in CreateCells; LoadFixups uses its parent folder
        /// when no fixup path is configured.
        /// </summary>
        private string fCurrentDir = "";

        /// <summary>
        /// Unchecked access used by the indexers: an index outside the array throws here, while
        /// CellAt returns null.
        /// </summary>
        private MEPcbCell.TMEPcbCell Get(int index)
        {
            return fCells[index];
        }

        private void Put(int index, MEPcbCell.TMEPcbCell text)
        {
            fCells[index] = text;
        }

        /// <summary>
        /// Bounds-checked lookup used by every section reader after the names; returns null for
        /// out-of-range or empty slots, so stray section entries are skipped.
        /// </summary>
        private MEPcbCell.TMEPcbCell CellAt(int index)
        {
            return index >= 0 && index < fCells.Length ? fCells[index] : null;
        }

        /// <summary>
        /// Array.Resize keeps existing entries, so the loop clears every slot, discarding earlier
        /// cells; a maxCellIndex of 0 still gives one slot.
        /// </summary>
        private void InitializeCells(int maxCellIndex)
        {
            Array.Resize(ref fCells, maxCellIndex + 1);
            for (int i = 0; i <= fCells.Length - 1; ++i)
                fCells[i] = null;
        }

        private void ReadCmpCellNames(MEReader.TMEReader mEReaderLayout)
        {
            int i;
            MEPcbCell.TMEPcbCell cell;
            MEReader.TSection section = mEReaderLayout.FindSection("CmpCellName");
            if (MEReader.IsSectionEmpty(section)) return;
            var secData = section.Data;
            // Starts at 0, so negative indexes never shrink the array; for example, indexes 1, 4
            // and 2 give an array of five slots.
            int maxIndex = 0;
            for (int j = 0; j <= secData.Count - 1; ++j)
                maxIndex = Math.Max(maxIndex, secData[j].FIndex);
            InitializeCells(maxIndex);
            for (int j = 0; j <= secData.Count - 1; ++j)
            {
                string name = secData[j].AsString();
                i = secData[j].FIndex;
                // A negative index has no slot, so the entry is dropped.
                if (i < 0) continue;
                cell = new MEPcbCell.TMEPcbCell(name);
                fCells[i] = cell;
            }
        }

        private void ReadCmpLocations(MEReader.TMEReader mEReaderLayout)
        {
            MEReader.TSection section = mEReaderLayout.FindSection("CmpLocation");
            if (MEReader.IsSectionEmpty(section)) return;
            int i;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                MEPcbCell.TMEPcbCell cell = CellAt(i);
                if (cell == null) continue;
                cell.Location = section[j].AsCoordPoint();
            }
        }

        private void ReadCmpRotations(MEReader.TMEReader mEReaderLayout)
        {
            MEReader.TSection section = mEReaderLayout.FindSection("CmpRotation");
            if (MEReader.IsSectionEmpty(section)) return;
            int i;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                MEPcbCell.TMEPcbCell cell = CellAt(i);
                if (cell == null) continue;
                cell.Rotation = section[j].AsInteger();
            }
        }

        private void ReadCmpAttributes(MEReader.TMEReader mEReaderLayout)
        {
            MEReader.TSection section = mEReaderLayout.FindSection("CmpAttributes");
            if (MEReader.IsSectionEmpty(section)) return;
            int i;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                MEPcbCell.TMEPcbCell cell = CellAt(i);
                if (cell == null) continue;
                // Each flag is one bit of the same integer; for example, 0x6800 sets Pushed and
                // Fixed, leaves Locked false, and because 0x4000 is set the cell is not Deleted.
                cell.Pushed = (section[j].AsInteger() & cPushedMask) == cPushedMask;
                cell.Locked = (section[j].AsInteger() & cLockedMask) == cLockedMask;
                cell.Fixed = (section[j].AsInteger() & cFixedMask) == cFixedMask;
                cell.Deleted = (section[j].AsInteger() & cExistedMask) == 0;
            }
        }

        private void ReadCmpType(MEReader.TMEReader mEReaderLayout)
        {
            MEReader.TSection section = mEReaderLayout.FindSection("CmpType");
            if (MEReader.IsSectionEmpty(section)) return;
            int i;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                MEPcbCell.TMEPcbCell cell = CellAt(i);
                if (cell == null) continue;
                cell.CompType = section[j].AsInteger();
            }
        }

        private void ReadCmpPins(MEReader.TMEReader mEReaderLayout, MEPcbPinDefs.TMEPcbPinDefs pinDefs)
        {
            MEReader.TSection section;
            int i;
            int pinIndex;
            MEPcbCell.TMEPcbCell cell;
            int[] indexArray = null;
            section = mEReaderLayout.FindSection("CmpPins");
            if (MEReader.IsSectionEmpty(section)) return;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                cell = CellAt(i);
                if (cell == null) continue;
                // The entry holds the indexes of the pins that belong to this cell.
                section[j].AsIntegerArray(out indexArray);
                for (int k = 0; k <= indexArray.Length - 1; ++k)
                {
                    pinIndex = indexArray[k];
                    // Pin indexes outside the pin table are skipped.
                    if (pinIndex < 0 || pinIndex > pinDefs.MaxPinIndex()) continue;
                    cell.AddPin(pinDefs[pinIndex]);
                    // Clearing the slot moves ownership to the cell, so the pin table's own
                    // ImportToAD no longer sees this pin; a second cell listing the same index
                    // would receive null.
                    pinDefs[pinIndex] = null;
                }
            }
        }

        private void ReadCmpInstanceGfxs(MEReader.TMEReader mEReaderLayout, MEGraphicDefs.TMEGraphicDefs graphicDefs)
        {
            MEReader.TSection section;
            int i;
            int graphicsIndex;
            MEPcbCell.TMEPcbCell cell;
            int[] indexArray = null;
            section = mEReaderLayout.FindSection("CmpInstanceGfxs");
            if (MEReader.IsSectionEmpty(section)) return;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                cell = CellAt(i);
                if (cell == null) continue;
                section[j].AsIntegerArray(out indexArray);
                for (int k = 0; k <= indexArray.Length - 1; ++k)
                {
                    graphicsIndex = indexArray[k];
                    cell.AddGraphic(graphicDefs[graphicsIndex]);
                    // The slot is cleared after the hand-over, as in ReadCmpPins, so the graphic
                    // is owned by this cell alone.
                    graphicDefs[graphicsIndex] = null;
                }
            }
        }

        private void ReadCmpProps(MEReader.TMEReader mEReaderLayout, MEPropDefs.TMEPropDefs propDefs)
        {
            MEReader.TSection section;
            int i;
            int propIndex;
            MEPcbCell.TMEPcbCell cell;
            int[] indexArray = null;
            section = mEReaderLayout.FindSection("CmpProps");
            if (MEReader.IsSectionEmpty(section)) return;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section[j].FIndex;
                cell = CellAt(i);
                if (cell == null) continue;
                section[j].AsIntegerArray(out indexArray);
                for (int k = 0; k <= indexArray.Length - 1; ++k)
                {
                    propIndex = indexArray[k];
                    cell.AddProp(propDefs[propIndex]);
                    propDefs[propIndex] = null;
                }
            }
        }

        /// <summary>
        /// Resolves a property's text in two steps: the ValueIndex item keyed by prpIndex holds an
        /// integer that is the key of the ValueText item. Returns an empty string when either
        /// lookup finds nothing.
        /// </summary>
        private string ReadCellValue(int prpIndex, MEReader.TSection valueIndex, MEReader.TSection valueText)
        {
            MEReader.TDataItem valueItem, textItem;
            int textItemIndex;
            string result = "";
            valueItem = valueIndex.FindDataItemByIndex(prpIndex);
            if (valueItem == null) return result;
            textItemIndex = valueItem.AsInteger();
            textItem = valueText.FindDataItemByIndex(textItemIndex);
            if (textItem == null) return result;
            result = textItem.AsString();
            return result;
        }

        /// <summary>
        /// Sets Value and Height on one cell from the part at partIndex. The PartProperties item
        /// for that part lists property indexes; each is mapped to a property ID through
        /// PrpRegistry and compared with the IDs found by GetPrpIDs. Returns with no change if any
        /// of the four sections is empty or the part has no entry.
        /// </summary>
        private void ReadPartProperties(MEReader.TMEReader mEReaderPartsDB, int partIndex, int prpValueID,
            int prpHeightID, MEPcbCell.TMEPcbCell cell)
        {
            MEReader.TSection section, prpRegistry, valueIndex, valueText;
            MEReader.TDataItem dataItem;
            int[] prpArray = null;
            int prpID, prpIndex;
            section = mEReaderPartsDB.FindSection("PartProperties");
            prpRegistry = mEReaderPartsDB.FindSection("PrpRegistry");
            valueIndex = mEReaderPartsDB.FindSection("ValueIndex");
            valueText = mEReaderPartsDB.FindSection("ValueText");
            if (
                MEReader.IsSectionEmpty(section) ||
                MEReader.IsSectionEmpty(prpRegistry) ||
                MEReader.IsSectionEmpty(valueIndex) ||
                MEReader.IsSectionEmpty(valueText)
            ) return;
            dataItem = section.FindDataItemByIndex(partIndex);
            if (dataItem == null) return;
            dataItem.AsIntegerArray(out prpArray);
            foreach (int t in prpArray)
            {
                prpIndex = t;
                prpID = GetPrpIDAtIndex(prpIndex, prpRegistry);
                if (prpID == prpValueID)
                    cell.Value = ReadCellValue(prpIndex, valueIndex, valueText);
                else if (prpID == prpHeightID)
                    cell.Height = ReadCellValue(prpIndex, valueIndex, valueText);
            }
        }

        /// <summary>
        /// Returns 0 when the registry has no item at prpIndex.
        /// </summary>
        private int GetPrpIDAtIndex(int prpIndex, MEReader.TSection prpRegistry)
        {
            MEReader.TDataItem dataItem;
            int result = 0;
            dataItem = prpRegistry.FindDataItemByIndex(prpIndex);
            if (dataItem == null) return result;
            result = dataItem.AsInteger();
            return result;
        }

        /// <summary>
        /// Finds the FIndex of the property names Value and Height in PrpName; a name that is
        /// absent leaves the caller's ID unchanged, and if a name appears twice the later entry
        /// wins.
        /// </summary>
        private void GetPrpIDs(MEReader.TMEReader mEReaderPartsDB, ref int prpValueID, ref int prpHeightID)
        {
            string name;
            MEReader.TSection section = mEReaderPartsDB.FindSection("PrpName");
            if (MEReader.IsSectionEmpty(section)) return;
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                name = section.Data[j].AsString();
                if (DXP.StringUtils.SameText("Value", name))
                    prpValueID = section.Data[j].FIndex;
                else if (DXP.StringUtils.SameText("Height", name))
                    prpHeightID = section.Data[j].FIndex;
            }
        }

        /// <summary>
        /// Every part number entry is applied to all cells whose PartNO matches it, and the entry's
        /// FIndex is used as the part index into PartProperties.
        /// </summary>
        private void ReadPartsDBProps(MEReader.TMEReader mEReaderPartsDB)
        {
            MEReader.TSection section;
            int i;
            string partNO;
            MEPcbCell.TMEPcbCell cell;
            List<object> cells;
            int prpValueID = 0;
            int prpHeightID = 0;
            section = mEReaderPartsDB.FindSection("PartNumber");
            if (MEReader.IsSectionEmpty(section)) return;
            // Both IDs start at 0 and keep that value for any name GetPrpIDs does not find.
            GetPrpIDs(mEReaderPartsDB, ref prpValueID, ref prpHeightID);
            for (int j = 0; j <= section.Data.Count - 1; ++j)
            {
                i = section.Data[j].FIndex;
                partNO = section.Data[j].AsString();
                cells = GetCellsByPartNumber(partNO);
                for (int k = 0, cellCount = cells.Count; k < cellCount; ++k)
                {
                    cell = (MEPcbCell.TMEPcbCell)cells[k];
                    ReadPartProperties(mEReaderPartsDB, i, prpValueID, prpHeightID, cell);
                }
            }
        }

        private List<object> GetCellsByPartNumber(string partNO)
        {
            MEPcbCell.TMEPcbCell cell;
            List<object> result = new();
            // Starts at 1, so a cell in slot 0 is never matched; ImportToAD and MinXY skip slot 0
            // in the same way.
            for (int i = 1; i <= fCells.Length - 1; ++i)
            {
                cell = fCells[i];
                if (cell != null)
                    if (DXP.StringUtils.SameText(cell.PartNO, partNO))
                        result.Add(cell);
            }

            return result;
        }

        public TMEPcbCellDefs()
        {
            TMEPcbCellDefsInit();
        }

        /// <summary>
        /// The pin, graphic and prop def tables lose every entry a cell claims, so they must be
        /// fully built before this call, and it must run before ImportToAD.
        /// </summary>
        public void CreateCells(MEReader.TMEReader mEReaderLayout, MEReader.TMEReader mEReaderPartsDB,
            MEGraphicDefs.TMEGraphicDefs graphicDefs, MEPropDefs.TMEPropDefs propDefs,
            MEPcbPinDefs.TMEPcbPinDefs pinDefs)
        {
            fCurrentDir = DXP.StringUtils.Unnull(System.IO.Path.GetDirectoryName(mEReaderPartsDB.FileName));
            // Nine progress steps, one for each reader below.
            TranslateUtils.Gv_Handler.PercentBegin(9);
            TranslateUtils.Gv_Handler.StatusText1 = "Analyzing Cells...";
            // Names must come first: this reader sizes fCells and creates the cells that every
            // later reader fills in.
            ReadCmpCellNames(mEReaderLayout);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadCmpLocations(mEReaderLayout);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadCmpRotations(mEReaderLayout);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadCmpAttributes(mEReaderLayout);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadCmpType(mEReaderLayout);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadCmpPins(mEReaderLayout, pinDefs);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadCmpInstanceGfxs(mEReaderLayout, graphicDefs);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadCmpProps(mEReaderLayout, propDefs);
            TranslateUtils.Gv_Handler.PercentInc(1);
            // Reads from the parts database rather than the layout.
            ReadPartsDBProps(mEReaderPartsDB);
            TranslateUtils.Gv_Handler.PercentInc(1);
            TranslateUtils.Gv_Handler.PercentEnd();
        }

        /// <summary>
        /// Carries state through one import: the board component currently being fixed up and the
        /// fixup lists keyed by pattern name.
        /// </summary>
        internal struct TFixupContext
        {
            public TMEPcbCellDefs CellDefs;
            public Dictionary<string, List<MEPcbCell.RPinFixup>> fixups;
            public RT_PCB.IPCB_Component aD_Comp;
        }

        /// <summary>
        /// Fills f.fixups from *.Fixup.CSV files. The folder comes from the MentorLibraryFixupPath
        /// environment variable when it holds a rooted path; otherwise it is the parent of the
        /// parts database folder.
        /// </summary>
        private void LoadFixups(ref TFixupContext f)
        {
            NamedStringList fixupList;
            int l;
            string path, patternName;
            List<MEPcbCell.RPinFixup> pinFixups, existing;
            MEPcbCell.RPinFixup pf;
            pf = default;
            fixupList = new NamedStringList();
            path = DXP.StringUtils.Unnull(Environment.GetEnvironmentVariable("MentorLibraryFixupPath"));
            if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(System.IO.Path.GetPathRoot(path)))
                ReadFixupFiles(path, fixupList);
            else
            {
                // GetDirectoryName on a folder path returns that folder's parent.
                path = DXP.StringUtils.Unnull(System.IO.Path.GetDirectoryName(fCurrentDir));
                if (!string.IsNullOrEmpty(path))
                    ReadFixupFiles(path, fixupList);
            }

            for (int k = 0, loopTo = fixupList.Count; k < loopTo; ++k)
            {
                patternName = fixupList.GetName(k);
                string value = fixupList.GetValue(k);
                pinFixups = new List<MEPcbCell.RPinFixup>();
                // The value is split on '|', with '"' as the quote, into triples of pin name, X
                // and Y; for example, P1|10|20|P2|-5|0 gives P1 at (10,20) and P2 at (-5,0).
                // int.Parse throws on a non-integer coordinate, and that exception propagates out
                // of ImportToAD.
                List<string> parts = StringExtension.SplitDelimetedText(value, '|', '"', false);
                for (l = 0; l < parts.Count - 1; l += 3)
                {
                    // pf is a value type (it starts as default and its fields are assigned), so
                    // each Add stores a separate copy.
                    pf.PinName = parts[l];
                    pf.X = int.Parse(parts[l + 1]);
                    pf.Y = int.Parse(parts[l + 2]);
                    pinFixups.Add(pf);
                }

                // Dictionary.Add throws on a repeated pattern name; the exception is swallowed, so
                // the first list loaded for a pattern is kept.
                try
                {
                    f.fixups.Add(patternName, pinFixups);
                }
                catch
                {
                    f.fixups.TryGetValue(patternName, out existing);
                }
            }
        }

        // Reads all fixup files ending in ".Fixup.CSV" from the absolute folderPath
        internal static void ReadFixupFiles(string folderPath, NamedStringList fixupList)
        {
            string[] lines;
            // Each file's lines are parsed into name/value entries appended to fixupList, in the
            // order Directory.GetFiles returns the files.
            foreach (string fileName in Directory.GetFiles(folderPath, "*.Fixup.CSV"))
            {
                lines = File.ReadAllLines(System.IO.Path.Combine(folderPath, fileName));
                fixupList.AddAndParseStrings(lines);
            }
        }

        /// <summary>
        /// Applies a pin fixup to a placed component whose pattern has one. The component is first
        /// reset to the top layer, zero rotation and the origin, and CalcFixupOffset is called in
        /// that placement. Every primitive is then shifted by the offset dp, and the component
        /// origin is moved the other way so the primitives keep their board positions. The finally
        /// block restores the saved layer and rotation and the adjusted position, even if moving
        /// fails.
        /// </summary>
        private void FixupCellObject(RT_PCB.IPCB_Component comp, ref TFixupContext f)
        {
            ALB.TPoint dp, cp;
            cp = default;
            // The pattern comes from f.aD_Comp, which ImportToAD sets to the same component that
            // is passed as comp.
            var pn = f.aD_Comp.GetState_Pattern();
            double oldRot;
            double dd;
            RT_PCB.TV6_Layer oldLayer;
            List<MEPcbCell.RPinFixup> plist;

            if (f.fixups.TryGetValue(pn, out plist))
            {
                cp.X = comp.GetState_XLocation();
                cp.Y = comp.GetState_YLocation();
                oldRot = comp.GetState_Rotation();
                oldLayer = comp.GetState_Layer();
                comp.BeginModify();
                try
                {
                    comp.SetState_Layer(RT_PCB.TV6_Layer.eTopLayer);
                    comp.SetState_Rotation(0);
                    comp.MoveToXY(0, 0);
                    comp.SetState_XSizeYSize();
                }
                finally
                {
                    comp.EndModify();
                }

                dp = CalcFixupOffset(plist, ref f);
                comp.BeginModify();
                try
                {
                    if (dp.X != 0 || dp.Y != 0)
                    {
                        RT_PCB.IPCB_GroupIterator gi = comp.GroupIterator_Create();
                        try
                        {
                            gi.SetState_FilterAll();
                            gi.AddFilter_AllLayers();
                            RT_PCB.IPCB_Primitive pp = gi.FirstPCBObject();
                            while (pp is not null)
                            {
                                pp.MoveByXY(dp.X, dp.Y);
                                pp = gi.NextPCBObject();
                            }
                        }
                        finally
                        {

                            comp.GroupIterator_Destroy(ref gi);
                        }

                        // Moves the origin opposite to the shift; for example, at rotation 0 with
                        // cp (1000,2000) and dp (100,-50), the primitives move by (100,-50) and
                        // the origin goes to (900,2050).
                        if (oldRot == 0)
                        {
                            cp.X -= dp.X;
                            cp.Y -= dp.Y;
                        }
                        else if (oldRot == 90)
                        {
                            cp.X -= dp.Y;
                            cp.Y -= dp.X;
                        }
                        else if (oldRot == 180)
                        {
                            cp.X += dp.X;
                            cp.Y += dp.Y;
                        }
                        else if (oldRot == 270)
                        {
                            cp.X += dp.Y;
                            cp.Y += dp.X;
                        }
                        else
                        {
                            // For any other angle, the length of dp is laid out along the old
                            // rotation angle and added to cp.
                            dd = Math.Sqrt(MathExt.Sqr((double)dp.X) + MathExt.Sqr((double)dp.Y));
                            cp.X += (int)(long)Math.Round(dd * Math.Cos(EDP.Utils.DegreesToRadians(oldRot)));
                            cp.Y += (int)(long)Math.Round(dd * Math.Sin(EDP.Utils.DegreesToRadians(oldRot)));
                        }
                    }
                }
                finally
                {
                    // Runs even when dp is zero, returning the component to its saved layer,
                    // rotation and adjusted position.
                    comp.SetState_Layer(oldLayer);
                    comp.SetState_Rotation(oldRot);
                    comp.MoveToXY(cp.X, cp.Y);
                    comp.EndModify();
                }
            }
        }

        /// <summary>
        /// Fixups are loaded once, then each non-null cell from index 1 on is translated; a null
        /// result is not added to the board. The cell keeps the new component in ADComp, and
        /// progress advances only for non-null cells.
        /// </summary>
        public void ImportToAD(RT_PCB.IPCB_Board board, MELayerDefs.TMELayerDefs layerDefs,
            MENetDefs.TMENetDefs netDefs, MEGraphicDefs.TMEGraphicDefs graphicDefs)
        {
            TFixupContext f;
            f = default;
            f.CellDefs = this;
            TranslateUtils.Gv_Handler.StatusText1 = "Create Components...";
            TranslateUtils.Gv_Handler.PercentBegin(fCells.Length - 1);
            f.fixups = new Dictionary<string, List<MEPcbCell.RPinFixup>>();
            try
            {
                LoadFixups(ref f);
                // mimic for-loop
                {
                    MEPcbCell.TMEPcbCell cell;
                    int i = 1;
                    for (; i <= fCells.Length - 1; i++)
                    {
                        cell = fCells[i];
                        if (cell != null)
                        {
                            f.aD_Comp = cell.Translate(board, layerDefs, netDefs, graphicDefs);
                            if (f.aD_Comp is not null)
                            {
                                board.AddPCBObject(f.aD_Comp);
                                cell.ADComp = f.aD_Comp;
                                FixupCellObject(f.aD_Comp, ref f);
                            }

                            TranslateUtils.Gv_Handler.PercentInc(1);
                        }
                    }
                }
            }
            finally
            {
                TranslateUtils.Gv_Handler.PercentEnd();
            }
        }

        public void MinXY(ref int minX, ref int minY)
        {
            // Both values start large so that the first cell lowers them, and each later cell
            // lowers them further; with no cells they keep this starting value.
            minX = 999990000;
            minY = 999990000;
            // mimic for-loop
            {
                MEPcbCell.TMEPcbCell cell;
                int i = 1;
                for (; i <= fCells.Length - 1; i++)
                {
                    cell = fCells[i];
                    if (cell != null)
                    {
                        cell.MinXY(ref minX, ref minY);
                    }
                }
            }
        }

        /// <summary>
        /// Highest valid index; -1 while the table is empty.
        /// </summary>
        public int MaxCellIndex()
        {
            return fCells.Length - 1;
        }

        #region TMECellDefs (Array)

        /// <summary>
        /// Returned by reference, so callers index through _Items without copying the struct; it is
        /// set by TMEPcbCellDefsInit from the constructor.
        /// </summary>
        public ref _Items Items => ref items;
        private _Items items;

        // Indexers

        public MEPcbCell.TMEPcbCell this[int index]
        {
            get => Get(index);
            set => Put(index, value);
        }

        /// <summary>
        /// Array-style view whose indexer reads and writes fCells through the unchecked Get and
        /// Put.
        /// </summary>
        public struct _Items
        {
            readonly TMEPcbCellDefs outer;

            public _Items(TMEPcbCellDefs outer)
            {
                this.outer = outer;
            }

            public MEPcbCell.TMEPcbCell this[int index]
            {
                get => outer.Get(index);
                set => outer.Put(index, value);
            }
        }

        #endregion

        protected void TMEPcbCellDefsInit()
        {
            items = new _Items(this);
        }
    }
}
