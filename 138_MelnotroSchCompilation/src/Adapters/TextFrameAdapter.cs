/*
 * Exposes a text frame of a document: fixed text, the owner document and an optional list of
 * reference items, all supplied at construction.
 */
using System.Collections.Generic;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Adapters;

public class TextFrameAdapter : BaseAdapter, ITextFrame
{
    private readonly string text;
    private readonly DocumentAdapter ownerDocument;
    private readonly IReadOnlyList<ITextReferenceItem> textReferenceItems;

    public TextFrameAdapter(Layer3Id id, string text, IReadOnlyList<ITextReferenceItem> textReferenceItems, DocumentAdapter ownerDocument) : base(id)
    {
        this.text = text;
        this.ownerDocument = ownerDocument;
        this.textReferenceItems = textReferenceItems;
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eTextFrame;

    public override string DM_LongDescriptorString() => DM_ObjectKindString();

    public override IDocument DM_OwnerDocument() => ownerDocument;

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdTextFrame;

    public override TObjectId GetObjectId() => TObjectId.eTextFrame;

    /// <summary>
    /// Retrieves the text content associated with this text frame.
    /// </summary>
    /// <returns>
    /// The text content of the text frame
    /// </returns>
    public string DM_Text() => UDMUtils.GetValueToReturn(text);

    /// <summary>
    /// A null reference list counts as zero items. DM_TextReferenceItem reads the list directly, so
    /// callers must keep the index below this count.
    /// </summary>
    public int DM_TextReferenceItemsCount() => this.textReferenceItems?.Count ?? 0;

    public ITextReferenceItem DM_TextReferenceItem(int index) => this.textReferenceItems[index];
}
