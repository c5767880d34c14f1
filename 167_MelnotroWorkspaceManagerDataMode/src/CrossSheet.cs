/*
 * Defines a cross-sheet net item, tagged eIdCrossSheet in both constructors. DoCreateAdapter wraps
 * it in a CrossSheetAdapter, and CreateInstance makes a new CrossSheet for a given document and
 * source.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using DXP.Classes;
using DXP.Intf;
using static DXP.Types;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class CrossSheet : NetItem
	{
		public CrossSheet(Connective aDocument)
			: base(aDocument)
		{
			base.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdCrossSheet;
		}
		public CrossSheet(Connective aDocument, Connective aSource)
			: base(aDocument, aSource)
		{
			base.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdCrossSheet;
		}

		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new CrossSheetAdapter(this);
		}
		protected override NetItem CreateInstance(Connective aSourceDocument, Connective aSource)
		{
			return new CrossSheet(aSourceDocument, aSource);
		}
	}
}
