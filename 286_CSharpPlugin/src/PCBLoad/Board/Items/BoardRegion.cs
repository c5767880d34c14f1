using CSharpPlugin.PCBLoad.Board.Items;
using Newtonsoft.Json;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CSharpPlugin.PCBLoad.Board.Items
{
    /// <summary>
    ///     Represents the Board Layer stack region.
    /// </summary>
    public class BoardRegion
    {
        /// <summary>
        ///     Gets or sets the list of the region's contours.
        /// </summary>
        public List<BoardRegionContour> Contours { get; set; }

        /// <summary>
        ///     Gets or sets reference to Melnotro's region object.
        /// </summary>
        [JsonIgnore]
        public IPCB_BoardRegion PCBRegion { get; set; }

        /// <summary>
        ///     Layer Stack Z coordinate of the top layer of the region
        /// </summary>
        public int TopZ { get; set; }

        /// <summary>
        ///     Layer Stack Z coordinate of the bottom layer of the region
        /// </summary>
        public int BottomZ { get; set; }

        /// <summary>
        ///     Board Z coordinate of the top layer in the region
        /// </summary>
        public int ComponentsTopZ { get; set; }

        /// <summary>
        ///     Board Z coordinate of the bottom layer in the region
        /// </summary>
        public int ComponentsBottomZ { get; set; }

        /// <summary>
        /// Regions start unlocked and rigid unless the loader sets these flags.
        /// </summary>
        public bool LockedIn3D { get; set; } = false;

        public bool IsFlex { get; set; } = false;

        public int InternalUID { get; set; }

        /// <summary>
        /// ID of the stack to which this region belongs to. This is used to determine junction regions that are typically large for easier manipulation
        /// </summary>
        public long StackID { get; set; } = 0;
        /// <summary>
        /// StackID is written only when OpenCascade is in use; Newtonsoft.Json reads this
        /// ShouldSerialize method by naming convention.
        /// </summary>
        public bool ShouldSerializeStackID() => CppBridge.UseOpenCascade;

        /// <summary>
        /// Z order index of the region in the stack within stack.
        /// </summary>
        public int Priority { get; set; } = 0;
        /// <summary>
        /// Priority follows the same OpenCascade-only rule as StackID.
        /// </summary>
        public bool ShouldSerializePriority() => CppBridge.UseOpenCascade;

        public HashSet<int> TV7LayerIDsInRegionStack { get; set; }

        /// <summary>
        /// Returns an empty list when the set is null, and the order of the list is not defined.
        /// </summary>
        public List<int> GetTV7LayersList() => TV7LayerIDsInRegionStack?.ToList() ?? [];

        public List<BoardBendingLine> BendingLines { get; set; }

        #region Embedded type: BoardRegionContour

        public class BoardRegionContour
        {
            public List<BoardPoint> Points { get; set; }

            /// <summary>
            /// Only X and Y are scanned and Z is always 0. An empty list, or an empty first
            /// contour, returns the origin even when other contours hold points.
            /// </summary>
            public static BoardPoint GetMinXYZ(List<BoardRegionContour> contours)
            {
                if (contours.Count == 0)
                {
                    return new BoardPoint(0, 0, 0);
                }

                if (contours[0].Points.Count == 0)
                {
                    return new BoardPoint(0, 0, 0);
                }

                // Seeding from the first point keeps negative minima correct, which seeding from
                // zero would not.
                var xMin = contours[0].Points[0].X;
                var yMin = contours[0].Points[0].Y;

                foreach (var boardRegionContour in contours)
                {
                    foreach (var boardPoint in boardRegionContour.Points)
                    {
                        xMin = Math.Min(xMin, boardPoint.X);
                        yMin = Math.Min(yMin, boardPoint.Y);
                    }
                }

                return new BoardPoint(xMin, yMin, 0);
            }

            /// <summary>
            /// Same as the static version but for this contour alone; an empty contour gives the
            /// origin.
            /// </summary>
            public BoardPoint GetMinXYZ()
            {
                if (Points.Count == 0)
                {
                    return new BoardPoint(0, 0, 0);
                }

                var xMin = Points[0].X;
                var yMin = Points[0].Y;

                for (var i = 1; i < Points.Count; i++)
                {
                    xMin = Math.Min(xMin, Points[i].X);
                    yMin = Math.Min(yMin, Points[i].Y);
                }

                return new BoardPoint(xMin, yMin, 0);
            }
        }

        #endregion
    }
}
