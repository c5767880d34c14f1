namespace KiCadLib.SCH
{
    /// <summary>
    /// Represents a connection between <see cref="SchWire"/> (wires) and 
    /// any other items (<see cref="SchWire"/>, <see cref="SchPin"/>, <see cref="SchPinPart"/>,
    /// <see cref="SchLabel"/>, <see cref="SchLabelGlobal"/>, <see cref="SchLabelHierarchical"/>).
    /// </summary>
    internal class SchJunction : SchItemBase
    {
        #region Properties

        public string Name { get; set; }

        public string Dummy { get; set; }

        public Pt Pos { get; set; }

        #endregion

        /// <summary>
        /// Name and Dummy are fixed constants, so every junction carries the same name.
        /// </summary>
        public SchJunction()
        {
            Name = "Connection"; // It's important!
            Dummy = "~";
        }

        public SchJunction(Pt pos)
        {
            Name = "Connection"; // It's important!
            Dummy = "~";
            // Casting to int truncates toward zero, so a position such as 12.7 becomes 12 and -0.5
            // becomes 0.
            Pos = new Pt((int)pos.X, (int)pos.Y);
        }
    }
}
