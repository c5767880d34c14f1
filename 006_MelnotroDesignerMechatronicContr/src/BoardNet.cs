/*
 * Holds a net's name, type and color, all fixed at construction; Color is private and is read only
 * by Clone.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardNet : ICloneable
    {
        public BoardNet(string name, string type, uint color)
        {
            Name = name;
            this.Type = type;
            Color = color;
        }

        public string Name { get; }

        public string Type { get; }

        private uint Color { get; }

        public object Clone()
        {
            return new BoardNet(Name, Type, Color);
        }
    }
}
