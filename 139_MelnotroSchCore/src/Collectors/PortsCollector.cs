/*
 * Tracks a schematic's ports by name and bus signals. Each port's own Signals value goes to the
 * port-relative bookkeeping in the base class, which registers this collector with the
 * project-scope collector.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Collectors
{
	public class PortsCollector : PortRelativesBaseCollector
	{
		public PortsCollector(Layer2Id schematicId)
			: base(schematicId)
		{
		}

		public PortsCollector(PortsCollector portsCollector)
			: base(portsCollector)
		{
		}

		internal void CollectChanges(IEnumerable<ChangeModel<Port>> changes, IProjectScopeObjectsCollector projectCollector)
		{
			foreach (ChangeModel<Port> item in changes)
			{
				if (item.IsAdded)
				{
					AddedObject(projectCollector, item.NewObject);
				}
				else if (item.IsDeleted)
				{
					RemovedObject(projectCollector, item.OrgObject);
				}
				else if (item.IsUpdated && !item.OrgObject.GetName().Equals(item.NewObject.GetName(), StringComparison.OrdinalIgnoreCase))
				{
					// Only a name change under case-insensitive comparison replaces the
					// registration. Other updates, a case-only rename included, leave it
					// unchanged.
					RemovedObject(projectCollector, item.OrgObject);
					AddedObject(projectCollector, item.NewObject);
				}
			}
		}

		private void AddedObject(IProjectScopeObjectsCollector projectCollector, Port port)
		{
			AddedObject(projectCollector, port, port.Signals.Value);
		}

		private void RemovedObject(IProjectScopeObjectsCollector projectCollector, Port port)
		{
			RemovedObject(projectCollector, port, port.Signals.Value);
		}
	}
}
