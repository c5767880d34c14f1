using System.Collections.Generic;
using System;

namespace SDKImporter.SMB
{
    /// <summary>
    /// Represensts sheet line
    /// </summary>
    internal class LineSMB : SMBBase
    {
        /// <summary>
        /// Parse LineSMB
        /// </summary>
        /// <param name="node">Line branch</param>
        public LineSMB(SMBNode node) : base(node)
        {
            // Points and arcs come from the data rows of child nodes, never from the line node's
            // own rows.
            Points = new List<rt_basic.TLocation>();
            Arcs = new List<ArcSMB>();

            foreach (SMBNode nodePoints in node.Childs)
            {
                foreach (string[] d in nodePoints.Data)
                {
                    if (d[0].Equals("$Point", StringComparison.OrdinalIgnoreCase))
                    {
                        rt_basic.TLocation p = new rt_basic.TLocation();
                        // Coordinates pass through SMBToMelnotro.Convert so they share the units of
                        // the other imported shapes.
                        p.X = SMBToMelnotro.Convert(d[1]);
                        p.Y = SMBToMelnotro.Convert(d[2]);
                        Points.Add(p);
                    }
                    else
                    if (d[0].Equals("$Arc", StringComparison.OrdinalIgnoreCase))
                    {
                        // Arcs are kept in their own list apart from Points, so the order of arcs
                        // among the points is not kept.
                        ArcSMB a = new ArcSMB(d);
                        Arcs.Add(a);
                    }
                }
            }
        }

        /// <summary>
        /// Returns points of the line
        /// </summary>
        public List<rt_basic.TLocation> Points { get; }

        /// <summary>
        /// Retutrsn of arcs of the line
        /// </summary>
        public List<ArcSMB> Arcs { get; }
    }
}
