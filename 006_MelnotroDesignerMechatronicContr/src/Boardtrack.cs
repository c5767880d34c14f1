/*
 * Track record holding a net, a layer, a width and a point path. Clone copies the Points array, so
 * writing to one track's points leaves the other's alone; Points must be non-null when cloning.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardTrack : ICloneable
    {
        #region Properties

        public string NetName { get; set; }

        public string LayerName { get; set; }

        public BoardPoint[] Points { get; set; }

        public int Width { get; set; }

        #endregion

        #region Interface ICloneable

        public object Clone()
        {
            return new BoardTrack
            {
                NetName = NetName,
                LayerName = LayerName,
                Points = (BoardPoint[])Points.Clone(),
                Width = Width
            };
        }
        
        #endregion
    }
}
