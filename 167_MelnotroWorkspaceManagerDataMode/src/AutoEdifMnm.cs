/*
 * Describes a three-part element with optional minimal, nominal and maximal parts, exported as
 * children of this object's tree node in that fixed order.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifMnm : EDIFObject
{
	public AutoEdifMnm_Minimal FMnm_Minimal { get; set; }

	public AutoEdifMnm_Nominal FMnm_Nominal { get; set; }

	public AutoEdifMnm_Maximal FMnm_Maximal { get; set; }

	public AutoEdifMnm(EDIFAutoParser parser)
		: base(parser)
	{
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "Mnm";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		// A part left null by the parser is skipped, so a triple with only a nominal part yields a
		// single child node.
		FMnm_Minimal?.Export_ToTreeView(treeView, childNode, "Mnm_Minimal");
		FMnm_Nominal?.Export_ToTreeView(treeView, childNode, "Mnm_Nominal");
		FMnm_Maximal?.Export_ToTreeView(treeView, childNode, "Mnm_Maximal");
		return childNode;
	}
}
