/*
 * Abstract base for V5 load handlers that acts only on the after-import-document event. It reads
 * the document's minor version and the default unit system from preferences once, then visits the
 * additional list and then the base list, last index first. Each non-null object that IgnoreObject
 * does not exclude gets polyline migration if it is a polyline, is wrapped by the factory into a
 * contained object that applies its data as V5 format, and, if it is a component, is passed to the
 * subclass's ProcessComponent with the minor version. Subclasses extend ProcessDataObject or
 * override IgnoreObject to change this.
 */
using System;

using Basic;
using Rt_Schematic;
using RT_SchDataModel;

using Melnotro.Sch.Base.DebugUtilities;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.DataAssociatedObject;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Migration;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	public abstract class SchDocumentV5LoadEventHandler : SchDataModelEventHandlerBase
	{
		protected SchDocumentV5LoadEventHandler(bool provideStatus)
		: base(provideStatus)
		{
		}

		public override bool HandleEvent(int argCode, ISchDataEvent argEvent)
		{
			if (argEvent == null)
			{
				return false;
			}

			if (argCode == RT_SchDataModel.Consts.cSchDataEventCodeAfterImportDocument)
			{
				// An event of another type becomes null through the as-cast, and the handler then
				// returns false.
				return HandleAfterImportDocumentEvent(argEvent as ISchDataAfterImportDocumentEvent);
			}

			return false;
		}

		private bool HandleAfterImportDocumentEvent(ISchDataAfterImportDocumentEvent argEvent)
		{
			if (argEvent == null)
			{
				return false;
			}

			int minorVersion = argEvent.GetDocument().GetMinorVersion();
			// The unit system comes from global preferences, not from the document, and is shared
			// by every object in both lists.
			TUnitSystem unitSystem = Preferences.Preferences.Instance.Get_DefaultUnitSystem();

			ProcessDataObjectList(argEvent.GetAdditionalDataObjectList(), minorVersion, unitSystem);
			ProcessDataObjectList(argEvent.GetBaseDataObjectList(), minorVersion, unitSystem);

			return true;
		}

		private void ProcessDataObjectList(ISchDataObjectList dataObjectList, int minorVersion, TUnitSystem unitSystem)
		{
			if (dataObjectList == null)
			{
				return;
			}

			for (int i = dataObjectList.Count() - 1; i >= 0; --i)
			{
				ISchDataObject dataObject = dataObjectList.Get(i);
				ProcessDataObject(dataObject, minorVersion, unitSystem);
			}
		}

		/// <summary>
		/// Virtual so harness handlers can run version-specific fixes after this common step; the
		/// null and ignore checks happen here, before any factory call.
		/// </summary>
		protected virtual void ProcessDataObject(ISchDataObject dataObject, int minorVersion, TUnitSystem unitSystem)
		{
			if ((dataObject == null) || IgnoreObject(dataObject))
			{
				return;
			}

			// Migrate old SchDataPolyline which represents old bus connection line.
			ISchDataPolyline polyline = dataObject as ISchDataPolyline;
			if (polyline != null)
			{
				MigrationMinorV2.Fix(polyline);
			}

			// The factory result is cast to SchContainedObject, so a data object mapped to any
			// other type makes the cast throw.
			SchContainedObject containedObject = (SchContainedObject) ObjectsFactory.Instance.CreateObjectByDataObject(dataObject, unitSystem);

			containedObject.ApplyDataObject(TFileFormatVersion.FFV_V5);

			// Only objects whose id is eSchComponent reach ProcessComponent, and they do so after
			// their data has been applied.
			if (dataObject.GetObjectID() == TObjectId.eSchComponent)
			{
				ProcessComponent(containedObject, minorVersion);
			}
		}

		protected abstract void ProcessComponent(SchContainedObject containedObject, int minorVersion);

		/// <summary>
		/// By default harness associated parts and associated-object data are skipped entirely: no
		/// migration, no wrapping, no component step.
		/// </summary>
		protected virtual bool IgnoreObject(ISchDataObject dataObject)
		{
			return (dataObject is ISchDataHarnessAssociatedParts) || (dataObject is ISchDataAssociatedObjects);
		}
	}
}
