#nullable disable
using System.Collections.Generic;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation;

/// <summary>
/// List of Sheet for annotation 
/// </summary>
public class SheetList : List<SheetInfo>, RT_Annotation.ISheetList
{
    /// <summary>
    /// Add document and document option to sheet info list
    /// </summary>
    /// <param name="document"> Document which has to be annotated </param>
    /// <param name="options"> Annotation settings of document </param>
    public void Add(IDocument document, IDocumentAnnotationOptions options)
    {
        this.Add(new SheetInfo(document, options));
    }

    /// <inheritdoc />
    public int GetCount()
    {
        return this.Count;
    }

    /// <inheritdoc />
    public RT_Annotation.ISheetInfo GetAt(int index)
    {
        return this[index];
    }
}
