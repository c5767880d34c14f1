using Melnotro.Edp.UI.Classes;

namespace Melnotro.Edp.UI.Controls
{
    /// <summary>
    /// One part of a multi-part schematic symbol: the library entry it is drawn from, its one-based
    /// index and its display name.
    /// </summary>
    public class SchPartInfo
    {
        public PainterInfo PainterInfo { get; set; }

        public int PartIndex { get; set; }

        public string PartName { get; set; }
    }
}
