/*
 * Mates and unmates pairs of entries inside a simple or compound logical connection by issuing
 * commands. Mating creates an EntriesConnection, adds it to the connection's EntriesConnections,
 * makes the pin counts equal when the first ConnectionEntry found on a side has a termination, and
 * then hands both pin lists to PhysicalConnectionEditor. Unmating removes the EntriesConnection
 * from its owner and clears conflicts on the pins of both entries. The static helpers run a new
 * editor and return its collected commands as one multi-command.
 */
namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;

using Helpers;
using Dxp.Classes;
using Implementation;
using Implementation.Components;
using Implementation.Connections;
using Implementation.Entries;
using Interfaces;
using Commands.LogicalCommands;
using ExternalData.SdObjectCreators.LibraryInterface;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using TerminationType = Rt_SystemDesign.TerminationType;

internal class EntriesConnectionEditor : BaseLogicalObjectEditor
{
	/// <summary>
	/// Shared by both sorts in MatchPinsCount, so the two pin lists are ordered the same way and
	/// pair up by index.
	/// </summary>
	private static AlphaNumericComparator AlphaNumericComparator = new AlphaNumericComparator(StringComparison.CurrentCulture, false);

	private PhysicalConnectionEditor? physicalConnectionEditor;
	private ConflictEditor? conflictEditor;
	/// <summary>
	/// Records connections already removed by this editor, so a connection reached through both of
	/// its entries gets only one removal command.
	/// </summary>
	private readonly HashSet<EntriesConnection> unmatedEntries = new HashSet<EntriesConnection>();

	internal EntriesConnectionEditor(IPropertyCommandService propertyCommandService, Action<ICommand>? commandOutputer = null) : base(propertyCommandService, commandOutputer)
	{
	}

	private PhysicalConnectionEditor PhysicalConnectionEditor => physicalConnectionEditor ??= new PhysicalConnectionEditor(PropertyCommandService, AddCommand);

	private ConflictEditor ConflictEditor => conflictEditor ??= new ConflictEditor(PropertyCommandService, AddCommand);

	/// <summary>
	/// Supplies the collection property name for add and remove commands; any container other than
	/// these two types throws NotImplementedException.
	/// </summary>
	private string GetEntriesConnectionsPropertyName(BaseLogicalObject container) =>
		container switch
		{
			SimpleConnection => nameof(SimpleConnection.EntriesConnections),
			CompoundConnection => nameof(CompoundConnection.EntriesConnections),
			_                  => throw new NotImplementedException()
		};

	internal void MateEntries(BaseEntry entry1, BaseEntry entry2, LogicalConnection logicalConnection, LogicalDocument document)
	{
		// The cast throws when the logical connection does not hold EntriesConnections.
		var connectionsOwner = (IContainer<EntriesConnection>)logicalConnection;
		var entriesConnection = new EntriesConnection(document.GenObjectId(), entry1, entry2);
		AddCommand(new AddOrRemoveEntriesConnectionCommand(connectionsOwner, entriesConnection, AddOrRemoveOperation.Add, GetEntriesConnectionsPropertyName(logicalConnection)));

		// The pin lists are copies, so MatchPinsCount can sort, trim and extend them before
		// MatePins pairs them.
		var pins1 = entriesConnection.Entry1.GetPins().ToList();
		var pins2 = entriesConnection.Entry2.GetPins().ToList();
		// Only one side is adjusted: entry1 is checked first, and entry2 is considered only when
		// entry1 is not a ConnectionEntry.
		if (entry1 is ConnectionEntry entry1Entry)
		{
			if (entry1Entry.TerminationType != TerminationType.TERMINATION_NONE)
				MatchPinsCount(document, entry1Entry, pins1, pins2);
		}
		else if (entry2 is ConnectionEntry entry2Entry)
		{
			if (entry2Entry.TerminationType != TerminationType.TERMINATION_NONE)
				MatchPinsCount(document, entry2Entry, pins2, pins1);
		}

		PhysicalConnectionEditor.MatePins(pins1, pins2, entriesConnection, logicalConnection, document);
	}

