/*
 * Holds one settings block for choosing the print area. Its name and availability are fixed at
 * construction, while a whole-sheet flag and two corner points with integer coordinates can be set
 * freely by callers.
 */
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Models
{
    public class AreaToPrintSettings : IConfigurableSectionBlock
    {
        public AreaToPrintSettings(string name, bool isAvailable)
        {
            Name = name;
            IsAvailable = isAvailable;
        }

        public string Name { get; }
        public bool IsAvailable { get; }

        public bool EntireSheet { get; set; }

        public int TopRightPointX { get; set; }

        public int TopRightPointY { get; set; }

        public int BottomLeftPointX { get; set; }

        public int BottomLeftPointY { get; set; }
    }
}
