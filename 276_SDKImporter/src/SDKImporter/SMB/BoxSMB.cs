
namespace SDKImporter.SMB
{
    /// <summary>
    /// Represents box with visible state of the property
    /// </summary>
    internal class BoxSMB : SMBBase
    {
        /// <summary>
        /// Parse BoxSMB
        /// </summary>
        /// <param name="node">Box branch</param>
        public BoxSMB(SMBNode node) : base(node)
        {
            // Row 3 is the property name, row 2 gives X, Y and angle, and the angle is read as a
            // number then cut to a whole one before it becomes a quarter turn.
            PropertyName = string.Join("", Data[3]);
            Point = new rt_basic.TLocation { X = SMBToMelnotro.Convert(Data[2][0]), Y = SMBToMelnotro.Convert(Data[2][1]) };
            Rot = ImporterUtils.AngleToRot(Convert.ToInt32(Convert.ToDouble(Data[2][2], System.Globalization.CultureInfo.InvariantCulture)));
            // The display, name visibility, font and colour fields are read only when row 1 has
            // more than five fields; otherwise they stay 0.
            if (Data[1].Length > 5)
            {
                DisplayParameter = Convert.ToInt32(Data[1][2]);
                VisibleParameterName = Convert.ToInt32(Data[1][3]);
                FontIdx = Convert.ToInt32(Data[1][4]);
                ColorIdx = Convert.ToInt32(Data[1][5]);
            }
        }

        /// <summary>
        /// Name of the property, the box is the part of
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Location of the box
        /// </summary>
        public rt_basic.TLocation Point { get; set; }

        /// <summary>
        /// Rotation of the box
        /// </summary>
        public TRotationBy90 Rot { get; }

        /// <summary>
        /// Display property
        /// </summary>
        public int DisplayParameter { get; }

        /// <summary>
        /// Visibility of parameter name
        /// </summary>
        public int VisibleParameterName { get; }

        /// <summary>
        /// Font index of text object
        /// </summary>
        public int FontIdx { get; }

        /// <summary>
        /// Color index of text object
        /// </summary>
        public int ColorIdx { get; }

    }
}
