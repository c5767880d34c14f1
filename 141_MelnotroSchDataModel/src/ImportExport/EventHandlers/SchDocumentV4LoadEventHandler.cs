/*
 * Abstract base for V4 load handlers that adds two static helpers for subclasses' HandleEvent. One
 * answers object-creating events by building an engine container from the event's binary file code
 * and handing its data object back through the event. The other rebuilds a component's general
 * field 2 from the display modes that remain after unused ones are purged.
 */
using SCHInterfaces;

using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.Base.Collections;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	public abstract class SchDocumentV4LoadEventHandler : SchDataModelEventHandlerBase
	{
		protected SchDocumentV4LoadEventHandler(bool provideStatus)
		: base(provideStatus)
		{
		}

		/// <summary>
		/// A null event returns false; otherwise the factory result is cast to SchBasicContainer,
		/// so a code that yields any other type makes the cast throw.
		/// </summary>
		protected static bool HandleDataObjectCreatingEvent(ISchDataDataObjectCreatingEvent argEvent)
		{
			if (argEvent == null)
			{
				return false;
			}

			// Create dataObject to binCode mapping
			SchBasicContainer newContainer = (SchBasicContainer) ObjectsFactory.Instance.CreateObjectByBinaryFileCode(argEvent.GetBinCode());
			argEvent.SetDataObject(newContainer.GetDataObject());

			return true;
		}

		protected static void HandleComponentDataObjectAfterImportEvent(ISchComponent schComponent)
		{
			Bits variantsVisibility = new Bits();
			// PurgeUnusedDisplayModes fills variantsVisibility, and its set bits are then copied
			// into the component's state below.
			schComponent.PurgeUnusedDisplayModes(variantsVisibility);

			// Both general fields are zeroed first so no bits from the loaded state survive the
			// rebuild.
			schComponent.SetState_LongGeneralField2(0);

			schComponent.SetState_GeneralField2(0);
			for (int number = 0; number < variantsVisibility.GetSize(); ++number)
			{
				if (variantsVisibility.GetBit(number))
				{
					// Each set bit n becomes bit n of the field; for example bits 0 and 2 set give
					// 1 | 4 = 5. The ushort cast drops any bit at position 16 or above.
					schComponent.SetState_GeneralField2( (ushort) (schComponent.GetState_GeneralField2() | (1 << number)) );
				}
			}
		}
	}
}
