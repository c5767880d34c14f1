using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Models
{
    /// <summary>
    /// The page block: page size, orientation and colours; the colour choice is offered when the
    /// document has printing options of its own (hasPrintingOrientation).
    /// </summary>
    public class PageSettings : IConfigurableSectionBlock
    {
        public PageSettings(string name, bool isAvailable, bool hasPrintingOrientation)
        {
            Name = name;
            IsAvailable = isAvailable;
            IsColorSetConfigurationAvailable = hasPrintingOrientation;
        }

        public string Name { get; }

        public bool IsAvailable { get; }

        public bool IsColorSetConfigurationAvailable { get; }

        public string PageSize { get; set; }

        public PageOrientation Orientation { get; set; }

        public PageColorSet ColorSet { get; set; }
    }
}
