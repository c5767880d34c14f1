/*
 * Writes several reports for a PCB document: a pick-and-place list in CSV or fixed-width text, a
 * netlist status report, a board information report built from a set of options, and name listings
 * for a footprint library. Board-wide statistics come from passing static callbacks to the board's
 * ProcessAll... iterators. These callbacks share static fields (sizeList, sizeHash,
 * selectedObjects, curHoleSize, doingPlated and the counters), so each gathering pass resets its
 * accumulator first, and two passes must not overlap. Files are written to a temporary path, moved
 * onto the requested name once complete, and then opened for viewing.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.Tools.Common;
using Melnotro.Pcb.Tools.Placement;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_ParameterList;
using RT_PCB;
using RT_Report_intf;
using Rt_Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using xPCBTypes;

namespace Melnotro.Pcb.Tools.Reports
{
        public static partial class Reports
        {
                /// <summary>
                /// Builds the report from the board with TNetReporter.CreateReport and writes it to
                /// aFileName, formatted by the given output options.
                /// </summary>
                public static void ReportNetlistStatus(Board aBoard, string aFileName, IReportOutputOptions aReportOutputOptions)
                {
                        TNetReporter netReporter = new TNetReporter(aBoard);
                        PCBReport netReport = netReporter.CreateReport();
                        netReport.WriteToFile(aFileName, aReportOutputOptions);
                }

                /// <summary>
                /// An empty aFileName is allowed: TBoardReporter.GetFilename then falls back to the
                /// board's own file name. Execute may ask the user for options first and can return
                /// without writing anything.
                /// </summary>
                public static void ReportSpecs(IParameterList aParameters, Board aBoard, IReportOutputOptions aBoardInfoReportOptions, string aFileName = "")
                {
                        TBoardReporter reporter = new TBoardReporter(aParameters, aBoard, aFileName, aBoardInfoReportOptions);
                        reporter.Execute();
                }

                /// <summary>
                /// The format match is exact and case-sensitive, so only "CSV" gives quoted
                /// comma-separated rows. Any other value, including "csv", gives fixed-width
                /// columns. The rows go to a temporary file, which is moved onto the requested name
                /// and then opened in the report editor.
                /// </summary>
                public static void ReportPickNPlace(Board aBoard, string filename, string format)
                {
                        // These are filled through ref parameters for each component. They are
                        // declared once because every row overwrites all of them before use.
                        int X = 0, Y = 0;
                        Double rot = 0;
                        string topOrBottom = null;
                        // The requested target is kept in theFileName, and filename now names a
                        // temporary file. The real target is only replaced once the whole listing
                        // has been written and the writer closed.
                        string theFileName = filename;
                        filename = DXP.Utils.GetTemporaryFileName();
                        bool isCSV = string.Equals(format, "CSV");
                        // Paired with Placement.Utility.ResetProcess after the file has been
                        // moved.
                        Placement.Utility.InitProcess();
                        IPCB_Board2 iBoard = Melnotro.Pcb.DataModel.Wrappers.Common.Utils.GetIPCBBoard(aBoard);
                        // Without the board interface there is no progress controller to drive, so
                        // the method returns before any file is created.
                        if (iBoard == null)
                                return;

                        // The writer overwrites any existing temporary file. ASCII encoding turns
                        // any non-ASCII character in a designator or pattern name into '?'.
                        using (StreamWriter F = new StreamWriter(filename, false, Encoding.ASCII))
                        {
                                if (isCSV)
                                {
                                        F.Write("\"Designator\"");
                                        F.Write(",\"Pattern\"");
                                        // The last header name opens with a quote that the
                                        // following WriteLine closes. This matches how each data
                                        // row leaves its rotation field open until the end of the
                                        // row.
                                        F.Write($",\"Mid X\",\"Mid Y\",\"Ref X\",\"Ref Y\",\"Pad X\",\"Pad Y\",\"Layer\",\"Rotation");
                                        F.WriteLine("\"");
                                        // Writes a row holding only an empty quoted field, which
                                        // separates the header from the data rows.
                                        F.WriteLine("\"\"");
                                }
                                else
                                {
                                        // Column widths are: designator 10, one space, pattern 14,
                                        // six coordinates 14 each (right aligned), side 3 and
                                        // rotation 14, so a row is 126 characters. "Designator" is
                                        // exactly 10 characters, so the Substring keeps it whole.
                                        F.Write(Rt_Util.Utils.PadRight("Designator".Substring(0, Math.Min(10, "Designator".Length)), 10));
                                        F.Write(" " + Rt_Util.Utils.PadRight("Pattern", 14));
                                        F.Write(Rt_Util.Utils.PadLeft("Mid X", 14) + Rt_Util.Utils.PadLeft("Mid Y", 14) + Rt_Util.Utils.PadLeft("Ref X", 14) + Rt_Util.Utils.PadLeft("Ref Y", 14)
                                           + Rt_Util.Utils.PadLeft("Pad X", 14) + Rt_Util.Utils.PadLeft("Pad Y", 14) + Rt_Util.Utils.PadLeft("TB", 3) + Rt_Util.Utils.PadLeft("Rotation", 14));

                                        F.WriteLine();
                                        F.WriteLine();
                                }

                                // Rows follow the order of this spatial sort, not the order in
                                // which components are stored on the board.
                                List<Comp> sortedComponents = Common.Utils.GetSpatialSortedComponents(aBoard);
                                // The progress total equals the number of components, and
                                // UpdatePercent advances it once per row.
                                iBoard.GetState_PercentController().InitPercent("Writing Component Information", true);
                                iBoard.GetState_PercentController().SetTotalPercentCount(sortedComponents.Count);

                                foreach (Comp aComponent in sortedComponents)
                                {
                                        // An abort stops the loop, but the writer still closes and
                                        // the partial file is still moved and displayed with the
                                        // rows written so far.
                                        if (Melnotro.Pcb.DataModel.Wrappers.EntryPoint.Instance.GetGlobalVariables().GetSystemAborted())
                                                break;

                                        iBoard.GetState_PercentController().UpdatePercent();

                                        if (isCSV)
                                        {
                                                F.Write("\"" + GetField.GetTextString(GetField.GetComponentDesig(aComponent)) + "\"");
                                        }
                                        else
                                        {
                                                string componentDesig = GetField.GetTextString(GetField.GetComponentDesig(aComponent));
                                                // Long designators are cut to 10 characters. For
                                                // example, "R1234567890" becomes "R123456789".
                                                F.Write(Rt_Util.Utils.PadRight(componentDesig.Substring(0, Math.Min(10, componentDesig.Length)), 10), 10);
                                        }

                                        if (isCSV)
                                        {
                                                F.Write(",\"" + GetField.GetComponentPattern(aComponent) + "\"");
                                        }
                                        else
                                        {
                                                F.Write(" " + Rt_Util.Utils.PadRight(GetField.GetComponentPattern(aComponent), 14));
                                        }

                                        // X and Y receive the point from GetXYCenter, which the
                                        // header labels Mid X / Mid Y. topOrBottom and rot come
                                        // from GetRotation.
                                        GetXYCenter(aComponent, ref X, ref Y);
                                        GetRotation(aComponent, ref topOrBottom, ref rot);
                                        if (isCSV)
                                        {
                                                // Every coordinate is made relative to the board
                                                // origin before it is formatted in the board's
                                                // display unit. For example, a component X of 15000
                                                // with OriginX 5000 is formatted from 10000. Ref is
                                                // the component's own X/Y, and Pad is the location
                                                // of FirstPin. The rotation field is opened here and
                                                // closed when the row ends.
                                                F.Write(",\"" + Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), X - aBoard.OriginX) + "\",\"" + Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), Y - aBoard.OriginY) + "\",\"" + Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), GetField.GetComponentX(aComponent) - aBoard.OriginX) + "\",\"" + Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), GetField.GetComponentY(aComponent) - aBoard.OriginY) + "\",\"" + Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), GetField.GetPadX(FirstPin(aComponent)) - aBoard.OriginX) + "\",\"" + Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), GetField.GetPadY(FirstPin(aComponent)) - aBoard.OriginY) + "\",\"" + topOrBottom + "\",\"" + Melnotro.Pcb.Common.Utility.GetStringFromReal(Convert.ToSingle(rot)));
                                        }
                                        else
                                        {
                                                // The same seven values as the CSV branch, each
                                                // right-padded to width 14, except the side letter,
                                                // which uses width 3.
                                                F.Write(Rt_Util.Utils.PadLeft(Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), X - aBoard.OriginX), 14) 
                                                                + Rt_Util.Utils.PadLeft(Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), Y - aBoard.OriginY), 14) + Rt_Util.Utils.PadLeft(Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), GetField.GetComponentX(aComponent) - aBoard.OriginX), 14) + Rt_Util.Utils.PadLeft(Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), GetField.GetComponentY(aComponent) - aBoard.OriginY), 14) 
                                                                + Rt_Util.Utils.PadLeft(Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), GetField.GetPadX(FirstPin(aComponent)) - aBoard.OriginX), 14) + Rt_Util.Utils.PadLeft(Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), GetField.GetPadY(FirstPin(aComponent)) - aBoard.OriginY), 14) 
                                                                + Rt_Util.Utils.PadLeft(topOrBottom, 3) + Rt_Util.Utils.PadLeft(Melnotro.Pcb.Common.Utility.GetStringFromReal(Convert.ToSingle(rot)), 14));
                                        }

                                        if (isCSV)
                                        {
                                                // Closes the quote left open on the rotation field
                                                // and ends the row.
                                                F.WriteLine('"');
                                        }
                                        else
                                        {
                                                F.WriteLine();
                                        }
                                }

                                F.WriteLine();
                                F.Close();
                        }

                        // Runs after the using block has disposed the writer, so the temporary
                        // file is no longer open when it is moved onto the requested name.
                        DXP.Utils.FileOwnership_MoveTempFile(filename, theFileName);
                        filename = theFileName;
                        iBoard.GetState_PercentController().ResetPercent();
                        Placement.Utility.ResetProcess();
                        // Passes false, so even CSV output opens in the report editor rather than
                        // as a spreadsheet document.
                        Reports.DisplayReportFile(filename, false);
                }

                /// <summary>
                /// With cSV true, the file is sent to the client as a "Spread" document through an
                /// OpenDocument command built from the parameter list. Otherwise it opens in the
                /// report editor with the "ERC" argument.
                /// </summary>
                public static void DisplayReportFile(string aFileName, bool cSV)
                {
                        IWideParameterList parameterList = ((IPCBServerModule) global::PCB.GlobalVars.PCBServer).CreateParameterList();
                        parameterList.SetState_Parameter("FileName", aFileName);

                        // On a system abort nothing is opened. The parameter list has already been
                        // built by this point.
                        if (Melnotro.Pcb.DataModel.Wrappers.EntryPoint.Instance.GetGlobalVariables().GetSystemAborted())
                                return;

                        if (cSV)
                        {
                                parameterList.SetState_Parameter("DocumentType", "Spread");
                                DXP.ClientProcs.MessageRouter_SendCommandToModule("Client:OpenDocument", parameterList.AsWideString(), parameterList.Length(), null);
                        }
                        else
                                DXP.ClientProcs.RunReportEditorWithFile(aFileName, "ERC");
                }

                /// <summary>
                /// Writes the header and summary for the library's current component to fileName,
                /// then opens that file in the text editor.
                /// </summary>
                public static void CreateReportForComponent(Board aBoard, string fileName, PCBComponentLibrary pCBComponentLibrary)
                {
                        TComponentReport cr = new TComponentReport(aBoard, fileName, pCBComponentLibrary);
                        cr.CreateComponentReport();
                        cr.LoadReportIntoTextEditor();
                }

                /// <summary>
                /// Writes the sorted list of all component names in the library to fileName, then
                /// opens it in the text editor.
                /// </summary>
                public static void CreateReportForLibrary(Board aBoard, string fileName, PCBComponentLibrary pCBComponentLibrary)
                {
                        TComponentReport cr = new TComponentReport(aBoard, fileName, pCBComponentLibrary);
                        cr.CreateLibraryReport();
                        cr.LoadReportIntoTextEditor();
                }

                /// <summary>
                /// Returns s unchanged and puts a column width in w. A string of at least r - 1
                /// characters gets its length plus 2; anything shorter gets r. For example, with r
                /// = 10, "ABCDEFGHI" (9 characters) gives 11 and "ABC" gives 10.
                /// </summary>
                private static string Width(string s, int r, ref int w)
                {
                        w = s.Length;
                        if (w >= r - 1)
                        {
                                w = w + 2;
                        }
                        else
                        {
                                w = r;
                        }
                        return s;
                }

                /// <summary>
                /// Counting half of a two-step sweep. SmallestViaHole finds the smallest hole among
                /// unmarked vias, and this callback counts the vias of exactly that size and marks
                /// them used. The next search then finds the next larger size. Vias are only
                /// considered in the plated pass.
                /// </summary>
                private static void CtViaHoles(Primitive p)
                {
                        Via aVia = p as Via;
                        if (aVia == null)
                                return;
                        if (doingPlated && !(aVia.PrimUsed()))
                                if (curHoleSize == GetField.GetViaHoleSize(aVia))
                                {
                                        // Every matching via is marked used even when selection
                                        // mode skips counting it. Otherwise an unselected via
                                        // would keep being found as the smallest size.
                                        if (!selectedObjects || aVia.Selected)
                                                vCt += 1;
                                        aVia.SetPrimUsed(true);
                                }
                }


                /// <summary>
                /// The plating test requires the pad's plating to agree with doingPlated. Only
                /// round holes are counted here; slot and square holes have their own callbacks, so
                /// one pad is never counted by two of them.
                /// </summary>
                private static void CtPadHoles(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        if ((doingPlated && GetField.PadIsPlated(aPad)) || (!doingPlated && !GetField.PadIsPlated(aPad)))
                                if (!(aPad.PrimUsed()))
                                        if (curHoleSize == GetField.GetPadHoleSize(aPad) && aPad.HoleType == TExtendedHoleType.eRoundHole)
                                        {
                                                if (!selectedObjects || aPad.Selected)
                                                        pCt += 1;
                                                aPad.SetPrimUsed(true);
                                        }
                }


                /// <summary>
                /// A slot counts only when both its hole size and its length (HoleWidth) match
                /// curHoleSize and curSlotLength. Each distinct size-and-length pair therefore gets
                /// its own count.
                /// </summary>
                private static void CtPadSlots(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if ((doingPlated && GetField.PadIsPlated(aPad)) || (!doingPlated && !GetField.PadIsPlated(aPad)))
                                if (!p.PrimUsed())
                                        if (GetField.PadHasSlotHole(aPad) && curHoleSize == GetField.GetPadHoleSize(aPad) && curSlotLength == aPad.HoleWidth)
                                        {
                                                if (!selectedObjects || p.Selected)
                                                        pSlotsCt += 1;
                                                p.SetPrimUsed(true);
                                        }
                }


                /// <summary>
                /// Counts unmarked pads with square holes of size curHoleSize whose plating agrees
                /// with doingPlated, marking each one used.
                /// </summary>
                private static void CtPadSquareHoles(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if ((doingPlated && GetField.PadIsPlated(aPad)) || (!doingPlated && !GetField.PadIsPlated(aPad)))
                                if (!(aPad.PrimUsed()))
                                        if (GetField.PadHasSquareHole(aPad) && curHoleSize == GetField.GetPadHoleSize(aPad))
                                        {
                                                if (!selectedObjects || aPad.Selected)
                                                        pSquareHolesCt += 1;
                                                aPad.SetPrimUsed(true);
                                        }
                }


                /// <summary>
                /// Lowers curHoleSize to the smallest hole among unmarked vias. The comparison uses
                /// the magnitude of the current value, so the starting value the caller puts in
                /// curHoleSize is the upper bound. For example, start 100000 with via holes 30000
                /// and 20000 ends at 20000. Ties are accepted with &lt;=.
                /// </summary>
                private static void SmallestViaHole(Primitive p)
                {
                        Via aVia = p as Via;
                        if (aVia == null)
                                return;
                        if (doingPlated && !(aVia.PrimUsed()))
                                if (GetField.GetViaHoleSize(aVia) <= Math.Abs(curHoleSize))
                                        curHoleSize = GetField.GetViaHoleSize(aVia);
                }


                /// <summary>
                /// Same minimum search as SmallestViaHole, for unmarked round-hole pads whose
                /// plating matches the current pass.
                /// </summary>
                private static void SmallestPadHole(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        if ((doingPlated && GetField.PadIsPlated(aPad)) || (!doingPlated && !GetField.PadIsPlated(aPad)))
                                if (!p.PrimUsed())
                                        if (GetField.GetPadHoleSize(aPad) <= Math.Abs(curHoleSize) && aPad.HoleType == TExtendedHoleType.eRoundHole)
                                                curHoleSize = GetField.GetPadHoleSize(aPad);
                }


                /// <summary>
                /// Minimum search restricted to unmarked slotted pads of the current plating. Only
                /// the hole size is considered; the slot length is found separately.
                /// </summary>
                private static void SmallestPadSlotHole(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        int theHoleSize = GetField.GetPadHoleSize(aPad);
                        if ((doingPlated && GetField.PadIsPlated(aPad)) || (!doingPlated && !GetField.PadIsPlated(aPad)))
                                if (!p.PrimUsed())
                                        if (theHoleSize <= Math.Abs(curHoleSize) && GetField.PadHasSlotHole(aPad))
                                                curHoleSize = theHoleSize;
                }

                /// <summary>
                /// The second level of the slot sweep. Among unmarked slotted pads whose hole size
                /// equals curHoleSize exactly, it finds the shortest HoleWidth. Slots are thus
                /// grouped first by hole size and then by length. For example, holes of 20 with
                /// lengths 60 and 40 give curSlotLength 40 first.
                /// </summary>
                private static void SmallestPadSlotLengthByHole(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        int theHoleSize = GetField.GetPadHoleSize(aPad);
                        if ((doingPlated && GetField.PadIsPlated(aPad)) || (!doingPlated && !GetField.PadIsPlated(aPad)))
                                if (!p.PrimUsed())
                                        if (theHoleSize == curHoleSize && GetField.PadHasSlotHole(aPad) && aPad.HoleWidth <= Math.Abs(curSlotLength))
                                                curSlotLength = aPad.HoleWidth;
                }


                /// <summary>
                /// Minimum search restricted to unmarked square-hole pads of the current plating.
                /// </summary>
                private static void SmallestPadSquareHole(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        int theHoleSize = GetField.GetPadHoleSize(aPad);
                        if ((doingPlated && GetField.PadIsPlated(aPad)) || (!doingPlated && !GetField.PadIsPlated(aPad)))
                                if (!p.PrimUsed())
                                        if (theHoleSize <= Math.Abs(curHoleSize) && GetField.PadHasSquareHole(aPad))
                                                curHoleSize = theHoleSize;
                }


                /// <summary>
                /// Vias and pads are searched one after the other against the same curHoleSize, so
                /// the result is the smallest size across both kinds. The via and pad counters are
                /// zeroed so the following count pass starts fresh. The caller must set curHoleSize
                /// before each call.
                /// </summary>
                private static void GetNextSmallestHole(Board aBoard)
                {
                        aBoard.ProcessAllVias(SmallestViaHole);
                        aBoard.ProcessAllPads(SmallestPadHole);
                        vCt = 0;
                        pCt = 0;
                }


                /// <summary>
                /// Finds the next slot hole size and clears the slot counter for the count that
                /// follows.
                /// </summary>
                private static void GetNextSmallestSlot(Board aBoard)
                {
                        aBoard.ProcessAllPads(SmallestPadSlotHole);
                        pSlotsCt = 0;
                }

                /// <summary>
                /// Finds the next slot length for the current hole size and clears the slot
                /// counter.
                /// </summary>
                private static void GetNextSmallestSlotByLength(Board aBoard)
                {
                        aBoard.ProcessAllPads(SmallestPadSlotLengthByHole);
                        pSlotsCt = 0;
                }


                /// <summary>
                /// Finds the next square hole size and clears the square hole counter.
                /// </summary>
                private static void GetNextSmallestSquareHole(Board aBoard)
                {
                        aBoard.ProcessAllPads(SmallestPadSquareHole);
                        pSquareHolesCt = 0;
                }


                /// <summary>
                /// Node data for a doubly linked list kept in ascending order of Size, with Count
                /// holding how many primitives gave that value.
                /// </summary>
                private struct SizeRecord
                {
                        public int Size;
                        public int Count;
                        public PSizeRecord Next, Prev;
                }

                /// <summary>
                /// Reference wrapper around the struct. Nodes can then be shared and their
                /// Next/Prev links changed in place through the Value field, which a bare struct
                /// would only allow on a copy.
                /// </summary>
                private class PSizeRecord
                {
                        public SizeRecord Value;
                }

                /// <summary>
                /// Head of the sorted size list; null means empty. Each ReportSizeListFrom...
                /// method clears it before its pass.
                /// </summary>
                private static PSizeRecord sizeList;


                /// <summary>
                /// Adds one occurrence of c. A linear scan first looks for an existing node. If
                /// there is none, a second scan finds the first larger Size and inserts the new
                /// node in front of it, so the list stays sorted. For example, inserting 20 into
                /// 10,30 stops with q = 10 and p = 30, and links 10 -&gt; 20 -&gt; 30. Inserting 40
                /// ends with p null, so it is appended after 30.
                /// </summary>
                private static void AddSize(int c)
                {
                        PSizeRecord p = sizeList;
                        while (p != null && p.Value.Size != c)
                                p = p.Value.Next;
                        if (p == null)
                        {
                                PSizeRecord n = new PSizeRecord();
                                n.Value.Size = c;
                                n.Value.Count = 0;
                                p = sizeList;
                                PSizeRecord q = null;
                                // Nodes equal to c cannot exist here because the first scan would
                                // have found them, so <= simply walks past the smaller sizes.
                                while (p != null && p.Value.Size <= n.Value.Size)
                                {
                                        q = p;
                                        p = p.Value.Next;
                                }
                                // Inserting in front of p. When q is null the new node becomes the
                                // head; otherwise it follows q.
                                if (p != null)
                                {
                                        if (q == null)
                                                sizeList = n;
                                        else
                                                q.Value.Next = n;
                                        p.Value.Prev = n;
                                }
                                else if (q != null)
                                        q.Value.Next = n;
                                else
                                        sizeList = n;
                                n.Value.Prev = q;
                                n.Value.Next = p;
                                p = n;
                        }
                        // New nodes start with a Count of 0, so this single increment covers both
                        // new and existing sizes.
                        p.Value.Count += 1;
                }

                /// <summary>
                /// Each Add...ToSizeList callback ignores primitives of other types. In selection
                /// mode it also ignores unselected ones, then adds one value to the sorted list.
                /// </summary>
                private static void AddTrackWidthToSizeList(Primitive p)
                {
                        Track aTrack = p as Track;
                        if (aTrack == null)
                                return;
                        if (selectedObjects && !aTrack.Selected)
                                return;
                        AddSize(GetField.GetTrackWidth(aTrack));
                }

                private static void AddArcWidthToSizeList(Primitive p)
                {
                        Arc anArc = p as Arc;
                        if (anArc == null)
                                return;
                        if (selectedObjects && !anArc.Selected)
                                return;
                        AddSize(GetField.GetArcLineWidth(anArc));
                }

                private static void AddArcRadiusToSizeList(Primitive p)
                {
                        Arc anArc = p as Arc;
                        if (anArc == null)
                                return;
                        if (selectedObjects && !anArc.Selected)
                                return;
                        AddSize(GetField.GetArcRadius(anArc));
                }

                /// <summary>
                /// Adds the arc's span in whole degrees, rounding each end angle before
                /// subtracting. When the end angle is smaller the arc crosses 0 degrees, so 360 is
                /// added. For example, 350 to 10 gives 360 + 10 - 350 = 20, and 30 to 120 gives 90.
                /// Equal angles give 0.
                /// </summary>
                private static void AddArcAnglesToSizeList(Primitive p)
                {
                        Arc anArc = p as Arc;
                        if (anArc == null)
                                return;
                        if (selectedObjects && !anArc.Selected)
                                return;
                        if (GetField.GetArcAngle2(anArc) >= GetField.GetArcAngle1(anArc))
                                AddSize((int)Math.Round(GetField.GetArcAngle2(anArc)) - (int)Math.Round(GetField.GetArcAngle1(anArc)));
                        else
                                AddSize(360 + (int)Math.Round(GetField.GetArcAngle2(anArc)) - (int)Math.Round(GetField.GetArcAngle1(anArc)));
                }

                private static void AddPadSolderMaskToSizeList(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        if (selectedObjects && !aPad.Selected)
                                return;
                        AddSize(GetField.GetPadSolderMaskExpansion(aPad));
                }

                /// <summary>
                /// Counts one size separately for top (Count1) and bottom (Count2).
                /// </summary>
                private struct SizeCountRecord
                {
                        public int Size;
                        public int Count1;
                        public int Count2;
                }

                /// <summary>
                /// Set only while a solder mask section runs and reset to null afterwards.
                /// AddSizeToHash does nothing while it is null.
                /// </summary>
                private static Dictionary<int, SizeCountRecord> sizeHash;

                /// <summary>
                /// The dictionary holds struct copies, so an existing entry is read, changed and
                /// written back. Without the write-back the increment would be lost.
                /// </summary>
                private static void AddSizeToHash(int size, bool isTop)
                {
                        SizeCountRecord scr = new SizeCountRecord();
                        if (sizeHash == null)
                                return;

                        if (sizeHash.ContainsKey(size))
                        {
                                scr = sizeHash[size];

                                if (isTop)
                                        scr.Count1 += 1;
                                else
                                        scr.Count2 += 1;

                                sizeHash[size] = scr;
                        }
                        else
                        {
                                scr.Size = size;
                                scr.Count1 = 0;
                                scr.Count2 = 0;

                                if (isTop)
                                        scr.Count1 = 1;
                                else
                                        scr.Count2 = 1;

                                sizeHash.Add(size, scr);
                        }
                }

                /// <summary>
                /// Each pad adds its calculated expansion once to the top count and once to the
                /// bottom count, so a pad with different values per side appears under two sizes.
                /// </summary>
                private static void AddPadSolderMaskToSizeHash(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;

                        if (selectedObjects && !aPad.Selected)
                                return;

                        AddSizeToHash(aPad.GetState_Calculated_SolderMaskExpansion(TLayerPartition.eTopSolder), true);
                        AddSizeToHash(aPad.GetState_Calculated_SolderMaskExpansion(TLayerPartition.eBottomSolder), false);
                }

                /// <summary>
                /// Same as the pad version for vias: one top count and one bottom count per via,
                /// using the calculated expansion on each side.
                /// </summary>
                private static void AddViaSolderMaskToSizeHash(Primitive p)
                {
                        Via aVia = p as Via;

                        if (selectedObjects && !aVia.Selected)
                                return;

                        AddSizeToHash(aVia.GetState_Calculated_SolderMaskExpansion(TLayerPartition.eTopSolder), true);
                        AddSizeToHash(aVia.GetState_Calculated_SolderMaskExpansion(TLayerPartition.eBottomSolder), false);
                }

                /// <summary>
                /// Pads without a hole are skipped. The value is the smaller pad dimension on
                /// annularRingLayer minus the hole size, which is the total copper across the hole
                /// rather than the ring on one side. For example, a 60 x 80 pad with a 30 hole adds
                /// 30.
                /// </summary>
                private static void AddPadAnnularRingToSizeList(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        if (selectedObjects && !aPad.Selected)
                                return;
                        if (GetField.GetPadHoleSize(aPad) == 0)
                                return;
                        // annularRingLayer is set by ReportSizeListFromAnnularRings before the
                        // pads are processed.
                        int theXSize = aPad.StackSizeX[(TV7_LayerWrapper)annularRingLayer], theYSize = aPad.StackSizeY[(TV7_LayerWrapper)annularRingLayer];
                        AddSize(Math.Min(theXSize, theYSize) - GetField.GetPadHoleSize(aPad));
                }

                /// <summary>
                /// Vias without a hole are skipped. The value is the via size minus the hole size
                /// and does not depend on annularRingLayer, so the same via values appear in each
                /// annular ring section.
                /// </summary>
                private static void AddViaAnnularRingToSizeList(Primitive p)
                {
                        Via aVia = p as Via;
                        if (aVia == null)
                                return;
                        if (selectedObjects && !aVia.Selected)
                                return;
                        if (GetField.GetViaHoleSize(aVia) == 0)
                                return;
                        AddSize(GetField.GetViaSize(aVia) - GetField.GetViaHoleSize(aVia));
                }

                private static void AddPadPasteMaskToSizeList(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        if (selectedObjects && !aPad.Selected)
                                return;
                        AddSize(GetField.GetPadPasteMaskExpansion(aPad));
                }

                private static void AddPadPwrGndExpansionToSizeList(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        if (selectedObjects && !aPad.Selected)
                                return;
                        AddSize(GetField.GetPadPwrGndExpansion(aPad));
                }

                private static void AddPadReliefConductorWidthToSizeList(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        if (selectedObjects && !aPad.Selected)
                                return;
                        AddSize(GetField.GetPadReliefConductorWidth(aPad));
                }

                private static void AddPadReliefAirGapToSizeList(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        if (selectedObjects && !aPad.Selected)
                                return;
                        AddSize(GetField.GetPadReliefAirGap(aPad));
                }

                /// <summary>
                /// The number of relief entries is a count rather than a length, which is why its
                /// section passes false to ReportSizeList.
                /// </summary>
                private static void AddPadReliefEntriesToSizeList(Primitive p)
                {
                        Pad aPad = p as Pad;
                        if (aPad == null)
                                return;
                        if (selectedObjects && !aPad.Selected)
                                return;
                        AddSize(GetField.GetPadReliefEntries(aPad));
                }

                private static void AddViaPwrGndExpansionToSizeList(Primitive p)
                {
                        Via aVia = p as Via;
                        if (aVia == null)
                                return;
                        if (selectedObjects && !aVia.Selected)
                                return;
                        AddSize(GetField.GetViaPwrGndExpansion(aVia));
                }

                private static void AddTextHeightToSizeList(Primitive p)
                {
                        Text aText = p as Text;
                        if (aText == null)
                                return;
                        if (selectedObjects && !p.Selected)
                                return;
                        AddSize(GetField.GetTextHeight(aText));
                }

                /// <summary>
                /// Uses the routing width calculated for the net rather than measuring its tracks.
                /// Selection mode tests the net's own Selected state.
                /// </summary>
                private static void AddNetWidthToSizeList(Primitive p)
                {
                        Net aNet = p as Net;
                        if (aNet == null)
                                return;
                        if (selectedObjects && !aNet.Selected)
                                return;

                        AddSize(aNet.GetState_Calculated_RoutingMinWidth());
                }

                /// <summary>
                /// Adds the routing via width calculated for the net.
                /// </summary>
                private static void AddNetViaSizeToSizeList(Primitive p)
                {
                        Net aNet = p as Net;
                        if (aNet == null)
                                return;
                        if (selectedObjects && !aNet.Selected)
                                return;

                        AddSize(aNet.GetState_Calculated_RoutingViaWidth());
                }

                private static void AddTextWidthToSizeList(Primitive p)
                {
                        Text aText = p as Text;
                        if (aText == null)
                                return;
                        if (selectedObjects && !aText.Selected)
                                return;
                        AddSize(GetField.GetTextWidth(aText));
                }

                /// <summary>
                /// Clears the used mark that the hole counting callbacks set. Marked primitives are
                /// skipped by every Smallest... and Ct... callback, so the marks must be cleared
                /// before another sweep.
                /// </summary>
                private static void ResetPadUsed(Primitive p) => (p as Pad)?.SetPrimUsed(false);

                private static void ResetViaUsed(Primitive p) => (p as Via)?.SetPrimUsed(false);

                private static readonly TObjectSet allObjectsIds;

                /// <summary>
                /// Counts a via only when both its low and its high layer equal the stored pair. A
                /// through via therefore counts only for the full top-to-bottom pair.
                /// </summary>
                private static void CtVia(Primitive p)
                {
                        if (p is not Via aVia)
                        {
                                return;
                        }

                        if (selectedObjects && !aVia.Selected)
                        {
                                return;
                        }

                        if (theLowLayer == aVia.vLowLayer && theHighLayer == aVia.vHighLayer)
                        {
                                theViaCount += 1;
                        }
                }

                /// <summary>
                /// Shared with CtVia, because the callback signature takes only the primitive.
                /// </summary>
                private static int theViaCount;
                private static TV7_LayerWrapper theLowLayer;
                private static TV7_LayerWrapper theHighLayer;

                /// <summary>
                /// Stores the layer pair, zeroes the count, runs CtVia over every via and returns
                /// the total. The count respects selection mode through selectedObjects.
                /// </summary>
                private static int CtBlindAndBuriedVias(Board aBoard, TV7_LayerWrapper aLowLayer, TV7_LayerWrapper aHighLayer)
                {
                        theViaCount = 0;
                        theLowLayer = aLowLayer;
                        theHighLayer = aHighLayer;
                        aBoard.ProcessAllVias(CtVia);
                        return theViaCount;
                }

                /// <summary>
                /// Running bounds and chosen pad for TReportCallHelper. A caller must seed the
                /// bounds with extreme values and clear first before iterating.
                /// </summary>
                private static int minX, maxX, minY, maxY;
                private static Pad first;

                private class TReportCallHelper
                {
                        /// <summary>
                        /// Widens the bounds so they include the pad's location.
                        /// </summary>
                        public static void SetMaxMin(Primitive p)
                        {
                                Pad apad = p as Pad;
                                if (GetField.GetPadX(apad) < minX)
                                        minX = GetField.GetPadX(apad);
                                if (GetField.GetPadX(apad) > maxX)
                                        maxX = GetField.GetPadX(apad);
                                if (GetField.GetPadY(apad) < minY)
                                        minY = GetField.GetPadY(apad);
                                if (GetField.GetPadY(apad) > maxY)
                                        maxY = GetField.GetPadY(apad);
                        }

                        /// <summary>
                        /// The first pad visited is kept as a fallback. Any later pad named exactly
                        /// "1", "A" or "A1" (case-sensitive) replaces it, so the last such named
                        /// pad visited wins.
                        /// </summary>
                        public static void CheckPadNumber(Primitive q)
                        {
                                Pad pad = q as Pad;
                                if (first == null || String.Equals(GetField.GetPadName(pad), "1") || String.Equals(GetField.GetPadName(pad), "A") || String.Equals(GetField.GetPadName(pad), "A1"))
                                {
                                        first = pad;
                                }
                        }
                }

                /// <summary>
                /// Any layer other than top is reported as "B". The rotation is normalized by
                /// BaseGeometry.NormalizeAngle before it is returned.
                /// </summary>
                private static void GetRotation(Comp p, ref string topOrBottom, ref double rot)
                {
                        topOrBottom = (GetField.GetPrimLayer(p) == TLayerPartition.eTop ? "T" : "B");
                        rot = GetField.GetComponentRotation(p);
                        BaseGeometry.NormalizeAngle(ref rot);
                }

                /// <summary>
                /// Case-insensitive comparison returning -1, 0 or 1. Punctuation ranks below digits
                /// and letters, and numbers are compared by value, so "R9" comes before "R10".
                /// Strings are read with a 1-based position n, matching the indexing style of
                /// CountDigits.
                /// </summary>
                private static int AlphaNumeric_CompareStr(string s1, string s2)
                {
                        // Counts the consecutive digits starting at 1-based position i1. For
                        // example, "AB123C" from 3 gives 3, and "X12" from 2 runs to the end and
                        // gives 2.
                        int CountDigits(string s, int i1)
                        {
                                int Result = i1;
                                for (int cSL = s.Length; i1 <= cSL; i1++)
                                {
                                        if (s[i1 - 1] < '0' || s[i1 - 1] > '9')
                                        {
                                                break;
                                        }
                                }
                                Result = i1 - Result;
                                return Result;
                        }

                        int Result = 0;
                        int n = 0;        // index
                        int cSL1 = s1.Length;
                        int cSL2 = s2.Length;
                        if (cSL1 > 0 && cSL2 > 0)
                        {
                                do
                                {
                                        n = n + 1;
                                        char c1 = s1[n - 1]; //upcase
                                        char c2 = s2[n - 1];
                                        // Upper-cases a-z by subtracting 32. The next three pairs
                                        // move ':'..'@' to codes 1..7, '['..'`' to 8..13 and
                                        // '{'..'~' to 15..18, so these symbols sort below space,
                                        // the other punctuation, digits and letters.
                                        if (c1 >= 'a' && c1 <= 'z') c1 = (char)((byte)c1 - 32);
                                        if (c2 >= 'a' && c2 <= 'z') c2 = (char)((byte)c2 - 32);
                                        if (c1 >= ':' && c1 <= '@') c1 = (char)((byte)c1 - 57);
                                        if (c2 >= ':' && c2 <= '@') c2 = (char)((byte)c2 - 57);
                                        if (c1 >= '[' && c1 <= '`') c1 = (char)((byte)c1 - 83);
                                        if (c2 >= '[' && c2 <= '`') c2 = (char)((byte)c2 - 83);
                                        if (c1 >= '{' && c1 <= '~') c1 = (char)((byte)c1 - 108);
                                        if (c2 >= '{' && c2 <= '~') c2 = (char)((byte)c2 - 108);
                                        if (c1 != c2)  //rest does alphanumeric
                                        {
                                                // Both characters are different digits. Their order
                                                // gives a first result, but a longer digit run from
                                                // this position wins. For example, "A9" vs "A10"
                                                // compares '9' > '1' but runs of 1 and 2 give -1.
                                                // "A25" vs "A31" has equal runs and stays -1.
                                                if (c1 >= '0' && c1 <= '9' && c2 >= '0' && c2 <= '9')  //direct comparison of digits
                                                {
                                                        if (c1 < c2) Result = -1;
                                                        else if (c1 > c2) Result = 1;
                                                        int l1 = CountDigits(s1, n);
                                                        int l2 = CountDigits(s2, n);
                                                        if (l1 > l2) Result = 1;                //handle leading zeros
                                                        else if (l1 < l2) Result = -1;
                                                        return Result;
                                                }
                                                else
                                                {
                                                        // A digit meeting a non-digit right after both
                                                        // strings had a digit means the digit side holds the
                                                        // longer number. For example, "A12" vs "A1B" gives
                                                        // 1. The next test is the mirror case.
                                                        if (c1 >= '0' && c1 <= '9' && ((n > 1 && s1[(n - 1) - 1] >= '0' && s1[(n - 1) - 1] <= '9') && (n > 1 && s2[(n - 1) - 1] >= '0' && s2[(n - 1) - 1] <= '9')))
                                                        {
                                                                Result = 1;
                                                                return Result;
                                                        }
                                                        if (c2 >= '0' && c2 <= '9' && (n > 1 && s1[(n - 1) - 1] >= '0' && s1[(n - 1) - 1] <= '9') && (n > 1 && s2[(n - 1) - 1] >= '0' && s2[(n - 1) - 1] <= '9'))
                                                        {
                                                                Result = -1;
                                                                return Result;
                                                        }
                                                }
                                        }
                                        // Any other difference is decided by the remapped
                                        // character codes.
                                        if (c1 > c2)
                                        {
                                                Result = 1;
                                                return Result;
                                        }
                                        if (c1 < c2)
                                        {
                                                Result = -1;
                                                return Result;
                                        }
                                } while (!(n == cSL1 || n == cSL2));
                        }
                        // When one string is a prefix of the other, the longer one is greater. Two
                        // empty strings compare equal.
                        if (cSL1 > cSL2)
                                Result = 1;                        //"X1" > "X"
                        else if (cSL1 < cSL2)
                                Result = -1;
                        return Result;
                }

                /// <summary>
                /// Sorts in place by binary insertion. The list is copied and cleared, then each
                /// string is inserted where BinarySearch places it within the part already rebuilt.
                /// </summary>
                private static void AlphaNumericSort(List<string> strings)
                {
                        // Returns the first index whose string is not less than s, or Count when s
                        // is greater than all of them. A string equal to existing ones therefore
                        // goes in front of them. For example, with [A1, A3] and s = A2, i moves to
                        // 1, and A2 < A3 keeps it there.
                        int BinarySearch(string s)
                        {
                                int Result = strings.Count;
                                if (strings.Count > 0)
                                {
                                        int i = 0;
                                        int j = strings.Count - 1;
                                        while (i < j)
                                        {
                                                int m = (i + j) / 2;
                                                if (AlphaNumeric_CompareStr(s, strings[m]) > 0)
                                                        i = m + 1;
                                                else
                                                        j = m;
                                        }
                                        // The loop always ends with i == j. This last test decides
                                        // whether s goes after that final candidate, which covers
                                        // insertion at the end.
                                        if (i == j)
                                                if (AlphaNumeric_CompareStr(s, strings[j]) > 0)
                                                        i = i + 1;
                                        Result = i;
                                }
                                return Result;
                        }

                        List<string> tempStrings = new List<string>();
                        tempStrings.AddRange(strings);
                        strings.Clear();

                        foreach (string s in tempStrings)
                        {
                                int j = BinarySearch(s);
                                strings.Insert(j, s);
                        }
                }

                private partial class TBoardReporter
                {
                        /// <summary>
                        /// Created anew by Report for each run.
                        /// </summary>
                        private PCBReport fPCBReport;
                        private readonly string fFilename;
                        private readonly IReportOutputOptions fBoardInfoReportOptions;

                        private readonly DataModel.Wrappers.Board fBoard;
                        private readonly IPCB_Board2 iBoard;
                        private TBoardReportOptionSet Options;
                        private readonly IParameterList Parameters;
                        /// <summary>
                        /// Rebuilt by each constructor: every primitive object kind except fills,
                        /// pads and vias.
                        /// </summary>
                        private static TObjectSet ReportLayerInfo_objectToReport;

                        private PCBReport GetPCBReport()
                        {
                                return fPCBReport;
                        }

                        private PCBReport PCBReport => GetPCBReport();

                        /// <summary>
                        /// Falls back to the board's file name when no file name was supplied.
                        /// </summary>
                        private string GetFilename()
                        {
                                string Result = fFilename;
                                if (string.IsNullOrEmpty(Result))
                                {
                                        Result = fBoard.FileName();
                                }
                                return Result;
                        }

                        public TBoardReporter(IParameterList aParameters, Board aBoard, string aFilename, IReportOutputOptions aBoardInfoReportOptions)
                        {
                                fBoard = aBoard;
                                iBoard = Melnotro.Pcb.DataModel.Wrappers.Common.Utils.GetIPCBBoard(fBoard);
                                fFilename = aFilename;
                                Parameters = aParameters;
                                fBoardInfoReportOptions = aBoardInfoReportOptions;
                                ReportLayerInfo_objectToReport = new TObjectSet(xPCBTypes.Consts.PrimitiveObjects);
                                ReportLayerInfo_objectToReport.Unset(TObjectId.eFill_Object);
                                ReportLayerInfo_objectToReport.Unset(TObjectId.ePad_Object);
                                ReportLayerInfo_objectToReport.Unset(TObjectId.eVia_Object);
                        }

                        /// <summary>
                        /// Options start empty. If the parameters name any option, they decide the
                        /// selection alone and nothing is saved. Otherwise the saved choices seed
                        /// the options dialog. Cancelling it returns before any report is built,
                        /// and confirmed choices are saved for next time.
                        /// </summary>
                        public void Execute()
                        {
                                SetAllOptions(false);
                                if (!GetState_Parameter(Parameters))
                                {
                                        Import_FromIniFile();
                                        if (!(Import_FromUser()))
                                        {
                                                return;
                                        }
                                        Export_ToIniFile();
                                }

                                // Must be set before Report, because every Add... and Ct...
                                // callback reads this static flag. Being static, it keeps its
                                // value after the run.
                                selectedObjects = (Options.ContainsValue(TBoardReportOption.eBoardReportOption_SelectedObjects));
                                Report();
                        }

                        /// <summary>
                        /// Every section is started and ended whatever options are set, so the
                        /// sequence of sections is the same on each run and only the contents
                        /// depend on the options. The contents section is written first.
                        /// </summary>
                        private void Report()
                        {
                                Placement.Utility.InitProcess();
                                fPCBReport = new PCBReport("Board Information Report", fBoard.FileName());
                                this.PCBReport.StartReport(fBoard.DisplayUnit);
                                this.PCBReport.StartSection("Contents");
                                this.PCBReport.WriteContents();
                                this.PCBReport.EndSection();
                                this.PCBReport.StartSection("Board Specification");
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_Specs))
                                        ReportBoardSpecs();
                                this.PCBReport.EndSection();
                                this.PCBReport.StartSection("Routing");
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_RoutingInfo))
                                        ReportRoutingInfo();
                                this.PCBReport.EndSection();
                                // This section holds both the layer information and the drill pair
                                // output.
                                this.PCBReport.StartSection(kLayerInfo);
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_LayerInfo))
                                        ReportLayerInfo();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_LayerPair))
                                        ReportLayerPair();
                                this.PCBReport.EndSection();
                                this.PCBReport.StartSection("Copper Area");
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_CopperArea))
                                        ReportCopperArea();
                                this.PCBReport.EndSection();
                                this.PCBReport.StartSection("Board Holes");
                                // Within each hole section, non-plated results come before plated
                                // ones.
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_NonPlatedHoles))
                                        ReportHoles(false);
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_PlatedHoles))
                                        ReportHoles(true);
                                this.PCBReport.EndSection();
                                this.PCBReport.StartSection("Board Slots");
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_NonPlatedSlots))
                                        ReportSlots(false);
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_PlatedSlots))
                                        ReportSlots(true);
                                this.PCBReport.EndSection();
                                this.PCBReport.StartSection("Board Square Holes");
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_NonPlatedSquareHoles))
                                        ReportSquareHoles(false);
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_PlatedSquareHoles))
                                        ReportSquareHoles(true);
                                this.PCBReport.EndSection();
                                this.PCBReport.StartSection("Other");
                                // The mid-layer annular ring result uses only the first mid layer.
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_TopLayerAnnularRings))
                                        ReportSizeListFromAnnularRings(TV7_LayerWrapper.TopLayer());
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_MidLayerAnnularRings))
                                        ReportSizeListFromAnnularRings(TV7_LayerWrapper.MidLayer1());
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_BottomLayerAnnularRings))
                                        ReportSizeListFromAnnularRings(TV7_LayerWrapper.BottomLayer());
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_PadSolderMask))
                                        ReportSizeListFromPadSolderMask();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_PadPasteMask))
                                        ReportSizeListFromPadPasteMask();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_PadPwrGndExpansion))
                                        ReportSizeListFromPadPwrGndExpansion();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_PadReliefConductorWidth))
                                        ReportSizeListFromPadReliefConductorWidth();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_PadReliefAirGap))
                                        ReportSizeListFromPadReliefAirGap();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_PadReliefEntries))
                                        ReportSizeListFromPadReliefEntries();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_ViaSolderMask))
                                        ReportSizeListFromViaSolderMask();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_ViaPwrGndExpansion))
                                        ReportSizeListFromViaPwrGndExpansion();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_TrackWidth))
                                        ReportSizeListFromTrackWidth();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_ArcWidth))
                                        ReportSizeListFromArcWidth();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_ArcRadius))
                                        ReportSizeListFromArcRadius();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_ArcAngles))
                                        ReportSizeListFromArcAngles();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_TextHeight))
                                        ReportSizeListFromTextHeight();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_TextWidth))
                                        ReportSizeListFromTextWidth();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_PolygonClearance))
                                        ReportSizeListFromPolygonClearance();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_NetWidth))
                                        ReportSizeListFromNetWidth();
                                if (Options.ContainsValue(TBoardReportOption.eBoardReportOption_NetViaSize))
                                        ReportSizeListFromNetViaSize();
                                this.PCBReport.EndSection();
                                this.PCBReport.EndReport();

                                // Written to FileName, which falls back to the board's own file
                                // name, using the options passed to the constructor.
                                this.PCBReport.WriteToFile(FileName, fBoardInfoReportOptions);
                        }

                        /// <summary>
                        /// The layer's partition chooses the title: top and bottom get their own,
                        /// and any other layer uses the mid-layer title.
                        /// </summary>
                        private void ReportSizeListFromAnnularRings(TV7_LayerWrapper layer)
                        {
                                sizeList = null;
                                annularRingLayer = (Basic.TV7_Layer)layer;
                                fBoard.ProcessAllPads(AddPadAnnularRingToSizeList);
                                fBoard.ProcessAllVias(AddViaAnnularRingToSizeList);
                                if (layer.LayerPartition() == TLayerPartition.eTop)
                                        ReportSizeList(kAnnularRingsTopLayer, true);
                                else if (layer.LayerPartition() == TLayerPartition.eBottom)
                                        ReportSizeList(kAnnularRingsBottomLayer, true);
                                else
                                        ReportSizeList(kAnnularRingsMidLayer1, true);
                        }


                        /// <summary>
                        /// The finally block returns sizeHash to null even on an exception, so
                        /// AddSizeToHash calls outside this section do nothing.
                        /// </summary>
                        private void ReportSizeListFromPadSolderMask()
                        {
                                try
                                {
                                        sizeHash = new Dictionary<int, SizeCountRecord>();
                                        fBoard.ProcessAllPads(AddPadSolderMaskToSizeHash);
                                        ReportSolderSizeList(kPadSolderMask, "Top Solder Mask", "Bottom Solder Mask");
                                }
                                finally
                                {
                                        sizeHash = null;
                                }
                        }


                        /// <summary>
                        /// Each ReportSizeListFrom... method follows the same pattern: clear
                        /// sizeList, run one callback over the matching primitives, and report the
                        /// sorted list. The flag is true for length values and false for the counts
                        /// and angles below.
                        /// </summary>
                        private void ReportSizeListFromPadPasteMask()
                        {
                                sizeList = null;
                                fBoard.ProcessAllPads(AddPadPasteMaskToSizeList);
                                ReportSizeList(kPadPasteMask, true);
                        }


                        private void ReportSizeListFromPadPwrGndExpansion()
                        {
                                sizeList = null;
                                fBoard.ProcessAllPads(AddPadPwrGndExpansionToSizeList);
                                ReportSizeList(kPadPwrGndExpansion, true);
                        }


                        private void ReportSizeListFromPadReliefConductorWidth()
                        {
                                sizeList = null;
                                fBoard.ProcessAllPads(AddPadReliefConductorWidthToSizeList);
                                ReportSizeList(kPadReliefConductorWidth, true);
                        }


                        private void ReportSizeListFromPadReliefAirGap()
                        {
                                sizeList = null;
                                fBoard.ProcessAllPads(AddPadReliefAirGapToSizeList);
                                ReportSizeList(kPadReliefAirGap, true);
                        }


                        private void ReportSizeListFromPadReliefEntries()
                        {
                                sizeList = null;
                                fBoard.ProcessAllPads(AddPadReliefEntriesToSizeList);
                                // Relief entries are counts, so the flag is false.
                                ReportSizeList(kPadReliefEntries, false);
                        }


                        private void ReportSizeListFromViaSolderMask()
                        {
                                try
                                {
                                        sizeHash = new Dictionary<int, SizeCountRecord>();
                                        fBoard.ProcessAllVias(AddViaSolderMaskToSizeHash);
                                        ReportSolderSizeList(kViaSolderMask, "Top Solder Mask", "Bottom Solder Mask");
                                }
                                finally
                                {
                                        sizeHash = null;
                                }
                        }


                        private void ReportSizeListFromViaPwrGndExpansion()
                        {
                                sizeList = null;
                                fBoard.ProcessAllVias(AddViaPwrGndExpansionToSizeList);
                                ReportSizeList(kViaPwrGndExpansion, true);
                        }


                        private void ReportSizeListFromTrackWidth()
                        {
                                sizeList = null;
                                fBoard.ProcessAllTracks(AddTrackWidthToSizeList);
                                ReportSizeList(kTrackWidth, true);
                        }


                        private void ReportSizeListFromArcWidth()
                        {
                                sizeList = null;
                                fBoard.ProcessAllArcs(AddArcWidthToSizeList);
                                ReportSizeList(kArcWidth, true);
                        }


                        private void ReportSizeListFromArcRadius()
                        {
                                sizeList = null;
                                fBoard.ProcessAllArcs(AddArcRadiusToSizeList);
                                ReportSizeList(kArcRadius, true);
                        }


                        private void ReportSizeListFromArcAngles()
                        {
                                sizeList = null;
                                fBoard.ProcessAllArcs(AddArcAnglesToSizeList);
                                // Degrees, not lengths, so the flag is false.
                                ReportSizeList(kArcAngles, false);
                        }


                        private void ReportSizeListFromTextHeight()
                        {
                                sizeList = null;
                                fBoard.ProcessAllTexts(AddTextHeightToSizeList);
                                ReportSizeList(kTextHeight, true);
                        }


                        private void ReportSizeListFromTextWidth()
                        {
                                sizeList = null;
                                fBoard.ProcessAllTexts(AddTextWidthToSizeList);
                                ReportSizeList(kTextWidth, true);
                        }
                        /// <summary>
                        /// No callback runs before reporting, so this section always reports an
                        /// empty list.
                        /// </summary>
                        private void ReportSizeListFromPolygonClearance()
                        {
                                sizeList = null;
                                ReportSizeList(kPolygonClearance, true);
                        }


                        /// <summary>
                        /// Iterates nets instead of primitives. Each net adds its calculated
                        /// routing width.
                        /// </summary>
                        private void ReportSizeListFromNetWidth()
                        {
                                sizeList = null;
                                fBoard.ProcessAllNets(AddNetWidthToSizeList);
                                ReportSizeList(kNetWidth, true);
                        }


                        private void ReportSizeListFromNetViaSize()
                        {
                                sizeList = null;
                                fBoard.ProcessAllNets(AddNetViaSizeToSizeList);
                                ReportSizeList(kNetViaSize, true);
                        }

                        /// <summary>
                        /// Returns true when any recognized parameter is present. "All" takes
                        /// precedence: "True" sets every option, and any other value leaves the set
                        /// empty, because Execute cleared it. Otherwise each option named by its
                        /// parameter is set or unset, and unnamed options stay cleared.
                        /// </summary>
                        private bool GetState_Parameter(IParameterList parameters)
                        {
                                string theParameter = null;
                                bool Result = false;
                                if (PcbParam.GetState_Parameter(parameters, "All", ref theParameter))
                                {
                                        Result = true;
                                        if (Rt_Util.Utils.TokenEqual(theParameter, "True"))
                                        {
                                                SetAllOptions(true);
                                        }
                                }
                                else
                                {
                                        // Indexes cParameterNames by option value from 0 through
                                        // eBoardReportOption_CopperArea. An option added to the
                                        // enum needs an entry at the matching position.
                                        for (TBoardReportOption i = 0; i <= TBoardReportOption.eBoardReportOption_CopperArea; i++)
                                                if (PcbParam.GetState_Parameter(parameters, cParameterNames[(int)i], ref theParameter))
                                                {
                                                        Result = true;
                                                        if (Rt_Util.Utils.TokenEqual(theParameter, "True"))
                                                        {
                                                                Options.Set(i);
                                                        }
                                                        else
                                                        {
                                                                Options.Unset(i);
                                                        }
                                                }
                                }
                                return Result;
                        }

                        /// <summary>
                        /// Reads one boolean per option. A key missing from the file reads as false
                        /// and unsets that option.
                        /// </summary>
                        private void Import_FromIniFile()
                        {
                                IOptionsReader or = OptionsManager.Instance.GetOptionsReader("AdvPCB", RT_PCBProcs.GetIniFileName());

                                for (TBoardReportOption i = 0; i <= TBoardReportOption.eBoardReportOption_CopperArea; i++)
                                        if (or.ReadBoolean(kBoardReportOptionsIniHeader, cINIFieldNames[(int)i], false))
                                                Options.Set(i);
                                        else
                                                Options.Unset(i);
                        }

                        /// <summary>
                        /// Writes every option's state under the same keys that Import_FromIniFile
                        /// reads.
                        /// </summary>
                        private void Export_ToIniFile()
                        {
                                IOptionsWriter ow = OptionsManager.Instance.GetOptionsWriter("AdvPCB");

                                for (TBoardReportOption i = 0; i <= TBoardReportOption.eBoardReportOption_CopperArea; i++)
                                        ow.WriteBoolean(kBoardReportOptionsIniHeader, cINIFieldNames[(int)i], Options.ContainsValue(i));
                        }

                        /// <summary>
                        /// The dialog edits Options through the ref parameter. A false result makes
                        /// Execute return without a report.
                        /// </summary>
                        private bool Import_FromUser()
                        {
                                return iBoard.GetState_UIManager().RunChangeBoardReportOptionsDialog(ref Options);
                        }

                        /// <summary>
                        /// default gives an empty set; true then sets every option up to
                        /// CopperArea.
                        /// </summary>
                        private void SetAllOptions(bool b)
                        {
                                Options = default;
                                if (b)
                                {
                                        for (TBoardReportOption i = 0; i <= TBoardReportOption.eBoardReportOption_CopperArea; i++)
                                                Options.Set(i);
                                }
                        }

                        private string FileName => GetFilename();

                        /// <summary>
                        /// Section titles for the report, also used as parameter names in
                        /// cParameterNames. kLayerInfo additionally titles the layer section in
                        /// Report.
                        /// </summary>
                        private const string kBoardReportOptionsIniHeader = "BoardReportOptions";
                        private const string kAppendFile = "Append File";
                        private const string kBoardSpecs = "Board Specifications";
                        private const string kLayerInfo = "Layer Information";
                        private const string kLayerPair = "Drill Pair";
                        private const string kNonPlatedHoles = "Non-Plated Hole Size";
                        private const string kPlatedHoles = "Plated Hole Size";
                        private const string kNonPlatedSlots = "Non-Plated Slot Size";
                        private const string kPlatedSlots = "Plated Slot Size";
                        private const string kNonPlatedSquareHoles = "Non-Plated Square Holes Size";
                        private const string kPlatedSquareHoles = "Plated Square Holes Size";
                        private const string kAnnularRingsTopLayer = "Top Layer Annular Ring Size";
                        private const string kAnnularRingsMidLayer1 = "Mid Layer Annular Ring Size";
                        private const string kAnnularRingsBottomLayer = "Bottom Layer Annular Ring Size";
                        private const string kPadSolderMask = "Pad Solder Mask";
                        private const string kPadPasteMask = "Pad Paste Mask";
                        private const string kPadPwrGndExpansion = "Pad Pwr/Gnd Expansion";
                        private const string kPadReliefConductorWidth = "Pad Relief Conductor Width";
                        private const string kPadReliefAirGap = "Pad Relief Air Gap";
                        private const string kPadReliefEntries = "Pad Relief Entries";
                        private const string kViaSolderMask = "Via Solder Mask";
                        private const string kViaPwrGndExpansion = "Via Pwr/Gnd Expansion";
                        private const string kTrackWidth = "Track Width";
                        private const string kArcWidth = "Arc Line Width";
                        private const string kArcRadius = "Arc Radius";
                        private const string kArcAngles = "Arc Degrees";
                        private const string kTextHeight = "Text Height";
                        private const string kTextWidth = "Text Width";
                        private const string kPolygonClearance = "Polygon Clearance";
                        private const string kNetWidth = "Net Track Width";
                        private const string kNetViaSize = "Net Via Size";
                        private const string kRoutingInfo = "Routing Information";
                        private const string kSelectedObjects = "SelectedObjects";
                        private const string kCopperArea = "CopperArea";

                        /// <summary>
                        /// 33 names indexed by option value. The position of each entry must match
                        /// the option it stands for and the entry at the same position in
                        /// cINIFieldNames.
                        /// </summary>
                        private readonly static string[] cParameterNames =
                            {
                                    kAppendFile,
                                    kSelectedObjects,
                                    kBoardSpecs,
                                    kLayerInfo,
                                    kLayerPair,
                                    kNonPlatedHoles,
                                    kPlatedHoles,
                                    kNonPlatedSlots,
                                    kPlatedSlots,
                                    kNonPlatedSquareHoles,
                                    kPlatedSquareHoles,
                                    kAnnularRingsTopLayer,
                                    kAnnularRingsMidLayer1,
                                    kAnnularRingsBottomLayer,
                                    kPadSolderMask,
                                    kPadPasteMask,
                                    kPadPwrGndExpansion,
                                    kPadReliefConductorWidth,
                                    kPadReliefAirGap,
                                    kPadReliefEntries,
                                    kViaSolderMask,
                                    kViaPwrGndExpansion,
                                    kTrackWidth,
                                    kArcWidth,
                                    kArcRadius,
                                    kArcAngles,
                                    kTextHeight,
                                    kTextWidth,
                                    kPolygonClearance,
                                    kNetWidth,
                                    kNetViaSize,
                                    kRoutingInfo,
                                    kCopperArea
                            };

                        /// <summary>
                        /// Settings file keys in the same 33 positions as cParameterNames. Some
                        /// keys differ from their parameter names, for example "NetStatusInfo" at
                        /// position 0 against "Append File".
                        /// </summary>
                        private readonly static string[] cINIFieldNames =
                        {
                                    "NetStatusInfo",
                                    kSelectedObjects,
                                    "PCBBoardInfo",
                                    "ShowLayerInfo",
                                    "ShowLayerPair",
                                    "NonPlatedHoles",
                                    "PlatedHoles",
                                    "NonPlatedSlots",
                                    "PlatedSlots",
                                    "NonPlatedSquareHoles",
                                    "PlatedSquareHoles",
                                    "TopLayerAnnularRing",
                                    "MidLayerAnnularRing",
                                    "BottomLayerAnnularRing",
                                    "PadSolderMask",
                                    "PadPasteMask",
                                    "PadPwrGndExpansion",
                                    "PadReliefConductorWidth",
                                    "PadReliefAirGap",
                                    "PadReliefEntries",
                                    "ViaSolderMask",
                                    "ViaPwrGndExpansion",
                                    "TrackWidth",
                                    "ArcLineWidth",
                                    "ArcRadius",
                                    "ArcAngles",
                                    "TextHeight",
                                    "TextWidth",
                                    "PolygonClearance",
                                    "NetWidth",
                                    "NetViaSize",
                                    "RoutingInfo",
                                    "CopperArea"
                        };
                }

                /// <summary>
                /// Layer whose pad stack sizes the annular ring callbacks read. It is set before
                /// each annular ring pass.
                /// </summary>
                private static Basic.TV7_Layer annularRingLayer;
                private static bool selectedObjects;
                /// <summary>
                /// The hole size currently being searched for or counted, shared by the Smallest...
                /// and Ct... callbacks.
                /// </summary>
                private static int curHoleSize;
                /// <summary>
                /// Chooses whether the hole callbacks match plated or non-plated primitives. Vias
                /// only take part when it is true.
                /// </summary>
                private static bool doingPlated;
                /// <summary>
                /// Per-size counts for vias, round-hole pads, slotted pads and square-hole pads.
                /// The GetNextSmallest... methods zero them before each count.
                /// </summary>
                private static int vCt, pCt, pSlotsCt, pSquareHolesCt;
                /// <summary>
                /// The slot length paired with curHoleSize when slots are found and counted.
                /// </summary>
                private static int curSlotLength;

                private partial class TNetReporter
                {
                        private DataModel.Wrappers.Board fBoard;
                        private readonly IPCB_Board2 iBoard;

                        public TNetReporter(DataModel.Wrappers.Board board)
                        {
                                fBoard = board;
                                iBoard = DataModel.Wrappers.Common.Utils.GetIPCBBoard(fBoard);
                        }

                        /// <summary>
                        /// Plane nets get their layer value as text; every other net gets "Signal
                        /// Layers Only".
                        /// </summary>
                        private string NetLayerStr(Net net)
                        {
                                TV7_LayerWrapper l = net.Layer;
                                if (l.IsInternalPlaneLayer())
                                {
                                        l = net.Layer;
                                        return l.Value.ToString();
                                }
                                return "Signal Layers Only";
                        }
                }

                private partial class TComponentReport
                {
                        /// <summary>
                        /// Holds the open writer for WriteHeader and WriteSummary. OutputFileName
                        /// points at a temporary file while writing and is restored to the target
                        /// afterwards.
                        /// </summary>
                        private readonly DataModel.Wrappers.Board fBoard;
                        private readonly IPCB_Board2 iBoard;
                        private StreamWriter F;
                        private string OutputFileName;
                        private readonly PCBComponentLibrary CompLibrary;
                        /// <summary>
                        /// Starts as the library's current component. CreateLibraryReport reassigns
                        /// it while scanning, so after that call it holds the last list entry.
                        /// </summary>
                        private LibComponent Component;

                        public TComponentReport(DataModel.Wrappers.Board aBoard, string aOutputFileName, PCBComponentLibrary aCompLibrary)
                        {
                                fBoard = aBoard;
                                iBoard = DataModel.Wrappers.Common.Utils.GetIPCBBoard(fBoard);
                                OutputFileName = aOutputFileName;
                                CompLibrary = aCompLibrary;
                                Component = aCompLibrary.CurrentComponent;
                        }

                        /// <summary>
                        /// Collects the pattern name of each non-null library entry and sorts the
                        /// names alphanumerically, so "R2" comes before "R10". Then it writes a
                        /// header, the component count from the full list, and one name per line.
                        /// </summary>
                        public void CreateLibraryReport()
                        {
                                TDate d = new TDate();
                                TTime t = new TTime();
                                List<string> sortedPatterns = new List<string>();
                                int cC = CompLibrary.ComponentList.Count();
                                for (int i = 0; i < cC; i++)
                                {
                                        Component = (LibComponent)CompLibrary.ComponentList.At(i);
                                        if (Component != null)
                                                sortedPatterns.Add(Component.Pattern);
                                }

                                AlphaNumericSort(sortedPatterns);

                                string theOutputFileName = OutputFileName;
                                // The target is kept in theOutputFileName while the text goes to a
                                // temporary file. The target is restored after the move, so
                                // LoadReportIntoTextEditor opens the final file.
                                OutputFileName = DXP.Utils.GetTemporaryFileName();
                                Rt_Util.Utils.GetCurrentTimeRec(ref t);
                                Rt_Util.Utils.GetCurrentDate(ref d);
                                using (F = new StreamWriter(OutputFileName, false, Encoding.ASCII))
                                {
                                        F.WriteLine("PCB Library : " + Path.GetFileName(fBoard.FileName()));
                                        F.WriteLine("Date        : " + Rt_Util.Utils.DateString(d));
                                        F.WriteLine("Time        : " + Rt_Util.Utils.TimeString(t));
                                        F.WriteLine("");
                                        F.WriteLine("");
                                        F.WriteLine("");
                                        F.WriteLine($"Component Count : {CompLibrary.ComponentList.Count()}");
                                        F.WriteLine("");
                                        F.WriteLine("Component Name");
                                        F.WriteLine("-----------------------------------------------");
                                        F.WriteLine("");

                                        int cS = sortedPatterns.Count;
                                        for (int cSI = 0; cSI < cS; cSI++)
                                        {
                                                F.WriteLine(sortedPatterns[cSI]);
                                        }
                                        F.Close();
                                }

                                // Runs after the using block has closed the writer, so the
                                // temporary file can be moved onto the target.
                                DXP.Utils.FileOwnership_MoveTempFile(OutputFileName, theOutputFileName);
                                OutputFileName = theOutputFileName;
                        }


                        /// <summary>
                        /// Opens whatever OutputFileName holds. After either Create... method that
                        /// is the final file name.
                        /// </summary>
                        public void LoadReportIntoTextEditor()
                        {
                                DXP.ClientProcs.RunReportEditorWithFile(OutputFileName, "");
                        }

                        /// <summary>
                        /// Requires F to be open, because it writes into the report being built.
                        /// The board extent is converted to whole mils on each side, then the
                        /// difference is converted back to coordinates. Metric boards show it in
                        /// mm; otherwise the value is divided by 1000 before formatting and
                        /// labelled "in".
                        /// </summary>
                        private void WriteHeader()
                        {
                                TDate d = new TDate();
                                TTime t = new TTime();
                                Rt_Util.Utils.GetCurrentTimeRec(ref t);
                                Rt_Util.Utils.GetCurrentDate(ref d);
                                F.WriteLine("Component   : " + Component.Pattern);
                                F.WriteLine("PCB Library : " + Path.GetFileName(fBoard.FileName()));
                                F.WriteLine("Date        : " + Rt_Util.Utils.DateString(d));
                                F.WriteLine("Time        : " + Rt_Util.Utils.TimeString(t));
                                F.WriteLine("");
                                F.WriteLine("");
                                F.WriteLine("");

                                string boardSize;
                                int bSx = Melnotro.Pcb.Common.xPCBProcs.CoordToIntMils(fBoard.BoardMaximumX) - Melnotro.Pcb.Common.xPCBProcs.CoordToIntMils(fBoard.BoardMinimumX);
                                int bSy = Melnotro.Pcb.Common.xPCBProcs.CoordToIntMils(fBoard.BoardMaximumY) - Melnotro.Pcb.Common.xPCBProcs.CoordToIntMils(fBoard.BoardMinimumY);
                                if (fBoard.GetState_DisplayUnit() == TUnit.eMetric)
                                        boardSize = $"{Melnotro.Pcb.Common.Utility.GetRealUnitStringNoUnits(fBoard.GetState_DisplayUnit(), EDP.Utils.MilsToCoord(bSx))} x {Melnotro.Pcb.Common.Utility.GetRealUnitStringNoUnits(fBoard.GetState_DisplayUnit(), EDP.Utils.MilsToCoord(bSy))} mm";
                                else
                                        boardSize = $"{Melnotro.Pcb.Common.Utility.GetRealUnitStringNoUnits(fBoard.GetState_DisplayUnit(), EDP.Utils.MilsToCoord(bSx) / 1000.0)} x {Melnotro.Pcb.Common.Utility.GetRealUnitStringNoUnits(fBoard.GetState_DisplayUnit(), EDP.Utils.MilsToCoord(bSy) / 1000.0)} in";

                                F.WriteLine("Dimension : " + boardSize);
                        }

                        /// <summary>
                        /// Writes the header and then the summary into a temporary file, then moves
                        /// it onto the requested name. WriteHeader and WriteSummary rely on F being
                        /// open inside this block.
                        /// </summary>
                        public void CreateComponentReport()
                        {
                                string theOutputFileName = OutputFileName;
                                OutputFileName = DXP.Utils.GetTemporaryFileName();
                                using (F = new StreamWriter(OutputFileName, false, Encoding.ASCII))
                                {
                                        WriteHeader();

                                        WriteSummary();

                                        F.Close();
                                }

                                DXP.Utils.FileOwnership_MoveTempFile(OutputFileName, theOutputFileName);
                                OutputFileName = theOutputFileName;
                        }
                }
        }
}
