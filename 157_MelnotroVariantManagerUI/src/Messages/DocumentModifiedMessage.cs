/*
 * Reports that the document's modified state changed, and Modified holds the new state.
 */
using Melnotro.VariantManager.Contracts.Messages;

namespace Melnotro.VariantManager.UI.Messages;

public class DocumentModifiedMessage : MessageBase {
    public DocumentModifiedMessage(object sender, bool modified) : base(sender) {
        Modified = modified;
    }

    public bool Modified {
        get;
    }
}
