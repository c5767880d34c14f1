/*
 * Wraps a parsed EDIF cell, adding a back-reference to whichever library or external library owns
 * it and a shortcut to its netlist view. The owner sets OwnerLibrary or OwnerExternal and then
 * calls BuildLinks. After that, FindPort and OwnerEdif can answer.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel {
	internal class EdifCell : AutoEdifCell {
		
		public EdifView NetlistView {
			get;
			set;
		}
		
		public EdifLibrary OwnerLibrary {
			get;
			set;
		}
		
		public EdifExternal OwnerExternal {
			get;
			set;
		}

		public bool SkipNLVBuildLinks
        {
            get;
            set;
        }

		public EdifCell(EDIFAutoParser parser) : 
				base(parser) {
			NetlistView = null;
			NetlistView = null;
			OwnerLibrary = null;
			OwnerExternal = null;
            // The skip flag is copied from the shared static at construction, so it must be set
            // before parsing creates cells. Later changes to the static do not reach cells that
            // already exist.
            SkipNLVBuildLinks = EdifUtils.SkipNetlistViewBuildLinks;
		}
		
		public string Name() {
			return ((EdifNameDef)FCellName).Name();
		}
		
		/// <summary>
		/// Only the first view of netlist kind is taken, and the loop returns there, so any later
		/// netlist views are ignored. With no netlist view, NetlistView stays null and FindPort
		/// returns null.
		/// </summary>
		public void BuildLinks() {
			for (int i = 0, count = List_Views.Count; (i < count); i++) {
				var view = ((EdifView)(List_Views[i]));
				if ((view.FViewType.FKind == EdifTypes.TAutoEdifViewKind.eViewKind_NETLIST)) {
					NetlistView = view;
                    NetlistView.OwnerCell = this;
                    if (!SkipNLVBuildLinks)
                    {
                        NetlistView.BuildLinks();
                    }
					return;
				}
			}
		}
		
		/// <summary>
		/// Checks the internal-library owner before the external one. Returns null when the cell
		/// has not been linked by an owner's BuildLinks.
		/// </summary>
		public Edif OwnerEdif() {
			if ((OwnerLibrary != null)) {
				return OwnerLibrary.OwnerEdif;
			}
			if ((OwnerExternal != null)) {
				return OwnerExternal.OwnerEdif;
			}
			return null;
		}
		
		public EdifPort FindPort(string portName) {
			if ((NetlistView != null)) {
				return NetlistView.FindPort(portName);
			}
			return null;
		}

		public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
		{
			forcedCaption = "Cell Name=" + Name();

			return base.Export_ToTreeView(treeView, treeNode, forcedCaption);
		}
	}
}
