/*
 * Points at a net through any mix of a name reference with member, a further net reference, an
 * instance reference and a view reference; export nests each one that is present under this node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNetRef : EDIFObject
{
	public AutoEdifNameRefWithMember FNameRefWithMember { get; set; }

	public AutoEdifNetRef FNetRef { get; set; }

	public AutoEdifInstanceRef FInstanceRef { get; set; }

	public AutoEdifViewRef FViewRef { get; set; }

	public AutoEdifNetRef(EDIFAutoParser parser)
		: base(parser)
	{
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "NetRef";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		FNameRefWithMember?.Export_ToTreeView(treeView, childNode, "NameRefWithMember");
		// FNetRef has this same type, so a chain of references is exported recursively until one
		// has no FNetRef.
		FNetRef?.Export_ToTreeView(treeView, childNode, "NetRef");
		FInstanceRef?.Export_ToTreeView(treeView, childNode, "InstanceRef");
		FViewRef?.Export_ToTreeView(treeView, childNode, "ViewRef");
		return childNode;
	}
}
