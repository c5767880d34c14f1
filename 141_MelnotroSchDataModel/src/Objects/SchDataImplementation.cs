/*
 * Describes one implementation model attached to an object: its name, type, description, location,
 * vault, item and revision GUID strings, several flags, a datafile link list, and an
 * implementation map exposed as a field object. When saving, first-level parameter children are
 * moved into a temporary parameter list. The implementation is then written without them, the list
 * follows as its own entry, and the parameters are put back. Copying is split in two. CopyFieldsTo
 * copies the scalar fields and the datafile links. CopyAdditionalFieldsTo replicates the map's
 * definer children into the target's map.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects.Types;
using Melnotro.Sch.Interfaces.Objects;
using EDP;
using NLog;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataImplementation : SchDataContainer, ISchDataImplementation
{
	private bool databaseModel;

	private ISchDataModelDatafileLinkList datafileLinkList;

	private string description;

	private bool integratedModel;

	private bool isCurrent;

	private string location;

	private ISchDataImplementationMap map;

	private string modelItemGUID;

	private string modelName;

	private string modelRevisionGUID;

	private string modelType;

	private string modelVaultGUID;

	private bool useComponentLibrary;

	public SchDataImplementation(ISch_BasicContainer owner, TObjectId objectId)
		: base(owner, objectId)
	{
		// Both helpers exist from construction, so GetDatafileLinkList and GetMap do not return
		// null unless SetMap is given null. The map starts with a null owner.
		datafileLinkList = new SchDataModelDatafileLinkList();
		map = new SchDataImplementationMap(null, TObjectId.eImplementationMap);
	}

	public bool GetDatabaseModel()
	{
		return databaseModel;
	}

	public ISchDataModelDatafileLinkList GetDatafileLinkList()
	{
		return datafileLinkList;
	}

	public string GetDescription()
	{
		return description;
	}

	public bool GetIntegratedModel()
	{
		return integratedModel;
	}

	public bool GetIsCurrent()
	{
		return isCurrent;
	}

	public string GetLocation()
	{
		return location;
	}

	public ISchDataImplementationMap GetMap()
	{
		return map;
	}

	public string GetModelItemGUID()
	{
		return modelItemGUID;
	}

	public string GetModelName()
	{
		return modelName;
	}

	public string GetModelRevisionGUID()
	{
		return modelRevisionGUID;
	}

	public string GetModelType()
	{
		return modelType;
	}

	public string GetModelVaultGUID()
	{
		return modelVaultGUID;
	}

	public bool GetUseComponentLibrary()
	{
		return useComponentLibrary;
	}

	public void SetDatabaseModel(bool argValue)
	{
		databaseModel = argValue;
	}

	public void SetDescription(string argValue)
	{
		description = argValue;
	}

	public void SetIntegratedModel(bool argValue)
	{
		integratedModel = argValue;
	}

	public void SetIsCurrent(bool argValue)
	{
		isCurrent = argValue;
	}

	public void SetLocation(string argValue)
	{
		location = argValue;
	}

	public void SetMap(ISchDataImplementationMap argValue)
	{
		map = argValue;
	}

	public void SetModelItemGUID(string argValue)
	{
		modelItemGUID = argValue;
	}

	public void SetModelName(string argValue)
	{
		modelName = argValue;
	}

	public void SetModelRevisionGUID(string argValue)
	{
		modelRevisionGUID = argValue;
	}

	public void SetModelType(string argValue)
	{
		modelType = argValue;
	}

	public void SetModelVaultGUID(string argValue)
	{
		modelVaultGUID = argValue;
	}

	public void SetUseComponentLibrary(bool argValue)
	{
		useComponentLibrary = argValue;
	}

	public override IEnumerable<ISchDataObject> GetFieldObjects()
	{
		foreach (ISchDataObject fieldObject in base.GetFieldObjects())
		{
			yield return fieldObject;
		}
		yield return map;
	}

	/// <summary>
	/// Does nothing, not even the base update, when the list yields no owner. When the owner is an
	/// implementation list, its save index is taken first.
	/// </summary>
	public override void UpdateOwner(ISchDataObjectList argList)
	{
		ISchDataObject ownerFromList = GetOwnerFromList(argList);
		if (ownerFromList != null)
		{
			if (ownerFromList is ISchDataImplementationList schDataImplementationList)
			{
				SetOwnerIndexForSave(schDataImplementationList.GetOwnerIndexForSave());
			}
			base.UpdateOwner(argList);
		}
	}

	public override void AddToListForSave(ISchDataObjectList argBaseList, ISchDataObjectList argAdditionalList)
	{
		// A temporary holder for first-level parameters, so the base save writes the
		// implementation without them.
		SchDataParameterList schDataParameterList = new SchDataParameterList(null, TObjectId.eParameterSetList);
		SchDataIterator schDataIterator = new SchDataIterator(this);
		schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
		schDataIterator.AddObjectIdFilter(SchDataConsts.ParameterObjectSet);
		foreach (ISchDataObject parameter in schDataIterator)
		{
			schDataParameterList.Add(parameter);
			// Each parameter leaves this container while the temporary list holds it. The loop
			// below gives it back.
			Remove(parameter);
		}
		// The index is the base list count before this implementation is saved. Example: with 7
		// entries already saved, the parameter list points at index 7, where the base save adds
		// this object.
		schDataParameterList.SetOwnerIndexForSave(argBaseList.Count());
		base.AddToListForSave(argBaseList, argAdditionalList);
		// The parameter list is saved after the implementation, so its entries follow their owner
		// in the saved list.
		schDataParameterList.AddToListForSave(argBaseList, argAdditionalList);
		SchDataIterator listIterator = new SchDataIterator(schDataParameterList);
		listIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
		listIterator.AddObjectIdFilter(SchDataConsts.ParameterObjectSet);
		// Moves every parameter back with Add, so the container holds the same parameters as
		// before the save.
		foreach (ISchDataObject parameter in listIterator)
		{
			schDataParameterList.Remove(parameter);
			Add(parameter);
		}
	}

	public override void CopyFieldsTo(ISchDataObject argDataObject)
	{
		base.CopyFieldsTo(argDataObject);
		// Location, the database and integrated flags, and the map are not copied here. Map
		// children are handled in CopyAdditionalFieldsTo.
		if (argDataObject is ISchDataImplementation schDataImplementation)
		{
			schDataImplementation.SetDescription(description);
			schDataImplementation.SetUseComponentLibrary(useComponentLibrary);
			schDataImplementation.SetModelName(modelName);
			schDataImplementation.SetModelType(modelType);
			schDataImplementation.SetIsCurrent(isCurrent);
			schDataImplementation.SetModelVaultGUID(modelVaultGUID);
			schDataImplementation.SetModelItemGUID(modelItemGUID);
			schDataImplementation.SetModelRevisionGUID(modelRevisionGUID);
			// The links are assigned into the target's own list object rather than sharing this
			// one.
			schDataImplementation.GetDatafileLinkList().Assign(datafileLinkList);
		}
	}

	/// <summary>
	/// Throws before any base copying when the destination is not an implementation. Existing
	/// entries in the target map are kept, and replicas are appended.
	/// </summary>
	public override void CopyAdditionalFieldsTo(ISchDataObject destination)
	{
		ISchDataImplementation schDataImplementation = destination as ISchDataImplementation;
		if (schDataImplementation == null)
		{
			throw new ArgumentException($"Expected ISchDataImplementation type: {destination.GetType()}", "destination");
		}
		base.CopyAdditionalFieldsTo(destination);
		SchDataIterator schDataIterator = new SchDataIterator(GetMap());
		schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
		schDataIterator.AddObjectIdFilter(SchDataConsts.MapDefinerObjectSet);
		ISchDataImplementationMap map = schDataImplementation.GetMap();
		foreach (ISchDataObject item in schDataIterator)
		{
			ISchDataObject schDataObject = item.Replicate();
			// Each replica is marked as not in a container before the target map adds it.
			schDataObject.SetInContainer(argValue: false);
			map.Add(schDataObject);
		}
	}
}
