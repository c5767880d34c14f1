/*
 * Tracks the hidden pins of a schematic's parts by their hidden net name. It registers this
 * collector with the project-scope collector under each name the base class accepts. Changes are
 * applied per part: all of the old part's hidden pins are removed, then all of the new part's are
 * added.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Collectors
{
	public class HiddenPinsCollector : BaseCollector
	{
		public HiddenPinsCollector(Layer2Id schematicId)
			: base(schematicId)
		{
		}

		public HiddenPinsCollector(BaseCollector collector)
			: base(collector)
		{
		}

		internal void CollectChanges(IEnumerable<ChangeModel<Part>> changes, IProjectScopeObjectsCollector projectCollector)
		{
			foreach (ChangeModel<Part> changeModel in changes)
			{
				if (changeModel.IsAdded)
				{
					AddedObject(projectCollector, changeModel.NewObject);
				}
				else if (changeModel.IsDeleted)
				{
					RemovedObject(projectCollector, changeModel.OrgObject);
				}
				else
				{
					// Any change that is neither an add nor a delete is handled as a full replace,
					// whatever changed on the part.
					RemovedObject(projectCollector, changeModel.OrgObject);
					AddedObject(projectCollector, changeModel.NewObject);
				}
			}
		}

		private void RemovedObject(IProjectScopeObjectsCollector projectCollector, Part part)
		{
			foreach (HiddenPin hiddenPin in part.GetHiddenPins())
			{
				var netName = hiddenPin.GetHiddenNetName();
				// Pins with an empty hidden net name are skipped, and the project collector is
				// told only when TryRemove succeeds.
				if (netName.Length > 0 && TryRemove(netName, hiddenPin.Id))
				{
					projectCollector.RemoveCollector(netName, this);
				}
			}
		}

		private void AddedObject(IProjectScopeObjectsCollector projectCollector, Part part)
		{
			foreach (HiddenPin hiddenPin in part.GetHiddenPins())
			{
				var netName = hiddenPin.GetHiddenNetName();
				// The same empty-name rule applies here; the project collector is told only when
				// TryAdd succeeds.
				if (netName.Length > 0 && TryAdd(netName, hiddenPin.Id))
				{
					projectCollector.AddCollector(netName, this);
				}
			}
		}
	}
}
