using System.Windows;

using Melnotro.Melmedex.Exporter.Misc;

namespace Melnotro.Melmedex.Exporter.Types
{
    /// <summary>
    /// Represents a track info data set
    /// </summary>
    class TrackInfo
    {
        /// <summary>
        /// Coordinates, width and net for one track segment on one layer.
        /// </summary>
        public string LayerName { get; set; }

        public string NetName { get; set; }

        public int LineWidth { get; set; }

        public Point P1 { get; set; }

        public Point P2 { get; set; }

        /// <summary>
        /// Formats the segment as "x1,y1-x2,y2", with each coordinate formatted by
        /// MelmedexHelper.ToCoordStr; layer, net and width are left out.
        /// </summary>
        public override string ToString()
        {
            return $"{MelmedexHelper.ToCoordStr(P1.X)},{MelmedexHelper.ToCoordStr(P1.Y)}-{MelmedexHelper.ToCoordStr(P2.X)},{MelmedexHelper.ToCoordStr(P2.Y)}";
        }
    }
}
