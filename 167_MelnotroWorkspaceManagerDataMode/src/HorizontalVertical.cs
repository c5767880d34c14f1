/*
 * Keeps a fixed table of 6501 channels, each a SpatialLineArray, as a spatial index of horizontal
 * and vertical lines on a sheet. A line is filed in the channel that
 * SpatialUtils.GetChannelIndexFromCoord gives for its fixed coordinate. It is also filed in one
 * neighbouring channel, reached by shifting that coordinate by the sheet-unit tolerance, so
 * lookups and breaks near a channel edge still find it. Channels are created on demand and
 * recorded in fChannelsList for Reset. Call Setup with the sheet before adding lines, because new
 * channels are built with the current Sheet and Reset sets it to null.
 */
using static Rt_Schematic.Consts;
using rt_basic;

using DXP;

using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class HorizontalVertical
    {
        /// <summary>
        /// Holds every channel registered through SetChannel, in creation order; Reset uses it to
        /// empty each channel before dropping it.
        /// </summary>
        private AdvancedList fChannelsList;
        public Connective Sheet
        {
            get;
            private set;
        }
        /// <summary>
        /// One slot per channel index; a slot stays null until something is first filed there.
        /// </summary>
        private SpatialLineArray[] fChannels = new SpatialLineArray[6501];
        public HorizontalVertical()
        {
            fChannelsList = new AdvancedList();
            Reset();
        }
        /// <summary>
        /// Returns the table size, not the number of channels in use.
        /// </summary>
        public int Count()
        {
            return 6501;
        }
        /// <summary>
        /// Returns null for a channel that has never been created.
        /// </summary>
        public SpatialLineArray GetChannel(int index)
        {
            return fChannels[index];
        }
        /// <summary>
        /// Registers the channel in fChannelsList and points its OwnerChannelsList back at this
        /// object.
        /// </summary>
        private void SetChannel(int index, SpatialLineArray value)
        {
            fChannels[index] = value;
            fChannelsList.Add(value);
            if (value is object)
            {
                value.OwnerChannelsList = this;
            }
        }
        /// <summary>
        /// Returns null unless both ends share the same Y. The ends are ordered so that end1.X is
        /// the smaller one before the line is built.
        /// </summary>
        public SpatialLine AddHorizontalLine(TLocation end1, TLocation end2)
        {
            if (end1.Y != end2.Y)
                return null;
            if (end1.X > end2.X)
            {
                RtUtils.Swap(ref end1.X, ref end2.X);
            }

            // The primary channel comes from the line's Y and is created on first use.
            var channelArr = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref end1.Y));
            if (channelArr is null)
            {
                channelArr = new SpatialLineArray(Sheet);
                if (channelArr is null)
                {
                    return null;
                }

                this.SetChannel(SpatialUtils.GetChannelIndexFromCoord(ref end1.Y), channelArr);
            }

            // The line is filed in a neighbour only when the primary channel accepts it.
            var newLine = channelArr.AddLine(end1, end2);
            if (newLine is object)
            {
                // Tries Y minus the tolerance first and only tries Y plus the tolerance if that
                // lands in the same channel, so a line is copied to at most one neighbour.
                // Example: for a line just above a channel edge, the lower bound falls in the
                // channel below, so the line is added there too.
                var bound1 = end1.Y - Rt_Schematic.Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
                var bound2 = end1.Y + Rt_Schematic.Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
                var bound1ChannelArr = this.GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound1));
                if (!ReferenceEquals(bound1ChannelArr, channelArr))
                {
                    if (bound1ChannelArr is null)
                    {
                        bound1ChannelArr = new SpatialLineArray(Sheet);
                        this.SetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound1), bound1ChannelArr);
                    }

                    bound1ChannelArr.Add(newLine);
                }
                else
                {
                    var bound2ChannelArr = this.GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound2));
                    if (!ReferenceEquals(bound2ChannelArr, channelArr))
                    {
                        if (bound2ChannelArr is null)
                        {
                            bound2ChannelArr = new SpatialLineArray(Sheet);
                            this.SetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound2), bound2ChannelArr);
                        }

                        bound2ChannelArr.Add(newLine);
                    }
                }
            }

            return newLine;
        }
        /// <summary>
        /// Vertical counterpart of AddHorizontalLine: it requires equal X, orders the ends by Y and
        /// files the line by X.
        /// </summary>
        public SpatialLine AddVerticalLine(TLocation end1, TLocation end2)
        {
            if (end1.X != end2.X)
                return null;
            if (end1.Y > end2.Y)
            {
                RtUtils.Swap(ref end1.Y, ref end2.Y);
            }

            var channelArr = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref end1.X));
            if (channelArr is null)
            {
                channelArr = new SpatialLineArray(Sheet);
                this.SetChannel(SpatialUtils.GetChannelIndexFromCoord(ref end1.X), channelArr);
            }

            var newLine = channelArr.AddLine(end1, end2);
            if (newLine is object)
            {
                var bound1 = end1.X - Rt_Schematic.Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
                var bound2 = end1.X + Rt_Schematic.Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
                var bound1ChannelArr = this.GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound1));
                if (!ReferenceEquals(bound1ChannelArr, channelArr))
                {
                    if (bound1ChannelArr is null)
                    {
                        bound1ChannelArr = new SpatialLineArray(Sheet);
                        this.SetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound1), bound1ChannelArr);
                    }

                    bound1ChannelArr.Add(newLine);
                }
                else
                {
                    var bound2ChannelArr = this.GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound2));
                    if (!ReferenceEquals(bound2ChannelArr, channelArr))
                    {
                        if (bound2ChannelArr is null)
                        {
                            bound2ChannelArr = new SpatialLineArray(Sheet);
                            this.SetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound2), bound2ChannelArr);
                        }

                        bound2ChannelArr.Add(newLine);
                    }
                }
            }

            return newLine;
        }
        /// <summary>
        /// Empties each registered channel with DeleteAll, nulls the list entries and table slots,
        /// and clears Sheet. Setup must run again before new channels get a sheet.
        /// </summary>
        public void Reset()
        {
            Sheet = null;
            for (int i = 0, loopTo = fChannelsList.Count; i < loopTo; i++)
            {
                ((SpatialLineArray)fChannelsList[i]).DeleteAll();
                fChannelsList[i] = null;
            }

            fChannelsList.Clear();
            for (int i = 0, loopTo1 = fChannels.Length; i < loopTo1; i++)
                fChannels[i] = null;
        }
        /// <summary>
        /// Searches only the channel of location.Y. The neighbour copies made when lines were added
        /// are what let a line filed near a channel edge be found here. The outputs stay false or
        /// null when that channel does not exist.
        /// </summary>
        public bool IntersectHorizontalLineAtLocation(TLocation location, out bool isLineSignalHarness, out bool isLineInferredObject, out SpatialLine hitSpatialLine)
        {
            isLineSignalHarness = false;
            isLineInferredObject = false;
            hitSpatialLine = null;
            var retVal = false;
            var channelArr = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref location.Y));
            if (channelArr is object)
            {
                retVal = channelArr.IntersectHorizontal(location, out isLineSignalHarness, out isLineInferredObject, out hitSpatialLine);
            }

            return retVal;
        }
        /// <summary>
        /// Same as the horizontal search, but keyed by location.X.
        /// </summary>
        public bool IntersectVerticalLineAtLocation(TLocation location, out bool isLineSignalHarness, out bool isLineInferredObject, out SpatialLine hitSpatialLine)
        {
            isLineSignalHarness = false;
            isLineInferredObject = false;
            hitSpatialLine = null;
            var retVal = false;
            var channelArr = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref location.X));
            if (channelArr is object)
            {
                retVal = channelArr.IntersectVertical(location, out isLineSignalHarness, out isLineInferredObject, out hitSpatialLine);
            }

            return retVal;
        }
        /// <summary>
        /// Files t in the channel for n and in one neighbour within tolerance, trying the lower one
        /// first, in the same way as the line-adding methods. Channels are created as needed
        /// through GetCollectionPtrFromCoord.
        /// </summary>
        public void InsertAtCoord(int n, Connective t)
        {
            var collectionPtr = GetCollectionPtrFromCoord(n);
            collectionPtr?.Add(t);
            var lowerCollectionPtr = GetCollectionPtrFromCoord(n - Rt_Schematic.Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]);
            if (!ReferenceEquals(lowerCollectionPtr, collectionPtr) & lowerCollectionPtr is object)
            {
                lowerCollectionPtr.Add(t);
            }
            else
            {
                var upperCollectionPtr = GetCollectionPtrFromCoord(n + Rt_Schematic.Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]);
                if (!ReferenceEquals(upperCollectionPtr, collectionPtr) & upperCollectionPtr is object)
                {
                    upperCollectionPtr.Add(t);
                }
            }
        }
        /// <summary>
        /// Unlike GetChannel, this creates and registers an empty channel when none exists yet.
        /// </summary>
        public ConnectiveList GetCollectionPtrFromCoord(int n)
        {
            var channelArr = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref n));
            if (channelArr is null)
            {
                channelArr = new SpatialLineArray(Sheet);
                if (channelArr is null)
                {
                    return null;
                }

                this.SetChannel(SpatialUtils.GetChannelIndexFromCoord(ref n), channelArr);
            }

            return channelArr;
        }
        /// <summary>
        /// A read-only lookup: it returns false when n is outside 0..650000000 or no channel exists
        /// yet, and it never creates a channel. When n is in range, p is overwritten, possibly with
        /// null.
        /// </summary>
        public bool ArrayFromCoord(int n, ref ConnectiveList p)
        {
            if (n < 0 | n > 650000000)
            {
                return false;
            }

            p = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref n));
            return p is object;
        }

        /// <summary>
        /// Clears all channels before binding the new sheet, so lines from a previous sheet are
        /// dropped.
        /// </summary>
        public void Setup(Connective aSheet)
        {
            Reset();
            Sheet = aSheet;
        }

        /// <summary>
        /// Breaks vertical lines at the location in its own channel and in one neighbour, the lower
        /// one first. These are the channels a line is filed in when added. No channel is created.
        /// </summary>
        public void BreakVerticalLineAtLocation(TLocation location)
        {
            var locationArray = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref location.X));
            if (locationArray is object)
            {
                locationArray.BreakVertical(location);
            }

            var bound1 = location.X - Rt_Schematic.Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
            var bound2 = location.X + Rt_Schematic.Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
            var bound1Array = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound1));
            var bound2Array = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound2));
            if (!ReferenceEquals(bound1Array, locationArray) & bound1Array is object)
            {
                bound1Array.BreakVertical(location);
            }
            else if (!ReferenceEquals(bound2Array, locationArray) & bound2Array is object)
            {
                bound2Array.BreakVertical(location);
            }
        }

        /// <summary>
        /// Horizontal counterpart of BreakVerticalLineAtLocation, keyed by location.Y.
        /// </summary>
        public void BreakHorizontalLineAtLocation(TLocation location)
        {
            var locationArray = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref location.Y));
            if (locationArray is object)
            {
                locationArray.BreakHorizontal(location);
            }

            var bound1 = location.Y - Rt_Schematic.Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
            var bound2 = location.Y + Rt_Schematic.Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
            var bound1Array = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound1));
            var bound2Array = GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref bound2));
            if (!ReferenceEquals(bound1Array, locationArray) & bound1Array is object)
            {
                bound1Array.BreakHorizontal(location);
            }
            else if (!ReferenceEquals(bound2Array, locationArray) & bound2Array is object)
            {
                bound2Array.BreakHorizontal(location);
            }
        }
    }
}
