/*
 * Carries the sender, a TerminalModelViewModel, and a net model with an integer index passed as
 * its previous values; all three are read-only after construction. The constructor takes the
 * terminal first, then the net, then the index.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Messages;
using PDNAnalyzer.UI.ViewModels;

namespace PDNAnalyzer.UI.Messages;

public class TerminalOutNetChangedMessage : MessageBase
{
    public int PreviousNetIndex { get; }

    public INetDataModel PreviousNetViewModel { get; }

    public TerminalModelViewModel Terminal { get; }

    public TerminalOutNetChangedMessage(object sender,
        TerminalModelViewModel terminal,
        INetDataModel previousNetViewModel,
        int previousNetIndex) : base(sender)
    {
        Terminal = terminal;
        PreviousNetViewModel = previousNetViewModel;
        PreviousNetIndex = previousNetIndex;
    }
}
