/*
 * Keeps a harness definition, made of entry, component and connection definitions, in step with
 * HarnessConnection objects in both directions. Import reads one HarnessConnection into the
 * definitions. Entries go first, because the component and connection passes look entries up
 * through entriesMap. SynchronizeHarnesses writes the definitions back onto harness connections
 * through property commands, in four transactional steps that must run in order. entriesMap and
 * connectionsMap link harness item ids to definition ids and persist across calls, and
 * implementedComponents carries component matches from the removal step to the update step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Implementation;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource
{
	/// <summary>
	/// Holds only three item kinds, with typed add, remove and enumerate members for each; each
	/// enumeration filters the base items by kind and casts them.
	/// </summary>
	public class HarnessDefinition : LogicalObjectContainer,
		IContainer<ComponentDefinition>, IContainer<EntryDefinition>, IContainer<ConnectionEntriesConnectionDefinition>
	{
		public HarnessDefinition(int id)
			: base(id)
		{
		}

		private ExternalDataSource source = new ExternalDataSource();
		public ExternalDataSource Source
		{
			get { return source; }
			// The setter hands the value to Assign on the held instance rather than replacing it,
			// so the getter keeps returning the same object.
			set { source.Assign(value); }
		}

		/// <summary>
		/// These are the kinds that the typed enumerations below read back.
		/// </summary>
		protected override bool IsItemKindSupported(LogicalObjectKind kind)
		{
			return kind.InSet(
				LogicalObjectKind.ComponentDefinition,
				LogicalObjectKind.EntryDefinition,
				LogicalObjectKind.ConnectionDefinition
			);
		}

		public override LogicalObjectKind Kind
		{
			get { return LogicalObjectKind.HarnessDefinition; }
		}

		/// <summary>
		/// Returns an empty instance carrying only the new id.
		/// </summary>
		protected override BaseLogicalObject CreateClone(int id)
		{
			return new HarnessDefinition(id);
		}

		public override void Assign(BaseLogicalObject source, Func<int> getId)
		{
		}

		public void AddItem(ComponentDefinition item)
		{
			base.AddItem(item);
		}

		public void RemoveItem(ComponentDefinition item)
		{
			base.RemoveItem(item);
		}

		/// <summary>
		/// Adds each item in enumeration order through the typed AddItem overload.
		/// </summary>
		public void AddRange(IEnumerable<ComponentDefinition> items)
		{
			items.Foreach(AddItem);
		}

		public IEnumerable<ComponentDefinition> ComponentDefinitions
		{
			// Cast is deferred, so an item of this kind that is not a ComponentDefinition throws
			// only when the sequence is enumerated.
			get { return GetItems(LogicalObjectKind.ComponentDefinition).Cast<ComponentDefinition>(); }
		}

		IEnumerable<ComponentDefinition> IContainer<ComponentDefinition>.Items
		{
			get { return ComponentDefinitions; }
		}

		public void AddItem(EntryDefinition item)
		{
			base.AddItem(item);
		}

		public void RemoveItem(EntryDefinition item)
		{
			base.RemoveItem(item);
		}

		public void AddRange(IEnumerable<EntryDefinition> items)
		{
			items.Foreach(AddItem);
		}

		public IEnumerable<EntryDefinition> EntryDefinitions
		{
			get { return GetItems(LogicalObjectKind.EntryDefinition).Cast<EntryDefinition>(); }
		}

		IEnumerable<EntryDefinition> IContainer<EntryDefinition>.Items
		{
			get { return EntryDefinitions; }
		}

		public void AddItem(ConnectionEntriesConnectionDefinition item)
		{
			base.AddItem(item);
		}

		public void RemoveItem(ConnectionEntriesConnectionDefinition item)
		{
			base.RemoveItem(item);
		}

		public void AddRange(IEnumerable<ConnectionEntriesConnectionDefinition> items)
		{
			items.Foreach(AddItem);
		}

		public IEnumerable<ConnectionEntriesConnectionDefinition> ConnectionEntriesConnectionDefinitions
		{
			// Items of kind ConnectionDefinition are read back as the entries-connection
			// definition type.
			get { return GetItems(LogicalObjectKind.ConnectionDefinition).Cast<ConnectionEntriesConnectionDefinition>(); }
		}

		IEnumerable<ConnectionEntriesConnectionDefinition> IContainer<ConnectionEntriesConnectionDefinition>.Items
		{
			get { return ConnectionEntriesConnectionDefinitions; }
		}

		/// <summary>
		/// entriesMap maps harness entry ids to entry definition ids; connectionsMap maps harness
		/// connection ids to connection definition ids.
		/// </summary>
		private DefinitionMap entriesMap = new DefinitionMap();
		private DefinitionMap connectionsMap = new DefinitionMap();
		/// <summary>
		/// Filled by SynchronizeComponentsRemove and read by SynchronizeComponentsUpdate, so the
		/// two must run in that order.
		/// </summary>
		private Dictionary<Component, ComponentDefinition> implementedComponents = new Dictionary<Component, ComponentDefinition>();

		public void Import(HarnessConnection harnessConnection)
		{
			if (!GlobalOptions.GetHarnessSourceEnabled())
			{
				return;
			}

			// Order matters: components and connections resolve entry ids through entriesMap,
			// which RebuildEntries clears and refills.
			RebuildEntries(harnessConnection);
			RebuildComponents(harnessConnection);
			RebuildConnections(harnessConnection);
		}

		public void Rebuild(HarnessConnection harnessConnection, IPropertyCommandService propertyCommandService)
		{
			if (!GlobalOptions.GetHarnessSourceEnabled())
			{
				return;
			}

			Import(harnessConnection);
			SynchronizeAll(propertyCommandService);
		}

		/// <summary>
		/// Aligns entry definitions (by Order) with harness entries (by position). When entries
		/// were removed, for example definitions A,B,C against entries A,C: A matches, B is absent
		/// from the entry designators and is dropped, then C matches and gets Order 1.
		/// </summary>
		private void RebuildEntries(HarnessConnection harnessConnection)
		{
			entriesMap.Clear();

			// ToDictionary throws on a duplicate Order, and the definitions[j] lookup requires
			// Order values running exactly from 0 to Count-1.
			var definitions = EntryDefinitions.ToDictionary(e => e.Order);
			var entries = harnessConnection.Entries.Select((entry, index) => (entry, index)).ToDictionary(e => e.index, e => e.entry);

			// Removal is detected only when there are fewer entries than definitions; otherwise
			// definitions are reused purely by position and re-import whatever entry sits at their
			// index.
			bool hasRemovedEntries = entries.Count < definitions.Count;

			// This set uses the default case-sensitive comparer, while the designator check below
			// ignores case.
			var definedDesignators = entries.Values.Select(e => e.DefinedDesignator).ToHashSet();
			int i = 0;
			int j = 0;
			while (j < definitions.Count && i < entries.Count)
			{
				var definition = definitions[j];
				var entry = entries[i];
				if (hasRemovedEntries && !definition.Designator.Equals(entry.DefinedDesignator, StringComparison.OrdinalIgnoreCase))
				{
					// A definition whose designator no entry carries is dropped, and only j
					// advances, so the same entry is tried against the next definition.
					if (!definedDesignators.Contains(definition.Designator))
					{
						// entry removed
						entriesMap.RemoveDefinition(definition.Id);
						RemoveItem(definition);
						j++;

						continue;
					}

					// create "new" definition and assign it to the harness connection entry
					var newDefinition = new EntryDefinition(Document.GenObjectId());
					newDefinition.Import(entry);
					newDefinition.Order = i;
					AddItem(newDefinition);
					entriesMap.AddMapping(entry.Id, newDefinition.Id);

					i++;

					continue;
				}

				// A matching or positional pair: the definition takes the entry's data and its
				// current index as Order.
				definition.Import(entry);
				definition.Order = i;
				entriesMap.AddMapping(entry.Id, definition.Id);

				j++;
				i++;
			}

			// add new definitions from entries
			while (i < entries.Count)
			{
				var entry = entries[i];

				var definition = new EntryDefinition(Document.GenObjectId());
				definition.Import(entry);
				definition.Order = i;
				AddItem(definition);
				entriesMap.AddMapping(entry.Id, definition.Id);

				i++;
			}

			// remove definitions left without entries
			while (j < definitions.Count)
			{
				var definition = definitions[j];
				entriesMap.RemoveDefinition(definition.Id);
				RemoveItem(definition);
				j++;
			}
		}

		private void RebuildComponents(HarnessConnection harnessConnection)
		{
			// First() throws for a component with no entries; when several components share an
			// entry, only the one with the lowest Id is kept.
			var existingComponents = harnessConnection.Components
				.GroupBy(c => (ConnectionEntry) c.GetEntries().First())
				// order by component id so the first is the component with the lowest id
				.ToDictionary(g => g.Key, g => g.OrderBy(c => c.Id).First());

			// All component definitions are dropped and recreated; ToList snapshots them so
			// removal does not disturb the enumeration.
			foreach (var definition in ComponentDefinitions.ToList())
			{
				RemoveItem(definition);
			}

			var processedEntries = new HashSet<int>();
			foreach (var (entry, component) in existingComponents)
			{
				var definition = new ComponentDefinition(Document.GenObjectId());
				definition.Import(component);

				// Resolves through entriesMap, so RebuildEntries must have run; processedEntries
				// collects entry definition ids, not harness entry ids.
				int definitionId = entriesMap.GetDefinitionId(entry.Id);
				processedEntries.Add(definitionId);

				definition.EntryDefinitionId = definitionId;
				definition.TerminationType = entry.TerminationType;
				AddItem(definition);
			}
			// Every entry definition without a matching component still gets a component
			// definition holding only its entry id and termination type.
			foreach (var entry in EntryDefinitions)
			{
				if (processedEntries.Contains(entry.Id))
				{
					continue;
				}

				// Add a new definition for entry without a component
				var definition = new ComponentDefinition(Document.GenObjectId());
				definition.EntryDefinitionId = entry.Id;
				definition.TerminationType = entry.TerminationType;
				AddItem(definition);
			}
		}

		/// <summary>
		/// Keeps definitions still linked through connectionsMap and drops the rest, creates
		/// definitions for connections not yet mapped, then re-imports the kept ones from their
		/// current connection.
		/// </summary>
		private void RebuildConnections(HarnessConnection harnessConnection)
		{
			var definitions = ConnectionEntriesConnectionDefinitions.ToDictionary(e => e.Id);
			var connections = harnessConnection.ConnectionEntriesConnections.ToDictionary(e => e.Id);

			// Connection ids with no mapping in connectionsMap need a new definition.
			var missingConnections = connections.Keys.Where(id => !connectionsMap.HasItem(id)).ToHashSet();
			// Definition ids that no current connection maps to; their mappings are removed so the
			// pass below drops those definitions.
			var removedDefinitions = definitions.Keys
				.Except(connections.Keys.Select(id => connectionsMap.GetDefinitionId(id)))
				.ToHashSet();

			var ignored = new List<int>();

			foreach (int id in removedDefinitions)
			{
				connectionsMap.RemoveDefinition(id);
			}

			// ToList snapshots the items because unmapped definitions are removed inside the loop.
			foreach (var definition in ConnectionEntriesConnectionDefinitions.ToList())
			{
				if (connectionsMap.HasDefinition(definition.Id))
				{
					ignored.Add(definition.Id);
				}
				else
				{
					RemoveItem(definition);
				}
			}

			// Order of a new definition is its connection's position among connection ids sorted
			// ascending, for example ids 7,3,9 give id 9 Order 2.
			var ids = harnessConnection.ConnectionEntriesConnections.Select(e => e.Id).OrderBy(id => id).ToList();
			foreach (var id in missingConnections)
			{
				var connection = connections[id];

				var definition = new ConnectionEntriesConnectionDefinition(Document.GenObjectId());
				definition.Import(connection, entriesMap);

				int idx = ids.FindIndex(nid => connection.Id == nid);
				definition.Order = idx;

				AddItem(definition);
				entriesMap.AddMapping(id, definition.Id);
			}

			foreach (var id in ignored)
			{
				// Picks the first current connection mapped to this definition; the FirstOrDefault
				// overload returns -1 when none is left, and that definition is skipped.
				int connectionId = ids
					.Intersect(connectionsMap.GetItemIds(id))
					.FirstOrDefault(-1);
				if (connectionId < 0)
				{
					continue;
				}

				var connection = connections[connectionId];
				definitions[id].Import(connection, entriesMap);
			}
		}

		public void SynchronizeAll(IPropertyCommandService propertyCommandService)
		{
			// Synchronizes with the harness connections that HarnessDefinitionHelper finds for
			// this definition.
			SynchronizeHarnesses(propertyCommandService, HarnessDefinitionHelper.GetHarnessConnections(this));
		}

		public void SynchronizeHarnesses(IPropertyCommandService propertyCommandService, IEnumerable<HarnessConnection> harnessConnections)
		{
			if (!GlobalOptions.GetHarnessSourceEnabled())
			{
				return;
			}

			var context = Document.CommandContext;
			// Materialized once so each of the four steps sees the same set of connections.
			var connections = harnessConnections.ToArray();

			// Runs one step in its own transaction and, after commit, merges the last two undo
			// transactions; on an exception only that step rolls back, earlier steps stay
			// committed and later steps do not run.
			void Perform(Action<ICommandContext, IPropertyCommandService, IEnumerable<HarnessConnection>> action)
			{
				context.BeginTransaction();

				try
				{
					action(context, propertyCommandService, connections);
					context.CommitTransaction();
					context.MergeLastTwoUndoTransactions();
				}
				catch
				{
					context.RollbackTransaction();
					throw;
				}
			}

			// Entries must come first because they refill entriesMap, and component removal fills
			// implementedComponents for the update step.
			Perform(SynchronizeEntries);
			Perform(SynchronizeComponentsRemove);
			// Add components to entries
			Perform(SynchronizeComponentsUpdate);
			// Remove or add connections
			Perform(SynchronizeConnections);
		}

		/// <summary>
		/// Pairs each entry definition with the harness entry at index Order, for example Order 2
		/// with the third entry; a definition past the last entry is skipped.
		/// </summary>
		private void SynchronizeEntries(ICommandContext context, IPropertyCommandService propertyCommandService,
			IEnumerable<HarnessConnection> harnessConnections)
		{
			foreach (var harnessConnection in harnessConnections)
			{
				var entries = harnessConnection.Entries.ToList();

				foreach (var definition in EntryDefinitions)
				{
					var entry = entries.Skip(definition.Order).FirstOrDefault();

					if (entry == null)
					{
						continue;
					}

					entriesMap.AddMapping(entry.Id, definition.Id);
					// Each property is set only when it differs, so unchanged entries add no
					// commands; this comparison is ordinal and case-sensitive.
					if (entry.DefinedDesignator != definition.Designator)
					{
						propertyCommandService.SetProperty(entry, definition.Designator, e => e.DefinedDesignator, context);
					}

					if (entry.EntryType != definition.EntryType)
					{
						propertyCommandService.SetProperty(entry, definition.EntryType, e => e.EntryType, context);
						// A mated entry gets the opposite type: Male on this side gives
						// Female on the mated side, any other type gives Male.
						if (entry.MatedEntry != null)
						{
							propertyCommandService.SetProperty(entry.MatedEntry,
								definition.EntryType == EntryType.Male ? EntryType.Female : EntryType.Male, e => e.EntryType, context);
						}
					}

					if (entry.TerminationType != definition.TerminationType)
					{
						propertyCommandService.SetProperty(entry, definition.TerminationType, e => e.TerminationType, context);
					}
				}
			}
		}

		/// <summary>
		/// Keeps components that already implement a component definition and strips the part from
		/// the entries of every other component.
		/// </summary>
		private void SynchronizeComponentsRemove(ICommandContext context, IPropertyCommandService propertyCommandService,
			IEnumerable<HarnessConnection> harnessConnections)
		{
			implementedComponents.Clear();

			foreach (var harnessConnection in harnessConnections)
			{
				var remainingDefinitions = new List<ComponentDefinition>();
				remainingDefinitions.AddRange(ComponentDefinitions);

				// ToList snapshots the components because removing parts may change the collection
				// during the loop.
				foreach (var component in harnessConnection.Components.ToList())
				{
					// A definition is not taken out of the list once matched, so several
					// components can record the same definition.
					var implementedComponent = remainingDefinitions.FirstOrDefault(c => c.IsImplementedBy(component, entriesMap));
					if (implementedComponent != null)
					{
						// There is already an existing component implementing this definition,
						// so we shouldn't update anything
						implementedComponents[component] = implementedComponent;
					}
					else
					{
						// It makes no sense to keep it
						foreach (var entry in component.GetEntries())
						{
							LogicalConnectionEditorEx.RemovePartFromEntry(entry, propertyCommandService, context);
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates components only for definitions that no kept component implements, using the
		/// matches recorded in the removal step.
		/// </summary>
		private void SynchronizeComponentsUpdate(ICommandContext context, IPropertyCommandService propertyCommandService,
			IEnumerable<HarnessConnection> harnessConnections)
		{
			foreach (var harnessConnection in harnessConnections)
			{
				var remainingDefinitions = new List<ComponentDefinition>();
				remainingDefinitions.AddRange(ComponentDefinitions);

				// 1. Skip definitions for which there are existing components
				foreach (var component in harnessConnection.Components.ToList())
				{
					if (implementedComponents.TryGetValue(component, out var implementedComponent))
					{
						// There is already an existing component implementing this definition,
						// so we shouldn't update anything
						remainingDefinitions.Remove(implementedComponent);
					}
				}

				// 2. Set components for remaining definitions
				var entries = harnessConnection.Entries.OrderBy(e => e.Id).ToList();
				foreach (var definition in remainingDefinitions)
				{
					// Finds the harness entry whose mapped definition id equals the definition's
					// entry definition id, trying entries in ascending Id order.
					var entry = entries.FirstOrDefault(e => entriesMap.GetDefinitionId(e.Id) == definition.EntryDefinitionId);
					if (entry == null)
					{
						continue;
					}

					// Insert part into the entry
					if (definition.TerminationType == TerminationType.Connector ||
						(definition.TerminationType == TerminationType.CrimpFerrule && !string.IsNullOrEmpty(definition.DesignItemId)))
					{
						// Connectors, and crimp ferrules that name a design item, get a library
						// part; a managed definition passes its vault GUID, any other its source
						// library name.
						LogicalConnectionEditorEx.AddPartToEntry(entry, propertyCommandService, definition.LibraryIdentifierKind,
							definition.IsManaged ? definition.VaultGUID : definition.SourceLibraryName, definition.ItemGUID,
							definition.DesignItemId, definition.IsManaged, context);

						continue;
					}

					// Splice / Wire Termination
					var compoundCommand = new MultiCommand();
					var logicalCommandBuilder = new LogicalCommandBuilder(propertyCommandService, compoundCommand.Add);

					// Starts at -1 and is incremented first, so the created components are
					// numbered 0, 1, 2 in pin order.
					int index = -1;
					var pinsToMateWith = new List<Pin>();

					// An entry without a mated entry yields no pins, so no components are created,
					// though mating and execution still run with an empty list.
					foreach (var pin in entry.MatedEntry?.Pins ?? Array.Empty<Pin>())
					{
						index++;

						// Any termination type other than CrimpFerrule or WireTermination throws
						// here, which fails this step and rolls back its transaction; with no pins
						// the switch is never reached.
						BaseSinglePinComponent singlePinComponent = definition.TerminationType switch
						{
							TerminationType.CrimpFerrule => new CrimpFerruleComponent(GenerateObjectId(), GenerateObjectId(), index),
							TerminationType.WireTermination => new WireTerminationComponent(GenerateObjectId(), GenerateObjectId(), index),
							_ => throw new NotSupportedException($"Termination type {definition.TerminationType} is not supported")
						};
						pinsToMateWith.Add(singlePinComponent.Pin);

						singlePinComponent.Designator = entry.CreateSinglePinComponentDesignator(index, definition.TerminationType);
						logicalCommandBuilder.AddComponent(singlePinComponent, entry.Owner, entry);
					}

					var logicalEditor = new PhysicalConnectionEditor(propertyCommandService, compoundCommand.Add);
					// Mates the pins of the new components with the mated entry's pins.
					logicalEditor.MatePinsWithMatedEntry(entry, pinsToMateWith, Document);

					context.Execute(compoundCommand);
				}
			}
		}

		private void SynchronizeConnections(ICommandContext context, IPropertyCommandService propertyCommandService,
			IEnumerable<HarnessConnection> harnessConnections)
		{
			// Resolves a pin name from a definition on an entry; the no-connect marker yields a
			// NoPin, and a null entry yields null.
			Pin? GetPin(ConnectionEntry entry, string pinId)
			{
				if (string.Equals(pinId, "__NO_CONNECT__"))
				{
					return new NoPin();
				}

				// Connector pins match by Name or PinId ignoring case; other entries match by
				// comparing the pin component's designator with pinId through IsEqual.
				return entry?.Pins.FirstOrDefault(pin => entry.TerminationType == TerminationType.Connector ? 
				string.Equals(pinId, pin.Name, StringComparison.OrdinalIgnoreCase) || string.Equals(pinId, pin.PinId, StringComparison.OrdinalIgnoreCase) : IsEqual(pin.Component.Designator, pinId));
			}

			foreach (var harnessConnection in harnessConnections)
			{
				// Each harness gets its own compound command, executed once that harness is processed.
				var compoundCommand = new MultiCommand();
				// Each harness collects its new connections in one compound command, executed
				// after all of that harness's definitions are processed.
				var connectionEditor = new CompoundConnectionEditor(propertyCommandService, compoundCommand.AddCommand);
				var remainingDefinitions = new List<ConnectionEntriesConnectionDefinition>();
				remainingDefinitions.AddRange(ConnectionEntriesConnectionDefinitions);

				foreach (var connection in harnessConnection.ConnectionEntriesConnections.ToList())
				{
					// Existing connections that implement no remaining definition are removed at
					// once, each in its own command; matched definitions are taken out so that
					// each one is matched only once.
					var definition = remainingDefinitions.FirstOrDefault(d => d.IsImplementedBy(connection, entriesMap));
					if (definition == null)
					{
						// Remove entry not involved in logical connections
						context.Execute(CompoundConnectionEditor.GetRemoveEntriesConnectionCommand(propertyCommandService, connection));
						// No compound command because it's sufficient to remove it individually
					}
					else
					{
						remainingDefinitions.Remove(definition);
					}
				}

				var entries = harnessConnection.Entries.OrderBy(e => e.Id).ToList();
				foreach (var definition in remainingDefinitions)
				{
					// Resolves both ends through every harness entry id mapped to the definition's
					// entry ids; an end with no match stays null and is passed on as null.
					var entry1 = entries.FirstOrDefault(e => entriesMap.GetItemIds(definition.Entry1).Contains(e.Id));
					var entry2 = entries.FirstOrDefault(e => entriesMap.GetItemIds(definition.Entry2).Contains(e.Id));

					var connection = connectionEditor.AddEntriesConnection(harnessConnection, entry1, entry2);

					// Copy inner connections from definition
					foreach ((var pinId1, var pinId2) in definition.Connections)
					{
						var pin1 = GetPin(entry1, pinId1);
						var pin2 = GetPin(entry2, pinId2);

						var internalConnection = connectionEditor.AddInternalConnection(connection, harnessConnection);

						// Pins are written straight onto the new internal connection after it is
						// added, and GetPin may return null for either end.
						internalConnection.PinPair[0] = pin1;
						internalConnection.PinPair[1] = pin2;
					}
				}

				context.Execute(compoundCommand);
			}

			// Ends the loop method; IsEqual below is a local function and is reachable from
			// GetPin.
			return;

			// Null on either side never matches; otherwise the values from
			// ConnectionEntry.GetPostfixInteger for the designator and the pin text must be equal.
			bool IsEqual(string? component, string? pin)
			{
				if (component is null || pin is null)
				{
					return false;
				}

				return ConnectionEntry.GetPostfixInteger(component) == ConnectionEntry.GetPostfixInteger(pin);
			}
		}

		/// <summary>
		/// Ids for the single-pin components come from the same document generator as all other new
		/// objects here.
		/// </summary>
		private int GenerateObjectId()
		{
			return Document.GenObjectId();
		}
	}
}
