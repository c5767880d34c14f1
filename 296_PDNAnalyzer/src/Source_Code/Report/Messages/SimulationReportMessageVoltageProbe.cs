/*
 * A report message for one or two voltage probe readings. Each reading is a VoltageProbeLine of
 * preformatted strings, and when a second reading is present, the message also shows their
 * difference. It gives no caption or body; its content comes out only through ToString, as plain
 * text with CRLF breaks, and through ToHTMLString, as HTML with bold values. It also keeps an
 * image description for the related picture.
 */
namespace PDNAnalyzer.Source_Code.Report.Messages
{
    using PDNA.DataModel;
    using PDNAnalyzer.Source_Code.Report.ReportDataUnits;

    public class SimulationReportMessageVoltageProbe : SimulationReportMessageBase
    {
        /// <summary>
        /// Holds one reading as display strings; no parsing or unit conversion is done here.
        /// </summary>
        public class VoltageProbeLine
        {
            public string Value { get; private set; }
            public string Unit { get; private set; }
            public string Layer { get; private set; }
            public string Net { get; private set; }
            public string CoordinateX { get; private set; }
            public string CoordinateY { get; private set; }

            //========================================================================================
            public VoltageProbeLine(string value, string unit, string layer, string net, string coordinateX, string coordinateY)
            {
                Value = value;
                Unit = unit;
                Layer = layer;
                Net = net;
                CoordinateX = coordinateX;
                CoordinateY = coordinateY;
            }
        }

        public VoltageProbeLine Line1 { get; private set; }
        /// <summary>
        /// May be null; in that case neither the second reading nor the difference is written.
        /// </summary>
        public VoltageProbeLine Line2 { get; private set; }
        public string Difference { get; private set; }
        public string DifferenceUnit { get; private set; }
        /// <summary>
        /// Kept for callers; neither ToString nor ToHTMLString reads it.
        /// </summary>
        public ImagesHelper.ImageDescription ImageDescription { get; private set; }

        //============================================================
        public SimulationReportMessageVoltageProbe(VoltageProbeLine line1, VoltageProbeLine line2, string difference, string differenceUnit, ImagesHelper.ImageDescription imageDescription)
        {
            Line1 = line1;
            Line2 = line2;
            Difference = difference;
            DifferenceUnit = differenceUnit;
            ImageDescription = imageDescription;
        }

        //========================================================================================
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Only the two lines and the difference are cleared; DifferenceUnit and
                    // ImageDescription keep their values.
                    Line1 = null;
                    Line2 = null;
                    Difference = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //========================================================================================
        public override string GetMsgCaption()
        {
            // Returns null rather than the base's empty string, so callers must handle null for
            // this message type.
            return null;
        }

        //========================================================================================
        public override string GetMsgBody()
        {
            return null;
        }

        //============================================================
        public override string ToString()
        {
            // Line1 is required here, and Dispose(true) sets it to null, so call this before
            // disposal. Example output: "1.2 V on Layer: Top  Net: VCC  Coordinates: 10 : 20".
            string text = Line1.Value + " " + Line1.Unit + " on Layer: " + Line1.Layer + "  Net: " + Line1.Net + "  Coordinates: " + Line1.CoordinateX + " : " + Line1.CoordinateY;

            if(Line2 != null)
            {
                text += "\r\n" + Line2.Value + " " + Line2.Unit + " on Layer: " + Line2.Layer + "  Net: " + Line2.Net + "  Coordinates: " + Line2.CoordinateX + " : " + Line2.CoordinateY;
                // The difference line appears only together with the second reading, on its own
                // CRLF-separated line.
                text += "\r\nDifference : " + Difference + " " + DifferenceUnit;
            }

            return text;
        }

        public override string ToHTMLString()
        {
            // The block starts and ends with a line break so it stands apart from the surrounding
            // report text; only the value and unit are bold.
            string html = "<br/>" + "<b>" + Line1.Value + " " + Line1.Unit + "</b> on Layer: " + Line1.Layer + "  Net: " + Line1.Net + "  Coordinates: " + Line1.CoordinateX + " : " + Line1.CoordinateY + "<br/>";

            if (Line2 != null) {
                html += "" + "<b>" + Line2.Value + " " + Line2.Unit + "</b> on Layer: " + Line2.Layer + "  Net: " + Line2.Net + "  Coordinates: " + Line2.CoordinateX + " : " + Line2.CoordinateY + "<br/>";
                html += "" + "<b>Difference : " + Difference + " " + DifferenceUnit + "</b><br/>";
            }

            // A closing break follows the last line, whether one or two readings were written.
            html += "<br/>";

            return html;
        }

    }
}
