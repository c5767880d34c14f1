/*
 * Load handler for V4 library files that dispatches five event codes to static handlers:
 * after-import, data object creating and destroying (the latter two from the base classes), adding
 * a simulation implementation to a component, and aligning one object to another. Each handler
 * resolves the engine object through a data object's owner, returns false when that owner is
 * missing or of the wrong type, and returns true once it has acted. Null events and other codes
 * return false.
 */
using Basic;
using SCHInterfaces;

using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.Events.Interfaces;

using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	internal class SchLibraryV4LoadEventHandler : SchDocumentV4LoadEventHandler
	{
		public SchLibraryV4LoadEventHandler(bool provideStatus)
		: base(provideStatus)
		{
		}

		public override bool HandleEvent(int argCode, ISchDataEvent argEvent)
		{
			if (argEvent == null)
			{
				return false;
			}

			switch (argCode)
			{
				case RT_SchDataModel.Consts.cSchDataEventCodeDataObjectAfterImport:
					// Each case casts with as, so an event of the wrong type reaches its handler
					// as null and ends in false.
					return HandleDataObjectAfterImportEvent(argEvent as ISchDataDataObjectImportExportEvent);
				case RT_SchDataModel.Consts.cSchDataEventCodeDataObjectCreating:
					return HandleDataObjectCreatingEvent(argEvent as ISchDataDataObjectCreatingEvent);
				case RT_SchDataModel.Consts.cSchDataEventCodeDataObjectDestroying:
					return HandleDataObjectDestroyingEvent(argEvent as ISchDataDataObjectDestroyingEvent);
				case RT_SchDataModel.Consts.cSchDataEventCodeAddComponentSimImplementation:
					return HandleAddComponentSimImplementationEvent(argEvent as ISchDataAddComponentSimImplementationEvent);
				case RT_SchDataModel.Consts.cSchDataEventCodeDataObjectAlign:
					return HandleDataObjectAlignEvent(argEvent as ISchDataDataObjectAlignEvent);
			}

			return false;
		}

		private static bool HandleDataObjectAfterImportEvent(ISchDataDataObjectImportExportEvent argEvent)
		{
			// The null-conditional chain makes a null event, a null data object or an owner that
			// is not a SchContainedObject all return false.
			SchContainedObject containedObject = argEvent?.GetDataObject()?.GetOwner() as SchContainedObject;
			if (containedObject == null)
			{
				return false;
			}

			TObjectId objId = argEvent.GetDataObject().GetObjectID();

			switch (objId)
			{
				case TObjectId.eSchComponent:
				{
					ISchComponent schComponent = containedObject as ISchComponent;

					if (schComponent == null)
					{
						return false;
					}

					// The display-mode bits are rebuilt first, then the display mode is reset to 0
					// and the size state is set from the component.
					HandleComponentDataObjectAfterImportEvent(schComponent);
					schComponent.SetState_DisplayMode(0);
					schComponent.SetState_xSizeySize();

					return true;
				}
				case TObjectId.eSchLib:
				{
					SchLib schLib = containedObject as SchLib;

					if (schLib == null)
					{
						return false;
					}

					// Only component objects in the library are iterated; each owner that is an
					// ISchComponent gets default parameter offsets, and any other owner is
					// skipped.
					TObjectSet objFilter = new TObjectSet(TObjectId.eSchComponent);
					// The cast to ISchDataLibrary throws if the library's data object is of
					// another type.
					SchDataLibraryIterator it = new SchDataLibraryIterator((ISchDataLibrary) schLib.GetDataObject());
					it.AddObjectIdFilter(objFilter);

					foreach (ISchDataObject comp in it)
					{
						ISchComponent schComponent = comp.GetOwner() as ISchComponent;
						schComponent?.OffsetParameters_Default();
					}

					return true;
				}
			}

			// Object ids other than component and library are not handled and return false.
			return false;
		}

		private static bool HandleAddComponentSimImplementationEvent(ISchDataAddComponentSimImplementationEvent argEvent)
		{
			ISchComponent schComponent = argEvent?.GetComponent()?.GetOwner() as ISchComponent;

			if (schComponent == null)
			{
				return false;
			}

			// The component and the event's six simulation fields are passed on unchanged.
			SchDataImporterExporterUtils.AddComponentSimulationImplementation(schComponent, argEvent.GetSimulationType(), argEvent.GetSimulationModel(), argEvent.GetSimulationFile(), argEvent.GetSimulationPins(), argEvent.GetSimulationNetlist(), argEvent.GetSimulationDefaults());

			return true;
		}

		/// <summary>
		/// Moves the event's data object (left) to the top-left corner of the bounding rectangle of
		/// all visible children of the owner object (right); for example, children whose bounds
		/// start at Left 100, Top 200 move it to (100, 200).
		/// </summary>
		private static bool HandleDataObjectAlignEvent(ISchDataDataObjectAlignEvent argEvent)
		{
			IGraphicalObject leftObject = argEvent?.GetDataObject()?.GetOwner() as IGraphicalObject;
			if (leftObject == null)
			{
				return false;
			}

			IGraphicalObject rightObject = argEvent.GetDataObjectOwner()?.GetOwner() as IGraphicalObject;
			if (rightObject == null)
			{
				return false;
			}

			BrAllVisibleChildren bcsBoundingCalc = new BrAllVisibleChildren(rightObject);
			TCoordRect boundRect = bcsBoundingCalc.Calculate();

			leftObject.MoveToXY(boundRect.Left, boundRect.Top);

			return true;
		}
	}
}
