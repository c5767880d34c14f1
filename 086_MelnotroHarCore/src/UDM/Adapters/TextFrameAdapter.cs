/*
 * Exposes a harness text frame as a data-model object, taking its text, its text reference items
 * and its location from the wrapped frame. The owner document is fixed at construction and
 * returned unchanged.
 */
using System;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class TextFrameAdapter : DMObjectAdapter, ITextFrame
    {
        #region Additional fields

        private IDocument OwnerDocument { get; }

        private HarnessTextFrameBase TextFrame { get; }

        #endregion

        public TextFrameAdapter(Guid id, HarnessTextFrameBase textFrame, IDocument ownerDocument)
            : base(id, textFrame.Id)
        {
            OwnerDocument = ownerDocument;
            TextFrame = textFrame;
        }

        #region Overrides

        /// <summary>
        /// The long descriptor is the object kind string, not the frame's text.
        /// </summary>
        public override string DM_LongDescriptorString()
        {
            return DM_ObjectKindString();
        }

        public override IDocument DM_OwnerDocument()
        {
            return OwnerDocument;
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdTextFrame;
        }

        #endregion

        #region ITextFrame

        public string DM_Text()
        {
            return TextFrame.Text;
        }

        public int DM_TextReferenceItemsCount()
        {
            return TextFrame.TextReferenceItems.Count;
        }

        /// <summary>
        /// The index goes straight to the TextReferenceItems list, so callers must stay below
        /// DM_TextReferenceItemsCount.
        /// </summary>
        public ITextReferenceItem DM_TextReferenceItem(int index)
        {
            return TextFrame.TextReferenceItems[index];
        }

        #endregion

        /// <summary>
        /// All text frames compare as equal, so this comparison never orders them by content.
        /// </summary>
        protected override int Compare(DMObjectAdapter obj)
        {
            return 0;
        }

        /// <summary>
        /// The designator is the frame's full text.
        /// </summary>
        protected override string GetDesignator()
        {
            return DM_Text();
        }

        protected override Point GetLocation()
        {
            return TextFrame.Location;
        }
    }
}
