/*
 * Carries the sender, the ChildExtendNetViewModel to delete and an owner Window, all read-only
 * after construction.
 */
using Melnotro.Controls.Wpf;
using PDNAnalyzer.Contracts.Messages;
using PDNAnalyzer.UI.ViewModels;

namespace PDNAnalyzer.UI.Messages;

public class DeleteExtendNetMessage : MessageBase
{
    public DeleteExtendNetMessage(object sender, ChildExtendNetViewModel extendNetViewModel, Window ownerWindow) : base(sender)
    {
        ExtendNetViewModel = extendNetViewModel;
        OwnerWindow = ownerWindow;
    }
    public ChildExtendNetViewModel ExtendNetViewModel { get; }
    public Window OwnerWindow { get; }
}
