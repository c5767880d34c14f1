/*
 * Base for every board item; it holds the designator, location and rotation. Each subclass's Clone
 * builds its own instance and then calls AssignFrom to copy these three. ICloneable.Clone forwards
 * to that typed Clone.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public abstract class BoardObject : ICloneable
    {
        public string Designator { get; set; }
        public abstract BoardObjectType ObjectType { get; }
        public abstract BoardObject Clone();
        public BoardPoint Location { get; set; }
        public double Rotation { get; set; }

        protected virtual void AssignFrom(BoardObject other)
        {
            Designator = other.Designator;
            Location = other.Location;
            Rotation = other.Rotation;
        }
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
