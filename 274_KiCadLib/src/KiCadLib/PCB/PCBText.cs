namespace KiCadLib.PCB
{
    /// <summary>
    /// A free text on one layer of the board.
    /// </summary>
    internal class PCBText : PCBPrimitive
    {
        public Text Text { get; set; }

        public PCBText(PCBLayer layer, int tag) :
            base(layer, tag)
        {
        }

        public override CoordRect Rect()
        {
            return Text?.Rect() ?? new CoordRect();
        }

        public override string ToString()
        {
            return string.Format("Text '{0}'", Text != null ? Text.String : "");
        }
    }

    /// <summary>
    /// A footprint's text (its reference, value or a user text): its kind's Name and whether the
    /// file hides it.
    /// </summary>
    internal class PCBSymbolText : PCBText
    {
        public string Name { get; set; }
        public bool Hidden { get; set; }

        public PCBSymbolText(PCBLayer layer, int tag) :
            base(layer, tag)
        {
        }
    }
}
