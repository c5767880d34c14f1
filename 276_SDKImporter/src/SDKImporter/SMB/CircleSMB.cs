
namespace SDKImporter.SMB
{
    /// <summary>
    /// Represents sheet circle
    /// </summary>
    internal class CircleSMB : SMBBase
    {
        /// <summary>
        /// Index of the flag that marks a filled circle; the flags row must be longer than this for
        /// Filled to be true.
        /// </summary>
        private const int CircleFilledID = 6;

        /// <summary>
        /// Parse CircleSMB
        /// </summary>
        /// <param name="node">Circle branch</param>
        public CircleSMB(SMBNode node) : base(node)
        {
            // Only a node with exactly three data rows is read; otherwise Center and Flags stay
            // null and Radius stays 0.
            if (DataCount == 3)
            {
                // The third row holds center X, center Y and radius, and the second row holds the
                // flags.
                string[] d = Data[2];
                Center = new rt_basic.TLocation { X = SMBToMelnotro.Convert(d[0]), Y = SMBToMelnotro.Convert(d[1]) };
                Radius = SMBToMelnotro.Convert(d[2]);
                Flags = new int[Data[1].Length];
                for (int iFlags = 0; iFlags < Data[1].Length; iFlags++)
                {
                    Flags[iFlags] = Convert.ToInt32(Data[1][iFlags]);
                }
            }
        }

        /// <summary>
        /// Center of the circle
        /// </summary>
        public rt_basic.TLocation Center { get; }

        /// <summary>
        /// Radius of the circle
        /// </summary>
        public int Radius { get; }

        /// <summary>
        /// Circle flags
        /// </summary>
        public int[] Flags { get; }

        /// <summary>
        /// Returns true in case of filled circle
        /// </summary>
        public bool Filled
        {
            get
            {
                // Filled is false when Flags is not set, as for a circle whose node did not have three
                // rows.
                return Flags != null && Flags.Length > CircleFilledID && Flags[CircleFilledID] == -1;
            }
        }
    }
}
