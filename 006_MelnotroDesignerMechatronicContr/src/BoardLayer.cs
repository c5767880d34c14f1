/*
 * Describes one layer of a board stack with its name, type, thickness, position, platform id and
 * several category settings. Clone builds a new layer from the settings listed in its initializer.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardLayer: ICloneable
    {
        public string Name { get; set; }
        public BoardLayerType LayerType { get; set; }
        public int Thickness { get; set; }
        public BoardLayerPosition LayerPosition { get; set; }
        public int PlatformLayerID { get; set; }
        public BoardLayerCategory LayerCategory { get; set; }
        public BoardLayerPhysicalCategory LayerPhysicalCategory { get; set; }
        public BoardLayerComponentPlacement LayerComponentPlacement { get; set; }
        public BoardLayerDielectricType LayerDielectricType { get; set; }

        /// <summary>
        /// Two layers match when their names are equal by ordinal, case-sensitive comparison and
        /// their categories agree. Thickness, type and position are not compared, and a null other
        /// throws.
        /// </summary>
        public bool CompareWith(BoardLayer other)
        {
            return (other.Name == this.Name) &&
                (other.LayerCategory == this.LayerCategory);
        }

        public object Clone()
        {
            return new BoardLayer
            {
                Name = Name,
                LayerType = LayerType,
                Thickness = Thickness,
                LayerPosition = LayerPosition,
                LayerCategory = LayerCategory,
                LayerPhysicalCategory = LayerPhysicalCategory,
                LayerComponentPlacement = LayerComponentPlacement,
                LayerDielectricType = LayerDielectricType
            }; 
        }
    }
}
