/*
 * Tracks a schematic's cross-sheet connectors by name and bus signals. The shared port-relative
 * logic in the base class registers this collector with the project-scope collector. Each
 * connector passes its own Signals value to that logic.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Collectors
{
	public class CrossSheetConnectorsCollector : PortRelativesBaseCollector
	{
		public CrossSheetConnectorsCollector(Layer2Id schematicId)
			: base(schematicId)
		{
		}

		public CrossSheetConnectorsCollector(CrossSheetConnectorsCollector crossSheetConnectorsCollector)
			: base(crossSheetConnectorsCollector)
		{
		}

		internal void CollectChanges(IEnumerable<ChangeModel<CrossSheetConnector>> changes, IProjectScopeObjectsCollector projectCollector)
		{
			foreach (ChangeModel<CrossSheetConnector> changeModel in changes)
			{
				if (changeModel.IsAdded)
				{
					AddedObject(projectCollector, changeModel.NewObject);
				}
				else if (changeModel.IsDeleted)
				{
					RemovedObject(projectCollector, changeModel.OrgObject);
				}
				else if (changeModel.IsUpdated && !changeModel.OrgObject.GetName().Equals(changeModel.NewObject.GetName(), StringComparison.OrdinalIgnoreCase))
				{
					// Only a name change under case-insensitive comparison re-registers the
					// connector. Other updates, including a rename that differs only in letter
					// case, are ignored.
					RemovedObject(projectCollector, changeModel.OrgObject);
					AddedObject(projectCollector, changeModel.NewObject);
				}
			}
		}

		private void AddedObject(IProjectScopeObjectsCollector projectCollector, CrossSheetConnector crossSheet)
		{
			AddedObject(projectCollector, crossSheet, crossSheet.Signals.Value);
		}

		private void RemovedObject(IProjectScopeObjectsCollector projectCollector, CrossSheetConnector crossSheet)
		{
			RemovedObject(projectCollector, crossSheet, crossSheet.Signals.Value);
		}
	}
}
