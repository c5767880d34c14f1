/*
 * After a V5 sheet loads, each contained object that is an ISchComponent gets a configurator name
 * if needed. When its design item ID is null or empty, its library data is also converted from old
 * to new form, and other objects are left as they are.
 */
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.Interfaces;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers;

public class SchSheetV5LoadEventHandler : SchDocumentV5LoadEventHandler
	{
	public SchSheetV5LoadEventHandler(bool provideStatus) :
		base(provideStatus)
	{
	}

	protected override void ProcessComponent(SchContainedObject containedObject, int minorVersion)
	{
		if (containedObject is ISchComponent schComponent)
			{
			schComponent.AddConfiguratorNameIfNecessary();
			if (string.IsNullOrEmpty(schComponent.GetState_DesignItemId()))
				{
				schComponent.ConvertLibraryData_OldToNew();
				}
			}
	}
}
