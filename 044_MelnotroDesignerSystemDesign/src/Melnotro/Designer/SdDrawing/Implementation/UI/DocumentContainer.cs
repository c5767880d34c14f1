/*
 * Wraps an optional document so ToString gives a caption: its file name, or "[Empty]" when none is
 * set.
 */
using RT_ClientServerInterface;


namespace Melnotro.Designer.SdDrawing.Implementation.UI;

internal class DocumentContainer
{
    private const string EmptyDocumentCaption = "[Empty]";
    internal DocumentContainer() {}

    internal IDXPDocument Document { get; set; }

    public override string ToString()
    {
        if (Document == null) return EmptyDocumentCaption;
        return Document.DM_FileName();
    }
}
