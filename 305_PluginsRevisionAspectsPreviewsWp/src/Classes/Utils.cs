/*
 * Builds the parameter string passed to a reuse model preview. It pairs a background value, chosen
 * by document kind, with the WinForms zoom size mode. The other constants hold the preview file
 * extension and the preview status messages.
 */
using System.Text;

namespace Plugins.RevisionAspects.Previews.Wpf.Classes;

public static class Utils
{
    /// <summary>
    /// Background values returned for SCH and PCB documents. They are written into the parameter
    /// string as unsigned decimal integers.
    /// </summary>
    private const UInt32 BackColorSch = 4294966519U;
    private const UInt32 BackColorPcb = 4285426281U;

    public const String ReuseModelPreviewFileExtension   = "jpg";
    public const String PreviewMessageDownloading        = "Downloading preview...";
    public const String PreviewMessageNoAvailable        = "No Preview Available";

    /// <summary>
    /// Produces key=value pairs joined by '|'. For "pcb" the result is
    /// "BackColor=4285426281|SizeMode=4", because Zoom is 4 in PictureBoxSizeMode. The color lookup
    /// throws for any kind that is null, empty or unsupported, so no partial string is returned.
    /// </summary>
    public static string GetReuseModelPreviewParameters(String? docKind)
    {
        var result = new StringBuilder();

        result.Append("BackColor");
        result.Append('=');
        result.Append(GetReuseModelDocumentPreviewBackColor(docKind).ToString());
        result.Append('|');

        result.Append("SizeMode");
        result.Append('=');
        result.Append(((Int32)System.Windows.Forms.PictureBoxSizeMode.Zoom).ToString());
            
        return result.ToString();
    }

    private static UInt32 GetReuseModelDocumentPreviewBackColor(String? docKind)
    {
        if (String.IsNullOrEmpty(docKind))
            throw new Exception("Document kind is undefined");
            
        // Kind matching ignores case, so "sch", "Sch" and "SCH" all select the same value.
        if (docKind.Equals("SCH", StringComparison.OrdinalIgnoreCase))
            return BackColorSch;
            
        if (docKind.Equals("PCB", StringComparison.OrdinalIgnoreCase))
            return BackColorPcb;

        throw new Exception("Unsupported document kind");
    }
}
