/*
 * Finishes a V4 schematic sheet after loading by reacting to events the data model raises during
 * import. HandleEvent sends each event code to a handler. The component list event rebuilds each
 * placed component from the cached library component that its stored index points at. It
 * replicates the library copy, moves the placed component's state, parameters, implementations,
 * designator and transform onto the replica, and copies the result back over the placed component.
 * Other handlers resize components and sheets, offset sheet symbol parameters and attach
 * simulation implementations, and each returns false when the event, owner or object type does not
 * match.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers;

public class SchSheetV4LoadEventHandler : SchDocumentV4LoadEventHandler
	{
	public SchSheetV4LoadEventHandler(bool provideStatus) :
		base(provideStatus)
	{
	}
		

	/// <summary>
	/// An event of the wrong interface type becomes null through the `as` cast, and each handler
	/// then returns false through its null-conditional guard.
	/// </summary>
	public override bool HandleEvent(int argCode, ISchDataEvent argEvent)
	{
		if (argEvent == null)
			{
			return false;
			}

		switch (argCode)
			{
			case RT_SchDataModel.Consts.cSchDataEventCodeDataObjectAfterImport:
				return HandleDataObjectAfterImportEvent(argEvent as ISchDataDataObjectImportExportEvent);
			case RT_SchDataModel.Consts.cSchDataEventCodeDataObjectCreating:
				return HandleDataObjectCreatingEvent(argEvent as ISchDataDataObjectCreatingEvent);
			case RT_SchDataModel.Consts.cSchDataEventCodeDataObjectDestroying: 
				return HandleDataObjectDestroyingEvent(argEvent as ISchDataDataObjectDestroyingEvent);
			case RT_SchDataModel.Consts.cSchDataEventCodeUpdateComponentList:
				return HandleUpdateComponentListEvent(argEvent as ISchDataUpdateComponentListEvent);
			case RT_SchDataModel.Consts.cSchDataEventCodeAddComponentSimImplementation:
				return HandleAddComponentSimImplementationEvent(argEvent as ISchDataAddComponentSimImplementationEvent);
		default:
			return false;
		}
	}
	

	private static bool HandleAddComponentSimImplementationEvent(ISchDataAddComponentSimImplementationEvent argEvent)
	{
		// Returns false when the event, its component data object or its owner is missing, or when
		// the owner is not an ISchComponent.
		if (argEvent?.GetComponent()?.GetOwner() is not ISchComponent component)
			{
			return false;
			}

		SchDataImporterExporterUtils.AddSimImplementationToComponent(component, argEvent.GetSimulationType(), argEvent.GetSimulationModel(), 
			argEvent.GetSimulationFile(), argEvent.GetSimulationPins(), argEvent.GetSimulationNetlist(), argEvent.GetSimulationDefaults());

		return true;
	}

	private static bool HandleDataObjectAfterImportEvent(ISchDataDataObjectImportExportEvent importExportEvent)
	{
		if (importExportEvent?.GetDataObject()?.GetOwner() is not SchContainedObject containedObject)
			{
			return false;
			}

		// The object ID picks the post-import step, and the owner is then checked against the
		// matching interface; a matching ID with an owner of another type returns false.
		TObjectId id = importExportEvent.GetDataObject().GetObjectID();
		switch (id)
			{
			case TObjectId.eSchComponent:
				if (containedObject is not ISchComponent schComponent)
					{
					return false;
					}

				HandleComponentDataObjectAfterImportEvent(schComponent);
				schComponent.SetState_xSizeySize();
				
				return true;
			case TObjectId.eSheet:
				if (containedObject is not ISheet schSheet)
					{
					return false;
					}

				schSheet.SetState_xSizeySize();

				return true;
			case TObjectId.eSheetSymbol:
				if (containedObject is not IParameterSet schSheetSymbol)
					{
					return false;
					}

				schSheetSymbol.OffsetParameters_Default();

				return true;
			default:
				return false;
			}
	}

	private static bool HandleUpdateComponentListEvent(ISchDataUpdateComponentListEvent argEvent)
	{
		if (argEvent?.GetDocument()?.GetOwner() is not SchSheet sheet)
			{
			return false;
			}

		// The list keeps one entry per position of the event's list, with null where the owner is
		// not a SchComponent, so an index stored in a placed component still reaches the same
		// library component. For example, owners [A, pin, B] become [A, null, B], and index 2
		// still yields B.
		List<SchComponent> cachedComponents = new ();
		int cachedComponentCount = argEvent.GetComponentList().Count();
		for (int i = 0; i < cachedComponentCount; i++)
			{
			if (argEvent.GetComponentList().Get(i).GetOwner() is SchComponent component)
				{
				cachedComponents.Add(component);
				}
			else
				{
				cachedComponents.Add(null);
				}
			}

		UpdateComponentsV4AfterLoad(sheet, cachedComponents);

		return true;
	}

	/// <summary>
	/// Each first-level component on the sheet holds an index into cachedComponents in
	/// GeneralField. An index at or past the end, or a null entry, leaves that component as loaded.
	/// Otherwise a replica of the cached component takes on the placed component's state, is
	/// transformed and reduced, and is then copied back over the placed component, which keeps its
	/// own object but takes the merged contents.
	/// </summary>
	private static void UpdateComponentsV4AfterLoad(SchSheet sheet, IReadOnlyList<SchComponent> cachedComponents)
	{
		IEnumerable<SchComponent> schComponents = SchIterator.GetObjects<SchComponent>(sheet.GetDataObject(), RT_SchDataModel.TLookupDepth.eLookupFirstLevel, TObjectId.eSchComponent);

		foreach (SchComponent sourceComponent in schComponents)
			{
			ushort libSourceIndex = sourceComponent.GetState_GeneralField();
			if (libSourceIndex >= cachedComponents.Count)
				{
				continue;
				}

			SchComponent cachedComponent = cachedComponents[libSourceIndex];
			if (cachedComponent == null)
				{
				continue;
				}

			// Editing is done on the result of I_Replicate_ForgetOriginal rather than on the
			// cached entry, which several placed components with the same index may share.
			if (cachedComponent.I_Replicate_ForgetOriginal() is not SchComponent instantiatedComponent)
				{
				continue;
				}

			// The placed component's LongGeneralField2 is used as a bit position and the replica's
			// GeneralField2 as a bit mask; both decide the display mode at the end.
			int designItemIndex = sourceComponent.GetState_LongGeneralField2();
			int partCount = instantiatedComponent.GetState_GeneralField2();

			instantiatedComponent.SetState_CurrentPartID(sourceComponent.GetState_CurrentPartID());
			instantiatedComponent.SetState_DisplayMode(sourceComponent.GetState_DisplayMode());
			instantiatedComponent.SetState_LibReference(sourceComponent.GetState_LibReference());
			instantiatedComponent.SetState_LibraryPath(sourceComponent.GetState_LibraryPath());
			instantiatedComponent.SetState_SheetPartFileName(sourceComponent.GetState_SheetPartFileName());
			instantiatedComponent.SetState_UniqueId(sourceComponent.GetState_UniqueId());
			instantiatedComponent.SetState_ShowHiddenPins(sourceComponent.GetState_ShowHiddenPins());
			instantiatedComponent.SetState_ShowHiddenFields(sourceComponent.GetState_ShowHiddenFields());
			instantiatedComponent.SetState_AreaColor(sourceComponent.GetState_AreaColor());
			instantiatedComponent.SetState_Color(sourceComponent.GetState_Color());
			instantiatedComponent.SetState_PinColor(sourceComponent.GetState_PinColor());
			instantiatedComponent.SetState_OverideColors(sourceComponent.GetState_OverideColors());
			instantiatedComponent.SetState_DisplayFieldNames(sourceComponent.GetState_DisplayFieldNames());

			// The replica is moved to the placed location first, and the rotation and mirroring
			// below are then applied about that same location.
			rt_basic.TLocation location = sourceComponent.GetState_Location();
			instantiatedComponent.MoveToXY(location.X, location.Y);

			// Here the first argument is the placed component, named instantiatedComponent inside
			// both methods, and the second is the replica.
			CopyParameters(sourceComponent, instantiatedComponent);
			CopyImplementations(sourceComponent, instantiatedComponent);

			IDesignator designator = instantiatedComponent.GetState_Designator();
			// The placed designator is copied into the replica's existing designator object
			// instead of replacing that object.
			sourceComponent.GetState_Designator().I_CopyTo_ForgetOriginal(designator);

			TRotationBy90 orientation = sourceComponent.GetState_Orientation();
			if (orientation != TRotationBy90.eRotate0)
				{
				instantiatedComponent.RotateBy90DontMoveParams(location, orientation);
				}

			if (sourceComponent.GetState_IsMirrored())
				{
				instantiatedComponent.MirrorDontMoveParams(location);
				instantiatedComponent.SetState_IsMirrored(true);
				}

			// Common pins are reduced on the replica before the copy back, so the placed component
			// receives the reduced pin set.
			SchDataImporterExporterUtils.ReduceComponentCommonPins((ISchDataComponent)instantiatedComponent.GetDataObject());
			// From this point the placed component holds the replica's merged contents, and the
			// following calls and the display mode update act on it.
			instantiatedComponent.I_CopyTo_ForgetOriginal(sourceComponent);

			sourceComponent.SetHiddenNetForHiddenPins();
			sourceComponent.UpdatePrimitivesAccessibility();
			sourceComponent.ConvertLibraryData_OldToNew();
			// When the mask has the bit at designItemIndex set, the display mode becomes the count
			// of set bits below it. Example: mask 0b1011 (11) and index 3 gives bit 3 set, with
			// bits 0 and 1 set below it, so the display mode is 2. When that bit is clear, the
			// display mode copied earlier stays.
			if ((partCount & (1 << designItemIndex)) != 0)
				{
				int displayMode = 0;
				for (int x = 0; x < designItemIndex; x++)
					{
					if ((partCount & (1 << x)) != 0)
						{
						displayMode++;
						}
					}
					
				sourceComponent.SetState_DisplayMode((byte) displayMode);
				}
			}
	}

	/// <summary>
	/// Copies parameter values from the placed component (first argument) onto the replica
	/// (second). SIM implementation fields are resolved first, which removes the matching part
	/// field parameters from the placed component before either parameter list is read. A pair
	/// matches when both GeneralField values are equal and above 100: 101 and 101 match, but 100
	/// and 100 or 101 and 102 do not. For each match, the placed parameter takes the replica
	/// parameter's name, and the replica parameter of that name is removed, overwritten with the
	/// placed one and added back.
	/// </summary>
	private static void CopyParameters(SchComponent instantiatedComponent, SchComponent placedComponent)
	{
		ReduceSimImplementationParameters(instantiatedComponent, placedComponent);

		Edp.Classes.Utils.SafeInterfaceList sourceParameterList = new ();
		instantiatedComponent.GetState_AllParameters(sourceParameterList);

		Edp.Classes.Utils.SafeInterfaceList newParameterList = new ();
		placedComponent.GetState_AllParameters(newParameterList);

		foreach (SchParameter newParameter in Edp.Classes.Utils.SafeInterfaceList.GetItems<SchParameter>(newParameterList))
			{
			foreach (SchParameter sourceParameter in Edp.Classes.Utils.SafeInterfaceList.GetItems<SchParameter>(sourceParameterList))
				{
				if (sourceParameter.GetState_GeneralField() != newParameter.GetState_GeneralField() || newParameter.GetState_GeneralField() <= 100)
					{
					continue;
					}

				sourceParameter.SetState_Name(newParameter.GetState_Name());
				ISchParameter sourceParameterCopy = placedComponent.GetState_ParameterByName(sourceParameter.GetState_Name());
				placedComponent.RemoveContainedObject(sourceParameterCopy);
				sourceParameter.I_CopyTo_ForgetOriginal(sourceParameterCopy);

				placedComponent.AddContainedObject(sourceParameterCopy);
				}
			}

		// The comment is copied into the replica's existing comment object. Unneeded parameters
		// are then removed from the replica, and so are Alias parameters when it has SIM
		// implementations.
		instantiatedComponent.GetState_Comment().I_CopyTo_ForgetOriginal(placedComponent.GetState_Comment());
		SchDataImporterExporterUtils.ReduceComponentUnnecessaryParameters((ISchDataComponent)placedComponent.GetDataObject());
		ReduceAliasesInComponent(placedComponent);
	}

	/// <summary>
	/// For each first-level implementation on the placed component, the replica's implementation
	/// with the same model name and type is reused. If there is none, a new one is added with the
	/// placed implementation's description, data file links and parameters. That implementation
	/// then becomes the only current one of its model type, compared ignoring case, so when several
	/// share a type the one processed last ends up current. Validation runs once after all
	/// implementations are merged.
	/// </summary>
	private static void CopyImplementations(SchComponent instantiatedComponent, SchComponent placedComponent)
	{
		IEnumerable<SchImplementation> sourceImplementations = SchIterator.GetObjects<SchImplementation>(instantiatedComponent.GetDataObject(), RT_SchDataModel.TLookupDepth.eLookupFirstLevel, TObjectId.eImplementation);
		foreach (SchImplementation sourceImplementation in sourceImplementations)
			{
			string modelName = sourceImplementation.GetState_ModelName();
			string modelType = sourceImplementation.GetState_ModelType();

			IImplementation implementation = placedComponent.GetState_ImplementationByModelNameAndType(modelName, modelType);
			if (implementation == null)
				{
				implementation = placedComponent.AddImplementation(modelName, modelType, sourceImplementation.GetState_Description());
				implementation.CopyDatafileLinksFrom(sourceImplementation);
				sourceImplementation.CopyParametersTo(implementation);
				}
			
			foreach (SchImplementation otherPlaceComponentImplementation in SchIterator.GetObjects<SchImplementation>(placedComponent.GetDataObject(), RT_SchDataModel.TLookupDepth.eLookupFirstLevel, TObjectId.eImplementation))
				{
				if (string.Equals(otherPlaceComponentImplementation.GetState_ModelType(), modelType, StringComparison.OrdinalIgnoreCase))
					{
					otherPlaceComponentImplementation.SetState_IsCurrent(false);
					}
				}

			implementation.SetState_IsCurrent(true);
			}

		placedComponent.ValidateImplementationsCurrentState();
		}

	/// <summary>
	/// Fills up to 16 Part Field parameters on each SIM implementation of the replica from the
	/// placed component. For field i, the implementation parameter whose text is Part Field{i}
	/// names a component parameter. If the placed component has that parameter, its text is used,
	/// or the default for position i when the text is empty or '*', and the component parameter is
	/// then removed. If the component lacks it, the implementation parameter's text is cleared. The
	/// TempSimDefaults parameter that supplies the defaults is removed from the implementation
	/// afterwards.
	/// </summary>
	private static void ReduceSimImplementationParameters(SchComponent instantiatedComponent, SchComponent placedComponent)
	{
		const string cTempSimField = "TempSimDefaults";

		Edp.Classes.Utils.SafeInterfaceList sourceSimImplementationList = new ();
		placedComponent.GetState_ImplementationsByModelType(sourceSimImplementationList, "SIM");
		foreach (SchImplementation sourceSimImplementation in Edp.Classes.Utils.SafeInterfaceList.GetItems<SchImplementation>(sourceSimImplementationList))
			{
			SchParameter cachedDefaultNetlist = sourceSimImplementation.GetState_ParameterByName(cTempSimField) as SchParameter;
				
			for (int i = 1; i <= 16; i++)
				{
				ISchDataParameter sourceSimParameter = SchDataUtils.FindFirstParameterByText(sourceSimImplementation.GetDataObject(), $"Part Field{i}");

				if (sourceSimParameter == null)
					{
					continue;
					}

				ISchParameter sourceDesignatorParameter = instantiatedComponent.GetState_ParameterByName(sourceSimParameter.GetText());
				if (sourceDesignatorParameter != null)
					{
					string text = sourceDesignatorParameter.GetState_Text();
					if (string.IsNullOrEmpty(text) || text == "*")
						{
						string defaultValue = SchDataImporterExporterUtils.GetDefaultSimulationParameterValue(i, cachedDefaultNetlist?.GetDataObject() as ISchDataParameter);
						// A null or empty default becomes an empty string, so the field does not
						// keep its Part Field{i} text.
						sourceSimParameter.SetText(!string.IsNullOrEmpty(defaultValue) ? defaultValue : string.Empty);
						}
					else
						{
						sourceSimParameter.SetText(text);
						}

					instantiatedComponent.RemoveParameter(sourceDesignatorParameter);
					continue;
					}
				
				sourceSimParameter.SetText(string.Empty);
				}
			
			if (cachedDefaultNetlist != null)
				{
				sourceSimImplementation.RemoveContainedObject(cachedDefaultNetlist);
				}
			}
	}

	/// <summary>
	/// Acts only when the component has at least one SIM implementation. It updates the library
	/// reference and simulation implementation from the current library reference and comment text,
	/// then removes every parameter named Alias in any letter case.
	/// </summary>
	private static void ReduceAliasesInComponent(SchComponent placedComponent)
	{
		Edp.Classes.Utils.SafeInterfaceList simImplementations = new ();
		placedComponent.GetState_ImplementationsByModelType(simImplementations, "SIM");

		if (simImplementations.GetCount_ISafeInterfaceList() != 0)
			{
			SchDataImporterExporterUtils.UpdateComponentLibReferenceAndSimulationImplementation((ISchDataComponent)placedComponent.GetDataObject(), placedComponent.GetState_LibReference(),
				placedComponent.GetState_Comment().GetState_Text());

			Edp.Classes.Utils.SafeInterfaceList parameters = new ();
			placedComponent.GetState_AllParameters(parameters);

			foreach (SchParameter sourceParameter in Edp.Classes.Utils.SafeInterfaceList.GetItems<SchParameter>(parameters))
				{
				if (string.Equals(sourceParameter.GetState_Name(), "Alias", StringComparison.OrdinalIgnoreCase))
					{
					placedComponent.RemoveParameter(sourceParameter);
					}
				}
			}
	}
}
