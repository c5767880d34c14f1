/*
 * A serializable board region with a Z layer range, a flex flag, a colour, an outline shape and a
 * list of layers. Its copy constructor clones Shape and each layer rather than sharing them. Clone
 * and CloneCore follow the same pattern as BoardLine. IsRebuildNeeded is copied by cloning but is
 * not a DataMember, so data-contract serialization leaves it out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic
{
    [DataContract]
    public class BoardRegion : ICloneable
    {
        public const uint FlexRegionColor = 0x2A6F9u;
        public const uint RigidRegionColor = 0x327824u;

        /// <summary>
        /// Leaves Shape and Layers null; HasShape and the copy constructor both allow for that.
        /// </summary>
        public BoardRegion()
        {
        }

        protected BoardRegion(BoardRegion other)
        {
            Name = other.Name;
            RegionLayerZBottom = other.RegionLayerZBottom;
            RegionLayerZTop = other.RegionLayerZTop;
            InternalPoint = other.InternalPoint;
            IsFlex = other.IsFlex;
            IsLocked3d = other.IsLocked3d;
            Color = other.Color;
            Shape = (ComplexShape)other.Shape?.Clone();
            IsRebuildNeeded = other.IsRebuildNeeded;
            // A null layer list stays null in the copy, and an empty one gives a new empty list.
            if (other.Layers != null)
            {
                Layers = new List<BoardLayer>();
                foreach (BoardLayer layer in other.Layers)
                {
                    Layers.Add((BoardLayer)layer.Clone());
                }
            }
        }

        public BoardRegion Clone()
        {
            return (BoardRegion)CloneCore();
        }

        object ICloneable.Clone()
        {
            return CloneCore();
        }

        protected virtual object CloneCore()
        {
            return new BoardRegion(this);
        }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int RegionLayerZBottom { get; set; }
        [DataMember]
        public int RegionLayerZTop { get; set; }
        [DataMember]
        public BoardPoint InternalPoint { get; set; }
        [DataMember]
        public bool IsFlex { get; set; }
        [DataMember]
        public bool IsLocked3d { get; set; }
        [DataMember]
        public uint Color { get; set; }
        [DataMember]
        public ComplexShape Shape { get; set; }
        [DataMember]
        public List<BoardLayer> Layers { get; set; }

        public bool IsRebuildNeeded { get; set; }

        /// <summary>
        /// Moves the internal point and the shape only in X and Y; Z and the layers are left
        /// unchanged.
        /// </summary>
        public void Translate(BoardPoint translation)
        {
            InternalPoint = BoardPoint.Translate(InternalPoint, translation.X, translation.Y, 0);
            Shape?.Translate(translation.X, translation.Y);
        }

        public bool HasShape()
        {
            return Shape != null && Shape.HasShapes();
        }
        
        /// <summary>
        /// No order check is made, so the height is negative when the top is below the bottom.
        /// </summary>
        public int Height => RegionLayerZTop - RegionLayerZBottom;
    }
}
