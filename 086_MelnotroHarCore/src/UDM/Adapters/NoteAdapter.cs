/*
 * Exposes a harness note's text, text reference items and location to the document model. It has
 * no designator, and its owner document is passed in directly instead of being taken from an owner
 * object. Notes sort by their text.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;

using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters
{
    /// <summary>
    /// This class is used for both Notes and Parameter Annotations.
    /// </summary>
    public class NoteAdapter : DMObjectAdapter, INote
    {
        private IDocument OwnerDocument { get; }

        private HarnessNoteBase Note { get; }

        public NoteAdapter(System.Guid id, HarnessNoteBase note, IDocument ownerDocument) : 
            base(id, note.Id)
        {
            OwnerDocument = ownerDocument;
            Note = note;
        }

        public override string DM_LongDescriptorString() => DM_ObjectKindString();

        public override IDocument DM_OwnerDocument() => OwnerDocument;

        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdNote;

        public string DM_Text() => Note.Text;

        public int DM_TextReferenceItemsCount() => Note.TextReferenceItems.Count;

        /// <summary>
        /// The index goes straight to TextReferenceItems, so valid indexes are 0 up to
        /// DM_TextReferenceItemsCount() - 1.
        /// </summary>
        public ITextReferenceItem DM_TextReferenceItem(int index) => Note.TextReferenceItems[index];

        protected override int Compare(DMObjectAdapter obj)
        {
            // Any object that is not a NoteAdapter compares as greater from this side.
            if (obj is not NoteAdapter it)
                return 1;
            // Two notes are ordered by their text alone, using AlphaNumericComparatorFast.
            return AlphaNumericComparatorFast.CompareStr(DM_Text(), it.DM_Text());
        }

        protected override string GetDesignator() => string.Empty;

        protected override Point GetLocation() => Note.Location;
    }
}
