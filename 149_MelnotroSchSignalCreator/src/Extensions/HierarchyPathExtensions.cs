using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.SignalCreator.Extensions
{
	public static class HierarchyPathExtensions
	{
		/// <summary>
		/// Move the <paramref name="hierarchyPath"/> down one level if possible and applicable.
		/// </summary>
		/// <param name="hierarchyPath">The hierarchy path to move.</param>
		/// <param name="projectHierarchyMode">The current project hierarchy mode.</param>
		/// <param name="parentSheetSymbol">The parent sheet symbol for the sheet to move to.</param>
		/// <param name="designator">The designator of the sheet to move to.</param>
		/// <returns>Returns the new hierarchy path if applicable, otherwise the <see cref="HierarchyPath.Empty"/> value.</returns>
		public static HierarchyPath MoveDownIfPossible(this HierarchyPath hierarchyPath, RT_Workspace.TFlattenMode projectHierarchyMode,
			SheetSymbol parentSheetSymbol, string designator)
		{
			// Outside the hierarchical scopes there is nothing to move into, so Empty is returned;
			// callers must check for Empty rather than null.
			if (!projectHierarchyMode.IsOneOfHierarchicalScopes())
			{
				return HierarchyPath.Empty;
			}
			// The sheet symbol's id, its schematic id and the designator together identify the
			// child level.
			return hierarchyPath.MoveDown(parentSheetSymbol.Id, parentSheetSymbol.GetSchematicId(), designator);
		}
	}
}