	/// <summary>
	/// Makes the terminated side's pin count equal to the other side's by removing or creating
	/// single-pin components, after sorting both lists by component designator.
	/// </summary>
	private void MatchPinsCount(
		LogicalDocument document,
		ConnectionEntry pinPerComponentEntry,
		List<Pin> pins,
		List<Pin> otherPins)
	{
		var terminationType = pinPerComponentEntry.TerminationType;
		var commandBuilder = new LogicalCommandBuilder(PropertyCommandService, AddCommand);

		pins.Sort((a, b) => AlphaNumericComparator.Compare(a.Component?.Designator, b.Component?.Designator));
		otherPins.Sort((a, b) => AlphaNumericComparator.Compare(a.Component?.Designator, b.Component?.Designator));

		if (pins.Count > otherPins.Count)
		{
			// Surplus pins are removed from the end, but index 0 is never removed. Example: five
			// pins against two removes indices 4, 3 and 2; three pins against none keeps one.
			for (var index = pins.Count - 1; index >= otherPins.Count && index > 0; index--)
			{
				if (pins[index].Component != null)
					commandBuilder.RemoveComponent(pins[index].Component!);

				pins.RemoveAt(index);
			}
		}
		else if (pins.Count < otherPins.Count)
		{
			// One new component per missing pin, numbered by its index. Example: two pins against
			// four creates components at indices 2 and 3. Termination types other than crimp
			// ferrule and wire termination throw NotSupportedException.
			for (var index = pins.Count; index < otherPins.Count; index++)
			{
				BaseSinglePinComponent newComponent = terminationType switch
				{
					TerminationType.CrimpFerrule => new CrimpFerruleComponent(document.GenObjectId(),
						document.GenObjectId(), index),
					TerminationType.WireTermination => new WireTerminationComponent(document.GenObjectId(),
						document.GenObjectId(), index),
					_ => throw new NotSupportedException($"Termination type {terminationType} is not supported")
				};
				pins.Add(newComponent.Pin);

				newComponent.Designator = pinPerComponentEntry.CreateSinglePinComponentDesignator(index, terminationType);
				// Copies data from the component of the list's first pin.
				ComponentCreator.TryCopyComponent(pins.FirstOrDefault()?.Component,
					newComponent,
					document.GenObjectId);

				commandBuilder.AddComponent(newComponent, pinPerComponentEntry.Owner,
					pinPerComponentEntry);
			}
		}
	}

	/// <summary>
	/// Pairs entries by array position. A pair that is already mated to each other is left alone;
	/// otherwise both are unmated first. When the arrays differ in length, the extra entries are
	/// only unmated. Example: lengths 3 and 2 leave entries1[2] unmated and unpaired.
	/// </summary>
	internal void MateEntries(BaseEntry[] entries1, BaseEntry[] entries2, LogicalConnection connection, LogicalDocument document, Action<BaseEntry, BaseEntry>? onEntriesMate = null)
	{
		var count1 = entries1.Length;
		var count2 = entries2.Length;
		var length = Math.Max(count1, count2);
		for (var index = 0; index < length; index++)
		{
			var entry1 = index < count1 ? entries1[index] : null;
			var entry2 = index < count2 ? entries2[index] : null;

			if (entry1?.MatedEntry != null && entry1?.MatedEntry == entry2)
				continue;

			UnmateEntryIfNeeded(entry1);
			UnmateEntryIfNeeded(entry2);

			if (entry1 == null || entry2 == null)
				continue;

			MateEntries(entry1, entry2, connection, document);
			onEntriesMate?.Invoke(entry1, entry2);
		}
	}

