/*
 * Carries the sender and a Modified flag that is fixed at construction.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class DocumentModifiedMessage : MessageBase
{
    public bool Modified { get; }

    public DocumentModifiedMessage(object sender, bool modified) : base(sender)
    {
        Modified = modified;
    }
}
