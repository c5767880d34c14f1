/*
 * Keeps implementation map definers in line with pin designator renames across a modify cycle.
 * OnBeginModify takes a ChangingPin snapshot of each contained pin's designator. OnEndModify
 * applies the rename and drops the snapshot, OnCancelModify only drops it, and OnCycleStart clears
 * any snapshots left over. Separately, when a pin is registered out of its component and no pin of
 * any mode keeps that designator, the component's definers for it are removed from all
 * implementations.
 */
using System.Collections.Generic;
using System.Linq;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager
{
	/// <summary>
	/// Reads the designator in the constructor, so it must be built before the pin is edited to
	/// hold the old value.
	/// </summary>
	internal class ChangingPin
	{
		private readonly string oldDesignator;

		public ISchPin Pin { get; }

		public ChangingPin(ISchPin pin)
		{
			Pin = pin;
			oldDesignator = Pin.GetState_Designator();
		}

		/// <summary>
		/// Find any data sheet symbol interfaces corresponding to the old pin designator;
		/// if the pin designator has been changed, synchronise the interface designator
		/// to the same designator.
		///
		/// If the pin has not been renamed, or the search does not find the pin, then do not
		/// change anything as the interface designator not found information is being used by
		/// code highlighting.
		/// </summary>
		public void ApplyNameChange_ToMatchingMapDefiners()
		{
			// The comparison is ordinal and case-sensitive, so "a1" to "A1" counts as a rename.
			if (string.Equals(oldDesignator, Pin.GetState_Designator(), System.StringComparison.Ordinal)
				|| Pin.OwnerComponent() == null)
				return;

			// Looks only at implementation objects that are direct children of the owning
			// component.
			var iterator = new Melnotro.Sch.DataModel.EngineObjects.Iterator.SchIterator(
				(IBasicContainer)Pin.OwnerComponent(), RT_SchDataModel.TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eImplementation);

			foreach (IImplementation imple in iterator.GetObjects<IImplementation>())
			{
				IMapDefiner definer = imple.GetState_DefinerByInterfaceDesignator(oldDesignator);
				// Retargets only when no pin in any mode still uses the old designator; renaming
				// pin "3" to "4" while another mode keeps a "3" leaves the definer for "3" alone.
				if (definer != null
					&& Pin.OwnerComponent().GetState_PinsByDesignator_ForAllModes_Count(oldDesignator) == 0)
				{
					definer.SetState_Designator_Interface(Pin.GetState_Designator());
					// The definer is retargeted first, so a trivial one is freed under its new
					// interface designator.
					if (definer.GetState_IsTrivial())
						imple.RemoveAndFreeDefiner(definer.GetState_Designator_Interface());
				}
			}
		}
	}

	public class RobotComponentImplementation : Robot
	{
		/// <summary>
		/// Holds one snapshot per pending modification of a contained pin; entries are matched to
		/// pins by reference.
		/// </summary>
		private readonly List<ChangingPin> changingPins = new List<ChangingPin>();

		public RobotComponentImplementation() : base(8000, "ComponentImplementationRobot")
		{
		}

		/// <summary>
		/// Returns the first snapshot whose Pin is this same object, or null if the pin was never
		/// snapshotted.
		/// </summary>
		private ChangingPin GetState_ChangingPinForPin(ISchPin pin)
		{
			return changingPins.FirstOrDefault(changingPin => changingPin.Pin == pin);
		}

		public override void OnBeginModify(ref ISchEvent schEvent)
		{
			ISchPin pin = schEvent.GetSource() as ISchPin;
			if (pin == null)
				return;

			if (pin.GetState_IsInContainer())
				changingPins.Add(new ChangingPin(pin));
		}

		public override void OnEndModify(ref ISchEvent schEvent)
		{
			ISchPin pin = schEvent.GetSource() as ISchPin;
			if (pin == null)
				return;

			if (pin.GetState_IsInContainer())
			{
				ChangingPin changingPin = GetState_ChangingPinForPin(pin);
				if (changingPin != null)
				{
					// The rename is applied before the snapshot is removed, because it needs the
					// stored old designator.
					changingPin.ApplyNameChange_ToMatchingMapDefiners();
					changingPins.Remove(changingPin);
				}
			}
		}

		public override void OnCancelModify(ref ISchEvent schEvent)
		{
			ISchPin pin = schEvent.GetSource() as ISchPin;
			if (pin == null)
				return;

			if (pin.GetState_IsInContainer())
			{
				ChangingPin changingPin = GetState_ChangingPinForPin(pin);
				if (changingPin != null)
					changingPins.Remove(changingPin);
			}
		}

		public override void OnPrimitiveRegistration(ref ISchEvent schEvent)
		{
			ISchPin pin = schEvent.GetParameter() as ISchPin;
			if (pin == null)
				return;

			// The source may be a component or a library; for a library, its current component is
			// used.
			ISchComponent component = schEvent.GetSource() as ISchComponent;
			if (component == null)
			{
				ISchLib library = schEvent.GetSource() as ISchLib;
				if (library != null)
					component = library.GetState_CurrentSchComponent();
			}
			if (component == null)
				return;

			// Runs only for a pin leaving its container whose designator no longer exists on the
			// component in any mode.
			if (!pin.GetState_IsInContainer()
				&& component.GetState_PinsByDesignator_ForAllModes_Count(pin.GetState_Designator()) == 0)
				component.RemoveAndFreeDefinerFromAllImplementations(pin.GetState_Designator());
		}

		public override void OnCycleStart(ref ISchEvent schEvent)
		{
			// Discards snapshots whose modification got neither an end nor a cancel event.
			changingPins.Clear();
		}
	}
}
