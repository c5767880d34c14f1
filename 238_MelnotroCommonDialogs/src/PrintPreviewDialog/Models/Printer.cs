using System.Collections.Generic;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Models
{
    /// <summary>An installed printer: its name, the page sizes it offers and its default one.</summary>
    public class Printer
    {
        public Printer(string name, IEnumerable<string> pageSizes, string defaultPaperSize)
        {
            Name = name;
            PageSizes = pageSizes;
            DefaultPaperSize = defaultPaperSize;
        }

        public string Name { get; }

        public IEnumerable<string> PageSizes { get; }

        public string DefaultPaperSize { get; }

        public override string ToString() => Name;
    }
}
