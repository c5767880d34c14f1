/*
 * Reorders a sheet's annotatable parts into a band-by-band sequence for annotation. A constructor
 * gathers the parts and calls Init. Init splits the sheet into equal bands, along X for the column
 * orders or along Y for the row orders, and picks one of four static comparers. RunOnParts then
 * tags every part with its band id, walks the bands in order, sorts each band's parts with the
 * chosen comparer and joins the results. The comparers read the static gvSortLocation, which every
 * Init overwrites, so they use the location setting of the most recently initialized sorter.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Melnotro.WorkspaceManager.Core;

using EDP;

using RT_Workspace;

using Sch = Melnotro.WorkspaceManager.DataModel;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>Arrange parts into new sort order for annotation</summary>
    internal class AnnotateSorter
    {
        private IDocument sheet;
        private TSortOrder sortOrder;
        private TSortLocation sortLocation;
        private bool useBands;
        private List<IPart> partList;
        /// <summary>
        /// Init sets numberBands and bandWidth. bandWidth is the sheet length divided by the band
        /// count in integer arithmetic.
        /// </summary>
        private int numberBands;
        private int bandWidth;
        private IComparer<IPart> sortRoutine;
        /// <summary>
        /// Static so the static comparers passed to Comparer.Create can read it; Init assigns it
        /// from sortLocation.
        /// </summary>
        private static TSortLocation gvSortLocation;
        /// <summary>
        /// Loads the sheet's annotate parts by index, from 0 to DM_PartAnnotateCount - 1, in the
        /// order the sheet returns them.
        /// </summary>
        public AnnotateSorter(IDocument aSheet, TSortOrder aSortOrder, TSortLocation aSortLocation, bool aUseBands)
        {
            sheet = aSheet;
            sortOrder = aSortOrder;
            sortLocation = aSortLocation;
            useBands = aUseBands;
            partList = new List<IPart>();
            var loopTo = sheet.DM_PartAnnotateCount();
            for (var i = 0; i < loopTo; i++)
            {
                var iPart = sheet.DM_PartsAnnotate(i);
                partList.Add(iPart);
            }

            Init();
        }
        /// <summary>
        /// Stores the caller's list by reference rather than copying it, so RunOnParts reads
        /// whatever the list holds when it runs.
        /// </summary>
        public AnnotateSorter(IDocument aSheet, List<IPart> aPartList, TSortOrder aSortOrder, TSortLocation aSortLocation, bool aUseBands)
        {
            sheet = aSheet;
            sortOrder = aSortOrder;
            sortLocation = aSortLocation;
            useBands = aUseBands;
            partList = aPartList;
            Init();
        }
        private void Init()
        {
            switch (sortOrder)
            {
                case TSortOrder.eUpThenAcross:
                case TSortOrder.eDownThenAcross:
                    {
                        // Column orders band across X using the custom X zone count. A count of
                        // zero or less becomes one band covering the whole sheet. Example: a sheet
                        // width of 1000000 with 4 zones gives bandWidth 250000.
                        numberBands = DMObjectHelper.CustomXZones(sheet);
                        if (numberBands <= 0)
                            numberBands = 1;
                        bandWidth = sheet.DM_SheetSizeX() / numberBands;
                        break;
                    }
                default:
                    {
                        // Row orders (AcrossThenUp, AcrossThenDown and any other value) band along
                        // Y in the same way, using the custom Y zone count and the sheet height.
                        numberBands = DMObjectHelper.CustomYZones(sheet);
                        if (numberBands <= 0)
                            numberBands = 1;
                        bandWidth = sheet.DM_SheetSizey() / numberBands;
                        break;
                    }
            }

            // Column orders compare X first and row orders compare Y first. Any value other than
            // the three named cases falls back to AcrossThenDown.
            switch (sortOrder)
            {
                case TSortOrder.eUpThenAcross:
                    sortRoutine = Comparer<IPart>.Create(AnnotateSorter.PartSort_UpThenAcross);
                    break;
                case TSortOrder.eDownThenAcross:
                    sortRoutine = Comparer<IPart>.Create(AnnotateSorter.PartSort_DownThenAcross);
                    break;
                case TSortOrder.eAcrossThenUp:
                    sortRoutine = Comparer<IPart>.Create(AnnotateSorter.PartSort_AcrossThenUp);
                    break;
                default:
                    sortRoutine = Comparer<IPart>.Create(AnnotateSorter.PartSort_AcrossThenDown);
                    break;
            }

            // Must come after sortLocation is set, because the comparers read only this static
            // copy.
            gvSortLocation = sortLocation;
        }
        /// <summary>
        /// Orders rows by ascending Y, then by ascending X within a row. A null on either side
        /// compares as equal.
        /// </summary>
        public static int PartSort_AcrossThenUp(IPart p1, IPart p2)
        {
            if (p1 is null)
                return 0;
            if (p2 is null)
                return 0;
            var p1Coords = PartSortLocation(p1, gvSortLocation);
            var p2Coords = PartSortLocation(p2, gvSortLocation);
            var retVal = GetDiffSignWithTolerance(p1Coords.Y, p2Coords.Y);
            if (retVal == 0)
                retVal = GetDiffSignWithTolerance(p1Coords.X, p2Coords.X);
            return retVal;
        }
        /// <summary>
        /// Same as AcrossThenUp, but the negated Y result orders rows by descending Y; X within a
        /// row stays ascending.
        /// </summary>
        public static int PartSort_AcrossThenDown(IPart p1, IPart p2)
        {
            if (p1 is null)
                return 0;
            if (p2 is null)
                return 0;
            var p1Coords = PartSortLocation(p1, gvSortLocation);
            var p2Coords = PartSortLocation(p2, gvSortLocation);
            var retVal = -GetDiffSignWithTolerance(p1Coords.Y, p2Coords.Y);
            if (retVal == 0)
                retVal = GetDiffSignWithTolerance(p1Coords.X, p2Coords.X);
            return retVal;
        }
        /// <summary>
        /// Orders columns by ascending X, then by ascending Y within a column.
        /// </summary>
        public static int PartSort_UpThenAcross(IPart p1, IPart p2)
        {
            if (p1 is null)
                return 0;
            if (p2 is null)
                return 0;
            var p1Coords = PartSortLocation(p1, gvSortLocation);
            var p2Coords = PartSortLocation(p2, gvSortLocation);
            var retVal = GetDiffSignWithTolerance(p1Coords.X, p2Coords.X);
            if (retVal == 0)
                retVal = GetDiffSignWithTolerance(p1Coords.Y, p2Coords.Y);
            return retVal;
        }
        /// <summary>
        /// Orders columns by ascending X, then by descending Y within a column.
        /// </summary>
        public static int PartSort_DownThenAcross(IPart p1, IPart p2)
        {
            if (p1 is null)
                return 0;
            if (p2 is null)
                return 0;
            var p1Coords = PartSortLocation(p1, gvSortLocation);
            var p2Coords = PartSortLocation(p2, gvSortLocation);
            var retVal = GetDiffSignWithTolerance(p1Coords.X, p2Coords.X);
            if (retVal == 0)
                retVal = -GetDiffSignWithTolerance(p1Coords.Y, p2Coords.Y);
            return retVal;
        }
        /// <summary>
        /// Uses the part origin for aslPart and the designator location for any other setting.
        /// </summary>
        private static Basic.TPoint PartSortLocation(IPart p, TSortLocation aSortLocation)
        {
            Basic.TPoint retVal;
            if (aSortLocation == TSortLocation.aslPart)
            {
                retVal = new Basic.TPoint(p.DM_LocationX(), p.DM_LocationY());
            }
            else
            {
                retVal = new Basic.TPoint(p.DM_DesignatorLocationX(), p.DM_DesignatorLocationY());
            }

            // Round-trips each coordinate through CoordToDxps and DxpsToCoord, so both operands of
            // a comparison have gone through the same conversion.
            retVal.X = EDP.RtSchUtils.DxpsToCoord(EDP.RtSchUtils.CoordToDxps(retVal.X));
            retVal.Y = EDP.RtSchUtils.DxpsToCoord(EDP.RtSchUtils.CoordToDxps(retVal.Y));
            return retVal;
        }
        /// <summary>
        /// Treats a difference of up to 100000 either way as equal. Example: 250000 vs 180000 gives
        /// v = 70000, which returns 0; 250000 vs 100000 gives 150000, which returns 1.
        /// </summary>
        private static int GetDiffSignWithTolerance(int aValue1, int aValue2)
        {
            var v = aValue1 - aValue2;
            if (Math.Abs(v) <= 100000)
                return 0;
            return Math.Sign(v);
        }
        /// <summary>
        /// Returns a new list and leaves partList unchanged, but it overwrites each part's stored
        /// band id through SetBandId.
        /// </summary>
        public List<IPart> RunOnParts()
        {
            int iBand;
            // These are sentinels. If there is no non-null part, minBand stays above maxBand, both
            // band loops are skipped and an empty list comes back.
            var maxBand = -99999;
            var minBand = 99999;
            var returnList = new List<IPart>();
            var workingList = new List<IPart>();
            // This local function reads iBand from the enclosing scope, so it picks up whichever
            // band the loop below is on.
            void AddPartsToWorkingList(IPart part1)
            {
                if (part1 is object && DMObjectHelper.GetBandId(part1) == iBand)
                {
                    workingList.Add(part1);
                }
            }
            void SetBandIndex(IPart part1)
            {
                if (part1 is object)
                {
                    int usingBandIndex;
                    // The band index is the chosen coordinate divided by bandWidth, truncated.
                    // Example: X 600000 with bandWidth 250000 gives band 2. Without bands every
                    // part lands in band 0, so the whole list is sorted in one pass.
                    if (useBands)
                    {
                        switch (sortOrder)
                        {
                            case TSortOrder.eUpThenAcross:
                            case TSortOrder.eDownThenAcross:
                                {
                                    usingBandIndex = PartSortLocation(part1, sortLocation).X / bandWidth;
                                    break;
                                }

                            default:
                                {
                                    usingBandIndex = PartSortLocation(part1, sortLocation).Y / bandWidth;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        usingBandIndex = 0;
                    }

                    DMObjectHelper.SetBandId(part1, usingBandIndex);
                    if (minBand > usingBandIndex)
                        minBand = usingBandIndex;
                    if (maxBand < usingBandIndex)
                        maxBand = usingBandIndex;
                }
            }
            foreach (var iPart in partList)
                SetBandIndex(iPart);
            // AcrossThenDown walks the bands from highest to lowest, matching the descending Y its
            // comparer uses within a band. Every other order walks from lowest to highest.
            if (sortOrder == TSortOrder.eAcrossThenDown)
            {
                for (iBand = maxBand; iBand >= minBand; iBand += -1)
                {
                    // Each band rescans the full part list for parts whose stored band id equals
                    // iBand. A band in the range that holds no parts adds nothing.
                    foreach (var iPart in partList)
                        AddPartsToWorkingList(iPart);
                    workingList.Sort(sortRoutine);
                    AppendBandToMainSortedList(returnList, workingList);
                    // The same list object is reused for every band, so clearing it here makes the
                    // next band start empty.
                    workingList.Clear();
                }
            }
            else
            {
                for (iBand = minBand; iBand <= maxBand; iBand++)
                {
                    foreach (var iPart in partList)
                        AddPartsToWorkingList(iPart);
                    workingList.Sort(sortRoutine);
                    AppendBandToMainSortedList(returnList, workingList);
                    workingList.Clear();
                }
            }

            workingList = null;
            return returnList;
        }
        /// <summary>
        /// Appends the band's parts in their sorted order and skips nulls.
        /// </summary>
        private void AppendBandToMainSortedList(List<IPart> finalList, List<IPart> workingBand)
        {
            var loopTo = workingBand.Count;
            for (var usingBandIndex = 0; usingBandIndex < loopTo; usingBandIndex++)
            {
                if (!(workingBand[usingBandIndex] is null))
                {
                    finalList.Add(workingBand[usingBandIndex]);
                }
            }
        }
    }
}
