/*
 * Stores a Rename element, an identifier plus an optional name and complex string, and exports
 * them as tree nodes.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifRename : EDIFObject
    {
        public string FIdentifier { get; set; }
        public AutoEdifName FName { get; set; }
        public AutoEdifComplexString FComplexString { get; set; }
        /// <summary>
        /// The constructor assigns nothing, so all three members start null.
        /// </summary>
        public AutoEdifRename(EDIFAutoParser parser) : base(parser)
        {
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "Rename";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The identifier always gets a leaf, even when it is null: C# concatenation turns a
            // null string into an empty one, giving "Identifier-".
            AddTreeNode(treeView, thisNode, "Identifier-" + FIdentifier, 0, this);
            if (FName != null)
                FName.Export_ToTreeView(treeView, thisNode, "Name");
            if (FComplexString != null)
                FComplexString.Export_ToTreeView(treeView, thisNode, "ComplexString");

            return thisNode;
        }

    }
}
