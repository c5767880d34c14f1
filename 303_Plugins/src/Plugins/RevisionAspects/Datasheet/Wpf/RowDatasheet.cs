using Melnotro.Controls.Wpf;
using Plugins.RevisionAspects.Datasheet.Wpf.Models;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Plugins.RevisionAspects.Datasheet.Wpf
{
    public class RowDatasheet : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Link parameters. Not visible in UI.
        /// </summary>
        public ItemLinkParameters Parameters { get; set; }

        /// <summary>
        /// Get or sets datasheet image. Visible for UI.
        /// </summary>
        public ImageSource Image { get; set; }

        /// <summary>
        /// Get current datasheet. Visible for UI.
        /// </summary>
        public string Datasheet
        {
            get
            {
                // The extension without its dot, e.g. "ds.pdf" gives "pdf", so the row reads
                // "caption (pdf, size)".
                string extention = Path.GetExtension(Parameters.FileName).Replace(".", string.Empty);
                return string.Format("{0} ({1}, {2})", Parameters.FileCaption, extention, Parameters.FileSize);
            }
        }

        /// <summary>
        /// External app hyperlink open command
        /// </summary>
        public ICommand HyperlinkCommand { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="hyperlinkCommand"></param>
        public RowDatasheet(ItemLinkParameters parameters, ICommand hyperlinkCommand = null)
        {
            Parameters = parameters;
            // Reads parameters.FileName directly, so a null parameters object throws here.
            Image = Utils.GetIconByFileName(parameters.FileName);
            HyperlinkCommand = hyperlinkCommand;
        }
    }
}
