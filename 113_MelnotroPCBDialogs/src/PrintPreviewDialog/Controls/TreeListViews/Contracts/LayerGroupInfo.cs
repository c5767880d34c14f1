/*
 * Immutable value pairing a layer group's identity string with its display name, both set only by
 * the constructor.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts
{
    public struct LayerGroupInfo
    {
        public LayerGroupInfo(string identity, string name)
        {
            Identity = identity;
            Name = name;
        }

        public string Identity { get; }
        public string Name { get; }
    }
}
