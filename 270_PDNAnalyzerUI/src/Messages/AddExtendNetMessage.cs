/*
 * Carries the sender and the ChildExtendNetViewModel to add, both read-only after construction.
 */
using PDNAnalyzer.Contracts.Messages;
using PDNAnalyzer.UI.ViewModels;

namespace PDNAnalyzer.UI.Messages;

public class AddExtendNetMessage : MessageBase
{
    public AddExtendNetMessage(object sender, ChildExtendNetViewModel childExtendNetViewModel) : base(sender)
    {
        ExtendNetViewModel = childExtendNetViewModel;
    }

    public ChildExtendNetViewModel ExtendNetViewModel { get; }
}
