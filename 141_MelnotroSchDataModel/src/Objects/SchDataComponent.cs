/*
 * Holds a schematic component's data: library, vault and symbol identifiers, part and display-mode
 * settings, designator and comment parameters, and parameter slots. All of this sits on a
 * parametrized group whose first-level children include pins and implementations. Most members are
 * plain accessors. The logic walks first-level children through SchDataIterator filtered by
 * object-id sets, to cache current implementations, keep one current implementation per model
 * type, count pins and set child accessibility. Saving moves the implementations into a temporary
 * implementation list, writes that list after the component and then moves them back. SetUniqueId
 * keeps the replaced id, and CopyFieldsTo copies values while the copy constructor shares
 * references.
 */
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects.Types;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using RT_SchDataModel;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using TObjectId = Rt_Schematic.TObjectId;
using TRotationBy90 = Rt_Schematic.TRotationBy90;
using TUnitSystem = Rt_Schematic.TUnitSystem;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataComponent : SchDataParametrizedGroup, ISchDataComponent, ISchDataParametrizedGroup, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject, ISchDataDesignatorOwner, ISchDataCommentOwner, ISchDataComponentKindOwner, IKeepPreviousUniqueId, ISchDataLibraryComponent
{
		/// <summary>
		/// Created once and never replaced; CopyFieldsTo fills a target's own alias list through
		/// Assign rather than handing over this instance.
		/// </summary>
		private readonly ISchDataAliasList aliasList;

		/// <summary>
		/// A cache of the implementations flagged current, filled only by
		/// RebuildCurrentImplementationList, so it can lag behind later changes to those flags.
		/// </summary>
		private readonly ISchDataObjectList currentImplementationList;

		/// <summary>
		/// Starts with eight blank parameters; SetDisplayFieldNames pushes its flag to every
		/// parameter held here.
		/// </summary>
		private readonly ISchDataObjectList parameterList;

		/// <summary>
		/// Keyed by display-mode index; a mode with no entry reads back as an empty string.
		/// </summary>
		private readonly Dictionary<byte, string> customDisplayModeName;

		private int allPinCount;

		private ISchDataParameter comment;

		private string componentDescription;

		private TComponentKind componentKind;

		private int currentPartID;

		private string databaseTableName;

		private ISchDataDesignator designator;

		private bool designatorLocked;

		private string designItemId;

		private bool displayFieldNames;

		/// <summary>
		/// Index of the active display mode; AddDisplayMode and SetDisplayModeWithCheck keep it
		/// below displayModeCount, but SetDisplayMode stores any value.
		/// </summary>
		private byte displayMode;

		private byte displayModeCount;

		private ISchDataParameter dummyParameter;

		private int filePosition;

		private string footprint;

		private bool hasOnlyCurrentPartInfo;

		private bool isMirrored;

		private string itemGUID;

		private string libraryPath;

		private string libReference;

		private TRotationBy90 orientation;

		private bool overideColors;

		private int partCount;

		private bool partIdLocked;

		private uint pinColor;

		private bool pinsMoveable;

		private string revisionGUID;

		private ISchDataParameter sheetFileNameParameter;

		private string sheetPartFileName;

		private bool showHiddenFields;

		private bool showHiddenPins;

		private string sourceLibraryName;

		private string symbolItemGUID;

		private string symbolRevisionGUID;

		private string symbolVaultGUID;

		private string targetFileName;

		private bool useDBTableName;

		private bool useLibraryName;

		private string vaultGUID;

		/// <summary>
		/// The unique id that SetUniqueId replaced most recently; ResetUniqueId,
		/// ResetUniqueIdPrevious and SetDefault set it back to empty.
		/// </summary>
		private string uniqueIdPrevious;

		/// <summary>
		/// Never null: each write stores an empty string, the setter's null-coalesced value or
		/// another instance's value.
		/// </summary>
		private string keyComponentUniqueId = string.Empty;

		private string genericComponentTemplateGuid;

		public const string DefaultLibReference = "*";

		/// <summary>
		/// The child parameters and designator get a null owner. SetDefault is not called, so
		/// strings stay null and counts stay zero until SetDefault or a copy sets them.
		/// </summary>
		public SchDataComponent(Rt_Schematic.ISch_BasicContainer owner, TObjectId objectId)
			: base(owner, objectId)
		{
			aliasList = new SchDataAliasList();
			comment = new SchDataParameter(null, TObjectId.eParameter);
			comment.SetName("Comment");
			designator = new SchDataDesignator(null, TObjectId.eDesignator);
			designator.SetName("Designator");
			dummyParameter = new SchDataParameter(null, TObjectId.eParameter);
			sheetFileNameParameter = new SchDataParameter(null, TObjectId.eParameter);
			currentImplementationList = new SchDataObjectList();
			customDisplayModeName = new Dictionary<byte, string>();
			parameterList = new SchDataObjectList();
			// Creates the eight blank parameter slots that GetParameterList exposes.
			for (int i = 0; i < 8; i++)
			{
				ISchDataParameter schDataObject = new SchDataParameter(null, TObjectId.eParameter);
				parameterList.Add(schDataObject);
			}
		}

		/// <summary>
		/// This is a shallow copy. The lists, dictionary, comment, designator and parameters are
		/// shared by reference, so changes through one instance show in the other.
		/// genericComponentTemplateGuid is carried over as well.
		/// </summary>
		public SchDataComponent(SchDataComponent dataComponent)
			: base(dataComponent)
		{
			aliasList = dataComponent.aliasList;
			currentImplementationList = dataComponent.currentImplementationList;
			parameterList = dataComponent.parameterList;
			allPinCount = dataComponent.allPinCount;
			comment = dataComponent.comment;
			componentDescription = dataComponent.componentDescription;
			componentKind = dataComponent.componentKind;
			currentPartID = dataComponent.currentPartID;
			databaseTableName = dataComponent.databaseTableName;
			designator = dataComponent.designator;
			designatorLocked = dataComponent.designatorLocked;
			designItemId = dataComponent.designItemId;
			displayFieldNames = dataComponent.displayFieldNames;
			displayMode = dataComponent.displayMode;
			displayModeCount = dataComponent.displayModeCount;
			dummyParameter = dataComponent.dummyParameter;
			filePosition = dataComponent.filePosition;
			footprint = dataComponent.footprint;
			hasOnlyCurrentPartInfo = dataComponent.hasOnlyCurrentPartInfo;
			isMirrored = dataComponent.isMirrored;
			itemGUID = dataComponent.itemGUID;
			libraryPath = dataComponent.libraryPath;
			libReference = dataComponent.libReference;
			orientation = dataComponent.orientation;
			overideColors = dataComponent.overideColors;
			partCount = dataComponent.partCount;
			partIdLocked = dataComponent.partIdLocked;
			pinColor = dataComponent.pinColor;
			pinsMoveable = dataComponent.pinsMoveable;
			revisionGUID = dataComponent.revisionGUID;
			sheetFileNameParameter = dataComponent.sheetFileNameParameter;
			sheetPartFileName = dataComponent.sheetPartFileName;
			showHiddenFields = dataComponent.showHiddenFields;
			showHiddenPins = dataComponent.showHiddenPins;
			sourceLibraryName = dataComponent.sourceLibraryName;
			symbolItemGUID = dataComponent.symbolItemGUID;
			symbolRevisionGUID = dataComponent.symbolRevisionGUID;
			symbolVaultGUID = dataComponent.symbolVaultGUID;
			targetFileName = dataComponent.targetFileName;
			useDBTableName = dataComponent.useDBTableName;
			useLibraryName = dataComponent.useLibraryName;
			vaultGUID = dataComponent.vaultGUID;
			customDisplayModeName = dataComponent.customDisplayModeName;
			uniqueIdPrevious = dataComponent.uniqueIdPrevious;
			keyComponentUniqueId = dataComponent.keyComponentUniqueId;
			genericComponentTemplateGuid = dataComponent.genericComponentTemplateGuid;
		}

		/// <summary>
		/// Adds a mode and selects it: a count of 2 becomes 3 and the active mode becomes 2, the
		/// last valid index.
		/// </summary>
		public void AddDisplayMode()
		{
			displayModeCount++;
			displayMode = (byte)(displayModeCount - 1);
		}

		public ISchDataAliasList GetAliasList()
		{
			return aliasList;
		}

		public int GetAllPinCount()
		{
			return allPinCount;
		}

		public ISchDataParameter GetComment()
		{
			return comment;
		}

		public string GetComponentDescription()
		{
			return componentDescription;
		}

		public TComponentKind GetComponentKind()
		{
			return componentKind;
		}

		public int GetCurrentPartID()
		{
			return currentPartID;
		}

		public string GetDatabaseTableName()
		{
			return databaseTableName;
		}

		public ISchDataDesignator GetDesignator()
		{
			return designator;
		}

		public bool GetDesignatorLocked()
		{
			return designatorLocked;
		}

		public string GetDesignItemId()
		{
			return designItemId;
		}

		public bool GetDisplayFieldNames()
		{
			return displayFieldNames;
		}

		public byte GetDisplayMode()
		{
			return displayMode;
		}

		public byte GetDisplayModeCount()
		{
			return displayModeCount;
		}

		public ISchDataParameter GetDummyParameter()
		{
			return dummyParameter;
		}

		public int GetFilePosition()
		{
			return filePosition;
		}

		public string GetFootprint()
		{
			return footprint;
		}

		public string GetGenericComponentTemplateGuid()
		{
			return genericComponentTemplateGuid;
		}

		public bool GetHasOnlyCurrentPartInfo()
		{
			return hasOnlyCurrentPartInfo;
		}

		public bool GetIsMirrored()
		{
			return isMirrored;
		}

		public string GetItemGUID()
		{
			return itemGUID;
		}

		public string GetLibraryPath()
		{
			return libraryPath;
		}

		public string GetLibReference()
		{
			return libReference;
		}

		public TRotationBy90 GetOrientation()
		{
			return orientation;
		}

		public bool GetOverideColors()
		{
			return overideColors;
		}

		public ISchDataObjectList GetParameterList()
		{
			return parameterList;
		}

		public int GetPartCount()
		{
			return partCount;
		}

		public bool GetPartIdLocked()
		{
			return partIdLocked;
		}

		public uint GetPinColor()
		{
			return pinColor;
		}

		public bool GetPinsMoveable()
		{
			return pinsMoveable;
		}

		public string GetRevisionGUID()
		{
			return revisionGUID;
		}

		public ISchDataParameter GetSheetFileNameParameter()
		{
			return sheetFileNameParameter;
		}

		public string GetSheetPartFileName()
		{
			return sheetPartFileName;
		}

		public bool GetShowHiddenFields()
		{
			return showHiddenFields;
		}

		public bool GetShowHiddenPins()
		{
			return showHiddenPins;
		}

		public string GetSourceLibraryName()
		{
			return sourceLibraryName;
		}

		public string GetSymbolItemGUID()
		{
			return symbolItemGUID;
		}

		public string GetSymbolRevisionGUID()
		{
			return symbolRevisionGUID;
		}

		public string GetSymbolVaultGUID()
		{
			return symbolVaultGUID;
		}

		public string GetTargetFileName()
		{
			return targetFileName;
		}

		public bool GetUseDBTableName()
		{
			return useDBTableName;
		}

		public bool GetUseLibraryName()
		{
			return useLibraryName;
		}

		public string GetVaultGUID()
		{
			return vaultGUID;
		}

		public string GetUniqueIdPrevious()
		{
			return uniqueIdPrevious;
		}

		/// <summary>
		/// Clears the cache and adds every first-level implementation whose current flag is set, in
		/// iterator order.
		/// </summary>
		public void RebuildCurrentImplementationList()
		{
			currentImplementationList.Clear();
			SchDataIterator schDataIterator = new SchDataIterator(this);
			schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			schDataIterator.AddObjectIdFilter(SchDataConsts.ImplementationObjectSet);
			foreach (ISchDataObject item in schDataIterator)
			{
				if (item is ISchDataImplementation schDataImplementation && schDataImplementation.GetIsCurrent())
				{
					currentImplementationList.Add(schDataImplementation);
				}
			}
		}

		/// <summary>
		/// Compares the old id with the stored result rather than with the argument. Going from "A"
		/// to "B" stores "A" as previous; setting "B" again, or setting an id while the old one is
		/// empty, leaves the previous id unchanged.
		/// </summary>
		public override void SetUniqueId(string value)
		{
			string oldUniqueId = GetUniqueId();
			base.SetUniqueId(value);
			if (!string.IsNullOrEmpty(oldUniqueId) && !oldUniqueId.Equals(GetUniqueId()))
			{
				uniqueIdPrevious = oldUniqueId;
			}
		}

		public override void ResetUniqueId()
		{
			base.ResetUniqueId();
			uniqueIdPrevious = string.Empty;
		}

		public void SetAllPinCount(int argValue)
		{
			allPinCount = argValue;
		}

		public void SetComment(ISchDataParameter argValue)
		{
			comment = argValue;
		}

		public void SetComponentDescription(string argValue)
		{
			componentDescription = argValue;
		}

		public void SetComponentKind(TComponentKind argValue)
		{
			componentKind = argValue;
		}

		public virtual void SetCurrentPartID(int argValue)
		{
			currentPartID = argValue;
		}

		public void SetDatabaseTableName(string argValue)
		{
			databaseTableName = argValue;
		}

		public void SetDesignator(ISchDataDesignator argValue)
		{
			designator = argValue;
		}

		public void SetDesignatorLocked(bool argValue)
		{
			designatorLocked = argValue;
		}

		public void SetDesignItemId(string argValue)
		{
			designItemId = argValue?.Trim();
		}

		/// <summary>
		/// Also sets ShowName on every ISchDataParameter in parameterList; other entries are
		/// skipped.
		/// </summary>
		public void SetDisplayFieldNames(bool argValue)
		{
			displayFieldNames = argValue;
			int parameterCount = parameterList.Count();
			for (int i = 0; i < parameterCount; i++)
			{
				if (parameterList.Get(i) is ISchDataParameter schDataParameter)
				{
					schDataParameter.SetShowName(displayFieldNames);
				}
			}
		}

		public void SetDisplayMode(byte argValue)
		{
			displayMode = argValue;
		}

		/// <summary>
		/// Caps the argument at the last valid index: with a count of 3, an argument of 5 stores 2
		/// and an argument of 1 stores 1.
		/// </summary>
		public void SetDisplayModeWithCheck(byte argValue)
		{
			displayMode = ((argValue > displayModeCount - 1) ? ((byte)(displayModeCount - 1u)) : argValue);
		}

		public void SetDisplayModeCount(byte argValue)
		{
			displayModeCount = argValue;
		}

		public void SetDummyParameter(ISchDataParameter argValue)
		{
			dummyParameter = argValue;
		}

		public void SetFilePosition(int argValue)
		{
			filePosition = argValue;
		}

		public void SetCustomDisplayModeName(byte argDisplayMode, string argValue)
		{
			// Replaces any name already stored for that mode.
			customDisplayModeName[argDisplayMode] = argValue;
		}

		public string GetCustomDisplayModeName(byte argDisplayMode)
		{
			if (!customDisplayModeName.TryGetValue(argDisplayMode, out var value))
			{
				value = string.Empty;
			}
			return value;
		}

		public void SetGenericComponentTemplateGuid(string argValue)
		{
			genericComponentTemplateGuid = argValue;
		}

		public void SetFootprint(string argValue)
		{
			footprint = argValue;
		}

		public void SetHasOnlyCurrentPartInfo(bool argValue)
		{
			hasOnlyCurrentPartInfo = argValue;
		}

		public void SetIsMirrored(bool argValue)
		{
			isMirrored = argValue;
		}

		public void SetItemGUID(string argValue)
		{
			itemGUID = argValue;
		}

		public void SetLibraryPath(string argValue)
		{
			libraryPath = argValue;
		}

		public void SetLibReference(string argValue)
		{
			// Trims surrounding whitespace; null stays null.
			libReference = argValue?.Trim();
		}

		public void SetOrientation(TRotationBy90 argValue)
		{
			orientation = argValue;
		}

		public void SetOverideColors(bool argValue)
		{
			overideColors = argValue;
		}

		public void SetPartCount(int argValue)
		{
			partCount = argValue;
		}

		public void SetPartIdLocked(bool argValue)
		{
			partIdLocked = argValue;
		}

		public void SetPinColor(uint argValue)
		{
			pinColor = argValue;
		}

		public void SetPinsMoveable(bool argValue)
		{
			pinsMoveable = argValue;
		}

		public void SetRevisionGUID(string argValue)
		{
			revisionGUID = argValue;
		}

		public void SetSheetFileNameParameter(ISchDataParameter argValue)
		{
			sheetFileNameParameter = argValue;
		}

		public void SetSheetPartFileName(string argValue)
		{
			sheetPartFileName = argValue;
		}

		public void SetShowHiddenFields(bool argValue)
		{
			showHiddenFields = argValue;
		}

		public void SetShowHiddenPins(bool argValue)
		{
			showHiddenPins = argValue;
		}

		public void SetSourceLibraryName(string argValue)
		{
			sourceLibraryName = argValue;
		}

		public void SetSymbolItemGUID(string argValue)
		{
			symbolItemGUID = argValue;
		}

		public void SetSymbolRevisionGUID(string argValue)
		{
			symbolRevisionGUID = argValue;
		}

		public void SetSymbolVaultGUID(string argValue)
		{
			symbolVaultGUID = argValue;
		}

		public void SetTargetFileName(string argValue)
		{
			targetFileName = argValue;
		}

		public void SetUseDBTableName(bool argValue)
		{
			useDBTableName = argValue;
		}

		public void SetUseLibraryName(bool argValue)
		{
			useLibraryName = argValue;
		}

		public void SetVaultGUID(string argValue)
		{
			vaultGUID = argValue;
		}

		public void ResetUniqueIdPrevious()
		{
			uniqueIdPrevious = string.Empty;
		}

		/// <summary>
		/// Yields the base fields first and then the designator and the comment. Because the method
		/// yields lazily, it returns whichever objects those fields hold when enumeration reaches
		/// them.
		/// </summary>
		public override IEnumerable<ISchDataObject> GetFieldObjects()
		{
			foreach (ISchDataObject fieldObject in base.GetFieldObjects())
			{
				yield return fieldObject;
			}
			yield return designator;
			yield return comment;
		}

		/// <summary>
		/// The implementations are removed from the component so that the base save does not write
		/// them as its children. They are saved afterwards through the implementation list and then
		/// put back as children.
		/// </summary>
		public override void AddToListForSave(ISchDataObjectList argBaseList, ISchDataObjectList argAdditionalList)
		{
			SchDataImplementationList schDataImplementationList = new SchDataImplementationList(null, TObjectId.eImplementationsList);
			SchDataIterator schDataIterator = new SchDataIterator(this);
			schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			schDataIterator.AddObjectIdFilter(SchDataConsts.ImplementationObjectSet);
			foreach (ISchDataObject implementation in schDataIterator)
			{
				schDataImplementationList.Add(implementation);
				Remove(implementation);
			}
			// Stores the base list's count before the component's own entries are added.
			schDataImplementationList.SetOwnerIndexForSave(argBaseList.Count());
			base.AddToListForSave(argBaseList, argAdditionalList);
			// The implementation list and its contents are added after everything the base added
			// for the component.
			schDataImplementationList.AddToListForSave(argBaseList, argAdditionalList);
			SchDataIterator listIterator = new SchDataIterator(schDataImplementationList);
			listIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			listIterator.AddObjectIdFilter(SchDataConsts.ImplementationObjectSet);
			// Moves each implementation from the temporary list back into the component.
			foreach (ISchDataObject implementation in listIterator)
			{
				schDataImplementationList.Remove(implementation);
				Add(implementation);
			}
		}

		/// <summary>
		/// Moves the component's location to the origin (0, 0) through SetLocation.
		/// </summary>
		public void ResetReferenceLocation()
		{
			TLocation tLocation = default(TLocation);
			tLocation.X = 0;
			tLocation.Y = 0;
			SetLocation(tLocation);
		}

		public void ResetOrientation()
		{
			orientation = TRotationBy90.eRotate0;
		}

		/// <summary>
		/// Every hidden first-level pin gets its own pin name as its hidden net name.
		/// </summary>
		public void SetHiddenNetForHiddenPins()
		{
			SchDataIterator schDataIterator = new SchDataIterator(this);
			schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			schDataIterator.AddObjectIdFilter(SchDataConsts.PinObjectSet);
			foreach (ISchDataObject item in schDataIterator)
			{
				if (item is ISchDataPin schDataPin && schDataPin.GetIsHidden())
				{
					schDataPin.SetHiddenNetName(schDataPin.GetName());
				}
			}
		}

		/// <summary>
		/// Clears argList and then fills it with the first-level implementations whose model type
		/// matches argModelType, ignoring case.
		/// </summary>
		public void FillImplementationListByModelType(string argModelType, ISchDataObjectList argList)
		{
			argList.Clear();
			SchDataIterator schDataIterator = new SchDataIterator(this);
			schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			schDataIterator.AddObjectIdFilter(SchDataConsts.ImplementationObjectSet);
			foreach (ISchDataObject item in schDataIterator)
			{
				if (item is ISchDataImplementation schDataImplementation && string.Equals(schDataImplementation.GetModelType(), argModelType, StringComparison.OrdinalIgnoreCase))
				{
					argList.Add(schDataImplementation);
				}
			}
		}

		/// <summary>
		/// Rebuilds the cache first, so the result reflects the flags as they are now. Returns the
		/// first current implementation of that model type, or null.
		/// </summary>
		public ISchDataImplementation FindCurrentImplementationByModelType(string argModelType)
		{
			RebuildCurrentImplementationList();
			for (int i = 0; i < currentImplementationList.Count(); i++)
			{
				if (currentImplementationList.Get(i) is ISchDataImplementation schDataImplementation && string.Equals(schDataImplementation.GetModelType(), argModelType, StringComparison.OrdinalIgnoreCase))
				{
					return schDataImplementation;
				}
			}
			return null;
		}

		/// <summary>
		/// For each model type, grouped ignoring case, the method leaves exactly one implementation
		/// current. It then refreshes the cache.
		/// </summary>
		public void ValidateImplementationsCurrentState()
		{
			SchDataObjectList schDataObjectList = new SchDataObjectList();
			List<string> seenModelTypes = new List<string>();
			SchDataIterator schDataIterator = new SchDataIterator(this);
			schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			schDataIterator.AddObjectIdFilter(SchDataConsts.ImplementationObjectSet);
			foreach (ISchDataObject item in schDataIterator)
			{
				if (item is ISchDataImplementation schDataImplementation)
				{
					// The upper-cased key makes "a" and "A" one group; a group is handled once,
					// when its first member is reached.
					string modelType = (schDataImplementation.GetModelType() ?? string.Empty).ToUpper();
					if (seenModelTypes.Contains(modelType))
					{
						continue;
					}
					seenModelTypes.Add(modelType);
					// Reuses one list; FillImplementationListByModelType clears it on each call.
					FillImplementationListByModelType(modelType, schDataObjectList);
					// A lone implementation of its type always becomes current.
					if (schDataObjectList.Count() == 1)
					{
						schDataImplementation.SetIsCurrent(argValue: true);
						continue;
					}
					int currentCount = 0;
					for (int i = 0; i < schDataObjectList.Count(); i++)
					{
						if ((schDataObjectList.Get(i) as ISchDataImplementation).GetIsCurrent())
						{
							currentCount++;
						}
					}
					// If none or several are current, all are cleared and the first one iterated
					// becomes current. For example, two current "A" implementations leave only the
					// first one current.
					if (currentCount != 1)
					{
						for (int j = 0; j < schDataObjectList.Count(); j++)
						{
							(schDataObjectList.Get(j) as ISchDataImplementation).SetIsCurrent(argValue: false);
						}
						schDataImplementation.SetIsCurrent(argValue: true);
					}
				}
			}
			RebuildCurrentImplementationList();
		}

		/// <summary>
		/// Each spatial object becomes accessible only when its object id is in the
		/// always-accessible set, with pins added when pinsMoveable is set. No depth is set on this
		/// iterator, so its default depth applies.
		/// </summary>
		public void UpdatePrimitivesAccessibility()
		{
			TObjectId[] array = (TObjectId[])SchDataConsts.ComponentAlwaysAccessibleObjectIdSet.Clone();
			if (pinsMoveable)
			{
				Array.Resize(ref array, array.Length + 1);
				array[^1] = TObjectId.ePin;
			}
			SchDataIterator schDataIterator = new SchDataIterator(this);
			schDataIterator.AddObjectIdFilter(SchDataConsts.SpatialObjectSet);
			foreach (ISchDataObject item in schDataIterator)
			{
				item.SetIsAccessible(array.Contains(item.GetObjectID()));
			}
		}

		/// <summary>
		/// The target receives scalar settings, identifiers, alias contents and display-mode names.
		/// The comment, designator, parameter list, footprint, pin count and previous unique id are
		/// not passed on.
		/// </summary>
		public override void CopyFieldsTo(ISchDataObject argDataObject)
		{
			base.CopyFieldsTo(argDataObject);
			ISchDataComponent target = argDataObject as ISchDataComponent;
			if (target == null)
			{
				return;
			}
			target.SetDisplayMode(displayMode);
			target.SetDisplayModeCount(displayModeCount);
			target.SetCurrentPartID(currentPartID);
			target.SetPartCount(partCount);
			target.SetShowHiddenPins(showHiddenPins);
			// Calling the setter also updates the show-name flag on the target's parameters.
			target.SetDisplayFieldNames(displayFieldNames);
			target.SetOrientation(orientation);
			target.SetDesignatorLocked(designatorLocked);
			target.SetPartIdLocked(partIdLocked);
			target.SetPinsMoveable(pinsMoveable);
			target.SetPinColor(pinColor);
			target.SetOverideColors(overideColors);
			target.SetIsMirrored(isMirrored);
			target.SetShowHiddenFields(showHiddenFields);
			((ISchDataComponentKindOwner)target).SetComponentKind(componentKind);
			target.SetLibraryPath(libraryPath);
			target.SetSourceLibraryName(sourceLibraryName);
			target.SetDatabaseTableName(databaseTableName);
			target.SetUseLibraryName(useLibraryName);
			target.SetUseDBTableName(useDBTableName);
			target.SetDesignItemId(designItemId);
			target.SetLibReference(libReference);
			target.SetSheetPartFileName(sheetPartFileName);
			target.SetTargetFileName(targetFileName);
			target.SetComponentDescription(componentDescription);
			target.SetFilePosition(filePosition);
			target.SetVaultGUID(vaultGUID);
			target.SetItemGUID(itemGUID);
			target.SetRevisionGUID(revisionGUID);
			target.SetSymbolVaultGUID(symbolVaultGUID);
			target.SetSymbolItemGUID(symbolItemGUID);
			target.SetSymbolRevisionGUID(symbolRevisionGUID);
			target.GetAliasList().Assign(aliasList);
			target.SetHasOnlyCurrentPartInfo(hasOnlyCurrentPartInfo);
			target.SetGenericComponentTemplateGuid(genericComponentTemplateGuid);
			target.KeyComponentUniqueId = KeyComponentUniqueId;
			// Copies names for modes 0 up to displayModeCount - 1; a mode with no name gives the
			// target an explicit empty string.
			for (byte b = 0; b < displayModeCount; b++)
			{
				target.SetCustomDisplayModeName(b, GetCustomDisplayModeName(b));
			}
		}

		/// <summary>
		/// Restores the library, vault and display fields to their defaults: one part, one display
		/// mode, part id locked and pins fixed. The footprint, pin count, alias list and custom
		/// mode names are left as they are.
		/// </summary>
		public override void SetDefault(TUnitSystem argUnit)
		{
			base.SetDefault(argUnit);
			libraryPath = "*";
			sourceLibraryName = "*";
			databaseTableName = string.Empty;
			useLibraryName = true;
			useDBTableName = true;
			designItemId = string.Empty;
			libReference = "*";
			sheetPartFileName = "*";
			targetFileName = "*";
			overideColors = false;
			isMirrored = false;
			orientation = TRotationBy90.eRotate0;
			partCount = 1;
			currentPartID = 1;
			showHiddenFields = false;
			showHiddenPins = false;
			displayFieldNames = false;
			filePosition = 0;
			displayModeCount = 1;
			displayMode = 0;
			designatorLocked = false;
			partIdLocked = true;
			pinsMoveable = false;
			componentKind = TComponentKind.eComponentKind_Standard;
			vaultGUID = string.Empty;
			itemGUID = string.Empty;
			revisionGUID = string.Empty;
			symbolVaultGUID = string.Empty;
			symbolItemGUID = string.Empty;
			symbolRevisionGUID = string.Empty;
			componentDescription = string.Empty;
			// The pin, border and fill colours are read from the shared colour preferences at the
			// time of the call.
			pinColor = SchDataColorPreferences.Instance.GetPin();
			genericComponentTemplateGuid = string.Empty;
			uniqueIdPrevious = string.Empty;
			keyComponentUniqueId = string.Empty;
			SetColor(SchDataColorPreferences.Instance.GetRectBorder());
			SetAreaColor(SchDataColorPreferences.Instance.GetRectFill());
		}

		/// <summary>
		/// Counts only the first-level pins whose owner part display mode is 0.
		/// </summary>
		public int PinCount()
		{
			SchDataIterator schDataIterator = new SchDataIterator(this);
			schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			schDataIterator.AddObjectIdFilter(SchDataConsts.PinObjectSet);
			return schDataIterator.GetObjects<ISchDataPin>().Count((ISchDataPin pin) => pin.GetOwnerPartDisplayMode() == 0);
		}

		/// <summary>
		/// Returns true at the first first-level pin that reports a connection to any object, and
		/// false when there are no pins.
		/// </summary>
		public bool IsConnectedToAnyWire()
		{
			SchDataIterator schDataIterator = new SchDataIterator(this);
			schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			schDataIterator.AddObjectIdFilter(SchDataConsts.PinObjectSet);
			foreach (ISchDataPin pin in schDataIterator.GetObjects<ISchDataPin>())
			{
				if (pin.IsConnectedToAnyObject())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Uses the same count, so 3 pins give false and 4 give true.
		/// </summary>
		public bool IsSubcircuitCapable()
		{
			return PinCount() > 3;
		}

		public string KeyComponentUniqueId
		{
			get
			{
				return keyComponentUniqueId;
			}
			set
			{
				// A null value is stored as an empty string.
				keyComponentUniqueId = value ?? string.Empty;
			}
		}
}