	/// <summary>
	/// The same EntriesConnection object is removed from the old connection and then added to the
	/// new one, so its entries and pins stay as they are.
	/// </summary>
	internal void MoveEntries(EntriesConnection entriesConnection, CompoundConnection oldConnection, CompoundConnection newConnection)
	{
		// remove
		AddCommand(new AddOrRemoveEntriesConnectionCommand(
			oldConnection, entriesConnection, AddOrRemoveOperation.Remove, GetEntriesConnectionsPropertyName(oldConnection)));

		// move
		AddCommand(new AddOrRemoveEntriesConnectionCommand(
			newConnection, entriesConnection, AddOrRemoveOperation.Add, GetEntriesConnectionsPropertyName(newConnection)));
	}

	/// <summary>
	/// Requires the connection to have an owner that holds EntriesConnections and a document.
	/// </summary>
	internal void UnmateEntries(EntriesConnection entriesConnection)
	{
		if (unmatedEntries.Contains(entriesConnection))
			return;

		AddCommand(new AddOrRemoveEntriesConnectionCommand(
			(IContainer<EntriesConnection>)entriesConnection.Owner!, entriesConnection, AddOrRemoveOperation.Remove,
			GetEntriesConnectionsPropertyName(entriesConnection.Owner!)));
		unmatedEntries.Add(entriesConnection);

		var pins = EntryHelper.GetPins(entriesConnection.Entry1).Concat(EntryHelper.GetPins(entriesConnection.Entry2));
		ConflictEditor.RemoveConflictsByObjects(pins, entriesConnection.Document!);
	}

	internal void UnmateEntryIfNeeded(BaseEntry? entry)
	{
		if (entry?.EntriesConnection is EntriesConnection entriesConnection)
			UnmateEntries(entriesConnection);
	}

	internal void UnmateEntriesIfNeeded(IEnumerable<BaseEntry> entries)
	{
		// Distinct keeps two entries that share one connection from asking for its removal twice.
		entries.Select(e => e.EntriesConnection).Where(entriesConnection => entriesConnection != null).Distinct().Foreach(UnmateEntries!);
	}

	/// <summary>
	/// Clears IsInterConnection on every inline entry and on its mated ConnectionEntry when that
	/// one is also inline. Unmating runs first unless unmateEntries is false.
	/// </summary>
	public void BreakInlineConnectors(IEnumerable<ConnectionEntry>? entries, bool unmateEntries = true)
	{
		if (entries == null)
			return;

		var connectionEntries = entries.Where(e => e.IsInterConnection).ToArray();
		if (unmateEntries)
			UnmateEntriesIfNeeded(connectionEntries);

		foreach (var entry in connectionEntries)
		{
			AddCommand(PropertyCommandService.GetCommand(entry, false, e => e.IsInterConnection));

			// delete inline bond on other side
			if (entry.MatedEntry is ConnectionEntry { IsInterConnection: true } matedEntry)
				AddCommand(PropertyCommandService.GetCommand(matedEntry, false, e => e.IsInterConnection));
		}
	}

#region Static methods

	/// <summary>
	/// Unmates both entries, mates them with each other, and, when asked and both report a
	/// MatedEntry, also mates those two in the same connection.
	/// </summary>
	public static ICommand GetMateEntriesCommand(BaseEntry entry1, BaseEntry entry2, LogicalConnection connection, bool mateOldMatedEntries, IPropertyCommandService propertyCommandService)
	{
		var document = connection.Document!;
		var editor = new EntriesConnectionEditor(propertyCommandService);

		editor.UnmateEntryIfNeeded(entry1);
		editor.UnmateEntryIfNeeded(entry2);

		editor.MateEntries(entry1, entry2, connection, document);

		if (mateOldMatedEntries && entry1.MatedEntry != null && entry2.MatedEntry != null)
			editor.MateEntries(entry1.MatedEntry, entry2.MatedEntry, connection, document);

		return editor.GetMultiCommand();
	}

	public static ICommand GetUnmateEntriesCommand(IPropertyCommandService propertyCommandService, params BaseEntry[] entries)
	{
		var editor = new EntriesConnectionEditor(propertyCommandService);
		editor.UnmateEntriesIfNeeded(entries);
		return editor.GetMultiCommand();
	}

#endregion
}
