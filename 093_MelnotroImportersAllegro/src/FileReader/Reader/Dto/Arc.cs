using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;
using static Melnotro.Importers.Allegro.FileReader.Reader.Dto.AlgVersion;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Arc : BaseGraphObjectWithWidth
    {
        // Line start point
        private BoardData.Point startPoint;

        // Line end point
        private BoardData.Point endPoint;

        // RCX = Center point of circle radius that connects the line segment and the arc (x-coordinate)
        private double centerX;

        // RCY = Center point of circle radius that connects the line segment and the arc (y-coordinate)
        private double centerY;

        // RC = Radius of the circle that connects the line segment and the arc (REAL)
        private double radius;

        // A pair of points that define the smallest rectangle on which the arc is drawn
        private BoardData.Point lowerPoint;
        private BoardData.Point upperPoint;

        // TagData-1 CW: There is data only when the arc direction is 'ClockWise'.
        private bool clockWise;

        /// <summary>
        /// Field order is fixed by the file layout: base fields come first, then start, end, center
        /// X/Y, radius and the bounding corners.
        /// </summary>
        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);

            startPoint = state.ReadPoint();
            endPoint = state.ReadPoint();
            centerX = state.ReadDouble();
            centerY = state.ReadDouble();
            radius = state.ReadDouble();
            lowerPoint = state.ReadPoint();
            upperPoint = state.ReadPoint();

            // Only bit 14 is expected in tagData. Any other bits give a warning, but reading goes
            // on.
            switch (tagData)
            {
                case 0:
                case 1 << 14:
                    break;
                default:
                    BinaryFileReaderLogger.LogWarn("Invalid tagData");
                    break;
            }

            // Direction comes from bit 14 alone, even when other bits are set.
            clockWise = (tagData & 1 << 14) != 0;
        }

        public override object CreateObject(BuildState state)
        {
            BoardData.Arc res = state.RegisterObject(ObjectId, new BoardData.Arc(lowerPoint, upperPoint, startPoint, endPoint,
                centerX, centerY, radius, LineWidth, clockWise, TagData));

            return res;
        }
    }
}
