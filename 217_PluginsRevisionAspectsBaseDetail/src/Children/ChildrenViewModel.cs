using System.Collections.ObjectModel;
using System.Linq;
using Rt_EDMS;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.Children
{
    /// <summary>
    /// The revision's children: the revisions its bill of materials links directly (one level asked of
    /// the vault), each with how many links place it; a late answer for another revision is dropped.
    /// </summary>
    public class ChildrenViewModel : RevisionAspectViewModelBase
    {
        private const string RevisionParameter = "ChildrenOfRevisionGUID";

        public ObservableCollection<ChildNodeViewModel> Nodes { get; } = new ObservableCollection<ChildNodeViewModel>();

        public bool AnyNodes => Nodes.Any();

        public override void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            base.SetState(vault, item, revision);
            Nodes.Clear();
            RaisePropertyChanged(nameof(AnyNodes));
            if (vault == null || revision == null)
                return;

            var context = vault.CreateAsyncContext();
            context.SetParameter(RevisionParameter, RevisionID);
            vault.GetBOMHierarchy(RevisionID, 1, new TEDMS_VaultFlags(), CreateCallback(OnBomReceived), context);
        }

        private void OnBomReceived(object sender, AsyncCallbackEventArgs e)
        {
            var result = e.Result as IULB_ItemRevisionNodesResult;
            if (result?.GetContext()?.GetParameter(RevisionParameter, string.Empty) != RevisionID || result.GetResult()?.GetSuccess() != true)
                return;

            var root = result.GetFirstItemRevisionNode();
            for (int i = 0, count = root?.GetNodeCount() ?? 0; i < count; i++)
            {
                var node = root.GetNode(i);
                if (node?.GetItemRevision() != null)
                    Nodes.Add(new ChildNodeViewModel(node.GetItemRevision(), node.GetItemRevisionLinkCount()));
            }
            RaisePropertyChanged(nameof(AnyNodes));
        }
    }

    /// <summary>A child revision and how many links of the parent place it.</summary>
    public class ChildNodeViewModel
    {
        public ChildNodeViewModel(IULB_ItemRevision revision, int revisionLinkCount)
        {
            Revision = revision;
            RevisionLinkCount = revisionLinkCount;
        }

        public IULB_ItemRevision Revision { get; }

        public int RevisionLinkCount { get; }
    }
}
