/*
 * Wraps a parsed EDIF design statement, exposing its name and the library and cell names from its
 * cell reference. The owning document uses these names to attach the top-level cell during its own
 * BuildLinks.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{    
	internal class EdifDesign : AutoEdifDesign
    {    
		public EdifCell TopLevelCell {
			get;
			set;
		}
		
		public EdifDesign(EDIFAutoParser parser) : base(parser)
        {
			TopLevelCell = null;
		}
		
		public string Name() {
			return ((EdifNameDef)(FDesignName)).Name();
		}
		
		/// <summary>
		/// HandleSemanticError always throws, so a missing cell reference never reaches the
		/// dereference below. When the cell's name has its own name node, that node's identifier is
		/// returned; otherwise the cell's plain identifier is used.
		/// </summary>
		public string CellName() {
			if (FCellRef == null)
				EdifUtils.HandleSemanticError("Missing Design CellRef", this);
			if (FCellRef.FCell.FName != null)
				return FCellRef.FCell.FName.FIdentifier;
			return FCellRef.FCell.FIdentifier;
		}
		
		/// <summary>
		/// Same choice as CellName: the library name node's identifier wins over the plain
		/// identifier.
		/// </summary>
		public string LibraryName() {
			if (FCellRef.FLibrary == null)
				EdifUtils.HandleSemanticError("Missing Design Library Ref", FCellRef);
			if (FCellRef.FLibrary.FLibraryName.FName != null)
				return FCellRef.FLibrary.FLibraryName.FName.FIdentifier;
			return FCellRef.FLibrary.FLibraryName.FIdentifier;
		}
		
		public void BuildLinks() {
		}

        /// <summary>
        /// The library and cell names are appended only when non-empty. Each call can throw a
        /// semantic error when the reference is incomplete.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            forcedCaption = "Design Name=" + Name();
            if (!string.IsNullOrEmpty(LibraryName()))
            {
                forcedCaption = forcedCaption + " Library=" + LibraryName();
            }
            if (!string.IsNullOrEmpty(CellName()))
            {
                forcedCaption = forcedCaption + " Cell=" + CellName();
            }

            return base.Export_ToTreeView(treeView, treeNode, forcedCaption);
        }
	}
}
