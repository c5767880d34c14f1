
namespace SDKImporter.SMB
{
    /// <summary>
    /// Represents arc object
    /// </summary>
    internal class ArcSMB : SMBBase
    {
        /// <summary>
        /// Parse ArcSMB
        /// </summary>
        /// <param name="data">Array of the properties of the arc</param>
        public ArcSMB(string[] data) : base(data)
        {
            Center = new rt_basic.TLocation { X = SMBToMelnotro.Convert(data[1]), Y = SMBToMelnotro.Convert(data[2]) };
            Radius = SMBToMelnotro.Convert(data[3]);
            // Field 4 is the end angle and field 5 the start angle, both in radians and read with
            // the invariant culture; π becomes 180.
            EndAngle = Convert.ToDouble(data[4], System.Globalization.CultureInfo.InvariantCulture) * 180 / Math.PI;
            StartAngle = Convert.ToDouble(data[5], System.Globalization.CultureInfo.InvariantCulture) * 180 / Math.PI;
            // The orientation field is optional; when it is absent or "0", Orientation is false.
            if (data.Length > 6)
            {
                Orientation = data[6] != "0";
            }
            else
            {
                Orientation = false;
            }
        }

        /// <summary>
        /// Arc center
        /// </summary>
        public rt_basic.TLocation Center { get; }

        /// <summary>
        /// Arc radius
        /// </summary>
        public int Radius { get; }

        /// <summary>
        /// Arc start angle
        /// </summary>
        public double StartAngle { get; }

        /// <summary>
        /// Arc end angle
        /// </summary>
        public double EndAngle { get; }

        /// <summary>
        /// Arc orientation
        /// </summary>
        public bool Orientation { get; }
    }
}
