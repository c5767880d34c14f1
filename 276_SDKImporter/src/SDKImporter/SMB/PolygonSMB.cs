
namespace SDKImporter.SMB
{
    /// <summary>
    /// Represents sheet polygon
    /// </summary>
    internal class PolygonSMB : SMBBase
    {
        /// <summary>
        /// Index of the flag that marks a filled polygon; a negative value there means filled.
        /// </summary>
        private const int PolygonFilledID = 3;

        /// <summary>
        /// Parse PolygonSMB
        /// </summary>
        /// <param name="node">Polygon branch</param>
        public PolygonSMB(SMBNode node) : base(node)
        {
            Points = new List<rt_basic.TLocation>();
            Arcs = new List<ArcSMB>();
            foreach (SMBNode nodePoints in node.Childs)
            {
                foreach (string[] d in nodePoints.Data)
                {
                    if (d[0].Equals("$Point", StringComparison.OrdinalIgnoreCase))
                    {
                        rt_basic.TLocation p = new rt_basic.TLocation();
                        p.X = SMBToMelnotro.Convert(d[1]);
                        p.Y = SMBToMelnotro.Convert(d[2]);
                        Points.Add(p);
                    }
                    else
                    if (d[0].Equals("$Arc", StringComparison.OrdinalIgnoreCase))
                    {
                        ArcSMB a = new ArcSMB(d);
                        Arcs.Add(a);
                    }
                }
            }

            // The second data row of the node holds the flags and must have at least four fields,
            // or reading the fill flag throws.
            Flags = new int[Data[1].Length];
            for (int iFlags = 0; iFlags < Data[1].Length; iFlags++)
            {
                Flags[iFlags] = Convert.ToInt32(Data[1][iFlags]);
            }

            Filled = Flags[PolygonFilledID] < 0;

        }

        /// <summary>
        /// Polygon flags
        /// </summary>
        public int[] Flags { get; }
 
        /// <summary>
        /// Returns points of the polygon
        /// </summary>
        public List<rt_basic.TLocation> Points { get; }

        /// <summary>
        /// Retutrsn of arcs of the polygon
        /// </summary>
        public List<ArcSMB> Arcs { get; }

        /// <summary>
        /// Returns true in case of filled polygon
        /// </summary>
        public bool Filled { get; }
    }
}
