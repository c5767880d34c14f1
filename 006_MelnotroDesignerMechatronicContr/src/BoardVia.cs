/*
 * Via record holding a location, copper and hole diameters, and start and end layer names. Clone
 * copies every property; BoardPoint is a struct, so the clone gets its own location, and the names
 * are immutable strings.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardVia : ICloneable
    {
        #region Properties

        public BoardPoint Location { get; set; }

        public int CopperDiameter { get; set; }

        public int HoleDiameter { get; set; }

        public string StartLayerName { get; set; }

        public string EndLayerName { get; set; }

        #endregion

        #region Interface ICloneable

        public object Clone()
        {
            return new BoardVia
            {
                Location = Location,
                CopperDiameter = CopperDiameter,
                HoleDiameter = HoleDiameter,
                StartLayerName = StartLayerName,
                EndLayerName = EndLayerName,
            };
        }

        #endregion
    }
}
