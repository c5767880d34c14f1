/*
 * Adds, removes and replaces components in a block or compound connection while keeping pin
 * entries and connections in step. Four sub-editors are built on first use and share this editor's
 * property command service and AddCommand, so their commands join this editor's output. Removal
 * and replacement first detach or hand over each pin's entry, then update the owner's Components
 * collection; compound connections also get their internal physical connections rewired.
 */
namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;

using Helpers;
using Implementation;
using Implementation.Components;
using Implementation.Connections;
using Melnotro.Infrastructure.Commands.Interfaces;

internal class ComponentContainerEditor : BaseLogicalObjectEditor
{
	private EntryEditor? entryEditor;
	private PhysicalConnectionEditor? physicalConnectionEditor;
	private ComponentEditor? componentEditor;
	private InternalPhysicalConnectionEditor? internalPhysicalConnectionEditor;

	internal ComponentContainerEditor(IPropertyCommandService propertyCommandService, System.Action<ICommand>? commandOutputer = null)
		: base(propertyCommandService, commandOutputer)
	{
	}

	/// <summary>
	/// Created on first access and given AddCommand, so the sub-editor's commands go to this
	/// editor's output.
	/// </summary>
	private EntryEditor EntryEditor => entryEditor ??= new EntryEditor(PropertyCommandService, AddCommand);

	private PhysicalConnectionEditor PhysicalConnectionEditor => physicalConnectionEditor ??= new PhysicalConnectionEditor(PropertyCommandService, AddCommand);

	private ComponentEditor ComponentEditor => componentEditor ??= new ComponentEditor(PropertyCommandService, AddCommand);

	private InternalPhysicalConnectionEditor InternalPhysicalConnectionEditor => internalPhysicalConnectionEditor ??= new InternalPhysicalConnectionEditor(PropertyCommandService, AddCommand);

	private void AddComponent(Component component, BlockObject blockObject) =>
		AddItem(blockObject, component, "Components");

	private void RemoveComponent(Component component, BlockObject blockObject) =>
		RemoveItem(blockObject, component, "Components");

	private void AddComponent(Component component, CompoundConnection connection) =>
		AddItem(connection, component, "Components");

	/// <summary>
	/// Pins leave every internal physical connection before the component leaves Components, so no
	/// internal connection keeps a pin of the removed component.
	/// </summary>
	private void RemoveComponent(Component component, CompoundConnection connection)
	{
		foreach (var pin in component.Pins)
			InternalPhysicalConnectionEditor.RemovePinFromAllConnections(pin);

		RemoveItem(connection, component, "Components");
	}

	/// <summary>
	/// Internal connections of each old pin move to its closest match; unmatched pins are dropped
	/// from them. forcePinMatch is never passed here, so the fallback to the first pin does not
	/// apply.
	/// </summary>
	private void ReplaceComponent(
		Component component, Component newComponent, CompoundConnection connection)
	{
		foreach (var pin in component.Pins)
		{
			var newPin = FindMostSimilarPinInComponent(newComponent, pin);

			if (newPin != null)
				InternalPhysicalConnectionEditor.ReplacePinInAllConnections(pin, newPin);
			else
				InternalPhysicalConnectionEditor.RemovePinFromAllConnections(pin);
		}

		RemoveItem(connection, component, "Components");
		AddItem(connection, newComponent, "Components");
	}

	/// <summary>
	/// Containers other than BlockObject and CompoundConnection are ignored without error.
	/// </summary>
	internal void AddComponent(Component component, BaseLogicalObject container)
	{
		if (container is BlockObject blockObject)
		{
			AddComponent(component, blockObject);
			return;
		}

		if (container is CompoundConnection connection)
		{
			AddComponent(component, connection);
			return;
		}
	}

	/// <summary>
	/// Each pin is unplugged and has its entry cleared before the owner's collection changes; an
	/// owner of any other type keeps the component.
	/// </summary>
	internal void RemoveComponent(Component component)
	{
		foreach (var pin in component.Pins)
		{
			var connection = pin.GetEntriesConnection();
			if (connection != null)
				PhysicalConnectionEditor.UnplugPinIfConnected(pin, connection);

			EntryEditor.SetPinEntry(pin, null);
		}

		if (component.Owner is BlockObject blockObject)
		{
			RemoveComponent(component, blockObject);
			return;
		}

		if (component.Owner is CompoundConnection compoundConnection)
		{
			RemoveComponent(component, compoundConnection);
			return;
		}
	}

	/// <summary>
	/// A name-and-number match wins at once; otherwise a number match beats a name match, and a
	/// later pin of the same kind replaces an earlier one. Example: original A/1 against A/2 then
	/// B/1 picks A/2 by name, then B/1 by number.
	/// </summary>
	private Pin? FindMostSimilarPinInComponent(Component component, Pin originalPin, bool forcePinMatch = false)
	{
		Pin? result = null;

		var directMatchByNumber = false;

		var pins = component.Pins.ToList();
		// find full match (by num and name)
		foreach (var pin in pins)
		{
			if (string.Equals(pin.Name, originalPin.Name) && string.Equals(pin.Number, originalPin.Number))
			{
				result = pin;
				break;
			}

			if (string.Equals(pin.Number, originalPin.Number))
			{
				result = pin;
				directMatchByNumber = true;
				continue;
			}

			if (!directMatchByNumber && string.Equals(pin.Name, originalPin.Name))
				result = pin;
		}

		// The fallback can map several old pins to the same first pin.
		if (result == null && forcePinMatch && pins.Count >= 1)
			result = component.Pins.First();

		return result;
	}

	/// <summary>
	/// Each old pin's entry is read before it is cleared, then given to the matched new pin;
	/// unmatched pins lose it. Only a CompoundConnection owner has its Components entry swapped.
	/// </summary>
	internal void ReplaceComponent(Component oldComponent, Component newComponent, bool forcePinMatch = false)
	{
		if (oldComponent.Owner is BlockObject)
			throw new ArgumentException("Component owner must not be a Module");

		foreach (var oldPin in oldComponent.Pins)
		{
			var newPin = FindMostSimilarPinInComponent(newComponent, oldPin, forcePinMatch);
			var pinEntry = oldPin.GetEntry();
			var entriesConnection = oldPin.GetEntriesConnection();
			if (entriesConnection != null)
				PhysicalConnectionEditor.UnplugPinIfConnected(oldPin, entriesConnection);

			EntryEditor.SetPinEntry(oldPin, null);

			if (newPin != null)
				EntryEditor.SetPinEntry(newPin, pinEntry);
		}

		if (oldComponent.Owner is CompoundConnection connection)
		{
			ReplaceComponent(oldComponent, newComponent, connection);
			return;
		}
	}
}
