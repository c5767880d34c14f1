/*
 * Tracks a schematic's net labels by text and, for bus-format labels, by each individual signal.
 * This collector is registered with the project-scope collector under every key it starts
 * tracking. Bus-format labels also have their BusSignals kept in a case-insensitive map by label
 * text, which GetNetLabelsBusFormat exposes. Removal mirrors addition step for step, so an update
 * with changed text is applied as a remove followed by an add.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Collectors
{
	public class NetLabelsCollector : BaseCollector
	{
		private readonly Dictionary<string, BusSignals> netLabelBusFormatOccurrence;

		public NetLabelsCollector(Layer2Id schematicId)
			: base(schematicId)
		{
			netLabelBusFormatOccurrence = new Dictionary<string, BusSignals>(StringComparer.OrdinalIgnoreCase);
		}

		public NetLabelsCollector(NetLabelsCollector netLabelsCollector)
			: base(netLabelsCollector)
		{
			// Passes the comparer again because the copying Dictionary constructor would otherwise
			// use the default, case-sensitive comparison.
			netLabelBusFormatOccurrence = new Dictionary<string, BusSignals>(netLabelsCollector.netLabelBusFormatOccurrence, StringComparer.OrdinalIgnoreCase);
		}

		internal void CollectChanges(IEnumerable<ChangeModel<NetLabel>> changes, IProjectScopeObjectsCollector projectCollector)
		{
			foreach (ChangeModel<NetLabel> changeModel in changes)
			{
				if (changeModel.IsAdded)
				{
					AddedObject(projectCollector, changeModel.NewObject);
				}
				else if (changeModel.IsDeleted)
				{
					RemovedObject(projectCollector, changeModel.OrgObject);
				}
				else if (changeModel.IsUpdated && !changeModel.OrgObject.Text.Equals(changeModel.NewObject.Text, StringComparison.OrdinalIgnoreCase))
				{
					RemovedObject(projectCollector, changeModel.OrgObject);
					AddedObject(projectCollector, changeModel.NewObject);
				}
			}
		}

		private void AddedObject(IProjectScopeObjectsCollector projectCollector, NetLabel label)
		{
			if (TryAdd(label.Text, label.Id))
			{
				projectCollector.AddCollector(label.Text, this);
				if (label.Signals.Value.IsBusSignalsLabel())
				{
					netLabelBusFormatOccurrence.Add(label.Text, label.Signals.Value);
				}
			}
			// Signal registration runs whether or not the text itself was newly added, so each
			// signal of a bus label is tracked under the label's id.
			if (!label.Signals.Value.IsBusSignalsLabel())
			{
				return;
			}
			foreach (string signal in label.Signals.Value.GetSignals())
			{
				if (TryAdd(signal, label.Id))
				{
					projectCollector.AddCollector(signal, this);
				}
			}
		}

		private void RemovedObject(IProjectScopeObjectsCollector projectCollector, NetLabel label)
		{
			if (TryRemove(label.Text, label.Id))
			{
				projectCollector.RemoveCollector(label.Text, this);
				// The bus-format entry is dropped only when the text itself is removed here.
				if (label.Signals.Value.IsBusSignalsLabel())
				{
					netLabelBusFormatOccurrence.Remove(label.Text);
				}
			}
			if (!label.Signals.Value.IsBusSignalsLabel())
			{
				return;
			}
			foreach (string signal in label.Signals.Value.GetSignals())
			{
				if (TryRemove(signal, label.Id))
				{
					projectCollector.RemoveCollector(signal, this);
				}
			}
		}

		public IReadOnlyDictionary<string, BusSignals> GetNetLabelsBusFormat()
		{
			// Returns the live map rather than a copy.
			return netLabelBusFormatOccurrence;
		}
	}
}
