/*
 * Models a Becomes entry that may hold a logic name reference, a logic list and a logic one-of,
 * and exports it to a tree view as one node with a child branch for each part that is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifBecomes : EDIFObject
{
    public AutoEdifNameRef FLogicName { get; set; }                           // FLogicName

    public AutoEdifLogicList FLogicList { get; set; }                         // FLogicList

    public AutoEdifLogicOneOf FLogicOneOf { get; set; }                       // FLogicOneOf


    public AutoEdifBecomes(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "Becomes";
        }

        var treeNodeBecomes = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // The three parts are checked independently, so any combination of them, including none,
        // yields a valid branch.
        FLogicName?.Export_ToTreeView(treeView, treeNodeBecomes, "LogicName");
        FLogicList?.Export_ToTreeView(treeView, treeNodeBecomes, "LogicList");
        FLogicOneOf?.Export_ToTreeView(treeView, treeNodeBecomes, "LogicOneOf");
        return treeNodeBecomes;
    }


}
