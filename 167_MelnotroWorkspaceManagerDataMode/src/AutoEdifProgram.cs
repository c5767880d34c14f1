/*
 * Stores the program name and optional version of one Program element and shows them as tree
 * nodes.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifProgram : EDIFObject
    {
        public string FProgramName { get; set; }
        public AutoEdifVersion FVersion { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifProgram(EDIFAutoParser parser) : base(parser)
        {
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "Program";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The name is shown as a leaf with image index 0, captioned "ProgramName-" plus the
            // text; a null name concatenates as empty, giving just "ProgramName-".
            AddTreeNode(treeView, thisNode, "ProgramName-" + FProgramName, 0, this);
            if (FVersion != null)
                FVersion.Export_ToTreeView(treeView, thisNode, "Version");

            return thisNode;
        }

    }
}
