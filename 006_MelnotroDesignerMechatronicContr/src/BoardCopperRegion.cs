/*
 * Holds the outline and hole shapes of one copper region on a named layer; the region type
 * defaults to Region.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardCopperRegion : ICloneable
    {
        /// <summary>
        /// Both shape lists are always created, so they are non-null after construction even when
        /// no outline or holes are passed.
        /// </summary>
        public BoardCopperRegion(string layerName, GeometricShape outline = null, List<GeometricShape> holes = null)
        {
            LayerName = layerName;
            RegionType = BoardCopperRegionType.Region;
            OutlineShapes = new List<GeometricShape>();
            HoleShapes = new List<GeometricShape>();
            if (outline != null)
            {
                OutlineShapes.Add(outline);
            }

            if (holes != null)
            {
                HoleShapes.AddRange(holes);
            }
        }

        public string LayerName { get; set; }              
        public List<GeometricShape> OutlineShapes { get; set; }
        public List<GeometricShape> HoleShapes { get; set; }
        public BoardCopperRegionType RegionType { get; set; }

        public object Clone()
        {
            // The outline is set afterwards as a cloned list rather than through the constructor,
            // so every outline shape is kept. A null OutlineShapes stays null on the copy, while a
            // null HoleShapes yields an empty list.
            var copy = new BoardCopperRegion(LayerName, null, HoleShapes?.Select(x => x.Clone()).ToList())
            {
                OutlineShapes = OutlineShapes?.Select(x => x.Clone()).ToList(),
                RegionType = RegionType
            };
            return copy;
        }
    }
}
