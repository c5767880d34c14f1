namespace KiCadLib.SCH
{
    /// <summary>
    /// This item is used to designate unused pins.
    /// </summary>
    internal class SchNoConnect : SchItemBase
    {
        #region Properties

        public string Name { get; set; }

        public string Dummy { get; set; }

        public Pt Pos { get; set; }

        #endregion

        /// <summary>
        /// The fixed name and "~" placeholder are given the same way as in SchJunction.
        /// </summary>
        public SchNoConnect()
        {
            Name = "NoConn"; // It's important!
            Dummy = "~";
        }
    }
}
