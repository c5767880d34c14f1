using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.LayerStackManager.Messages
{
    /// <summary>
    /// The document messages of one change of a document, sent together once the change is done,
    /// so a view refreshes once for all of them.
    /// </summary>
    public class StackupDocumentAggregatedMessage : DocumentMessageBase
    {
        public StackupDocumentAggregatedMessage(object sender, Guid documentId, IEnumerable<DocumentMessageBase> messages)
            : base(sender, documentId)
        {
            Messages = messages.ToList();
        }

        public IReadOnlyList<DocumentMessageBase> Messages { get; }

        public IEnumerable<T> GetMessages<T>() where T : DocumentMessageBase => Messages.OfType<T>();

        public bool HasStackMessages => GetMessages<LayerStackMessageBase>().Any();

        public bool HasLayerMessages => GetMessages<LayerMessageBase>().Any();

        public bool HasViaSpanMessages => GetMessages<ViaSpanMessageBase>().Any();

        public bool HasDrillSpanMessages => GetMessages<DrillSpanMessageBase>().Any();

        public bool HasBranchMessages => GetMessages<BranchMessageBase>().Any();

        public bool HasBranchSectionMessages => GetMessages<BranchSectionMessageBase>().Any();

        public bool HasBranchSectionStackMessages => GetMessages<BranchSectionStackMessageBase>().Any();
    }
}
