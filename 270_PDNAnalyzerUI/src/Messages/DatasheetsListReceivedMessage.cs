/*
 * Carries the sender and a design item identifier string, fixed at construction.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class DatasheetsListReceivedMessage : MessageBase
{
    public DatasheetsListReceivedMessage(object sender, string designItemId) : base(sender)
    {
        DesignItemId = designItemId;
    }

    public string DesignItemId { get; }
}
