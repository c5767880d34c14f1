#nullable disable
using System.Diagnostics;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation;

/// <summary>
/// Sheet info to annotate contain document and annotation option
/// </summary>
[DebuggerDisplay("{dmDocument.DM_FileName()}")]
public class SheetInfo : RT_Annotation.ISheetInfo
{
    private IDocument dmDocument;
    private readonly IDocumentAnnotationOptions annotationOptions;

    /// <inheritdoc />
    public IDocument GetDocument()
    {
        return this.dmDocument;
    }

    /// <inheritdoc />
    public IDocumentAnnotationOptions GetDocumentAnnotationOptions()
    {
        return this.annotationOptions;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    ///  <param name="document"> Document to be annotate </param>
    ///  <param name="annotationOptions"> Annotation settings of document </param>
    public SheetInfo(IDocument document, IDocumentAnnotationOptions annotationOptions)
    {
        // The document is kept as given. A null document is caught later by FindAnnotationObject.
        dmDocument = document;
        this.annotationOptions = annotationOptions;
    }
}
