/*
 * Base data object for schematic objects. It stores the object type, the owner, the object's place
 * in a tree of containers, bookkeeping indexes and flags for saving and loading, and a unique id
 * that can be locked. Containment is a chain of ownerContainer links, with originalContainer as a
 * fallback, and the topmost-container and document lookups walk that chain upward. Copying is
 * split in two: CopyFieldsTo carries content flags, and CopyAdditionalFieldsTo carries container
 * position, save indexes and the unique id. Replicate runs both copy steps on a new object.
 */
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using NLog;
using RT_SchDataModel;
using Rt_Schematic;
using System.Linq;

namespace Melnotro.Sch.DataModel.Objects
{
	public class SchDataObject : RT_SchDataModel.ISchDataObject, IUniqueIdOwner
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// SetIsSchematicBlockObject reaches only direct children whose type is in this set.
		/// </summary>
		private static readonly TObjectSet SchematicBlockObjectsSubSet = new TObjectSet(new TObjectId[8]
		{
			TObjectId.eParameter,
			TObjectId.eSheetName,
			TObjectId.eSheetFileName,
			TObjectId.eDesignator,
			TObjectId.eHarnessConnectorType,
			TObjectId.ePin,
			TObjectId.eSheetEntry,
			TObjectId.eHarnessEntry
		});

		private readonly TObjectId objectId;

		private Rt_Schematic.ISch_BasicContainer owner;

		private bool isAccessible;

		private bool inContainer;

		/// <summary>
		/// Used only when ownerContainer is null, so GetOriginalTopMostContainer can keep climbing
		/// past an object that has no current parent.
		/// </summary>
		private SchDataObject originalContainer;

		private SchDataObject ownerContainer;

		private bool ownerIndexForSaveAdditionalList;

		/// <summary>
		/// Holds -1 until it is set. GetOwnerFromList treats any value outside 0 to Count - 1 as
		/// "no owner".
		/// </summary>
		private int ownerIndexForSave;

		private int indexInSheetForSave;

		private bool ignoreOnLoad;

		private bool isSchematicBlockObject;

		private bool ignoreOnSave;

		private string uniqueId;

		/// <summary>
		/// While this is true, SetUniqueId logs a warning and keeps the old id. UpdateUniqueId and
		/// ResetUniqueId still change the id.
		/// </summary>
		private bool isUniqueIdLocked;

		private string uniqueIdInReuseBlock;

		public Rt_Schematic.ISch_BasicContainer Owner => owner;

		public SchDataObject(Rt_Schematic.ISch_BasicContainer owner, TObjectId objectId)
		{
			this.owner = owner;
			this.objectId = objectId;
			isAccessible = true;
			inContainer = false;
			originalContainer = null;
			ownerContainer = null;
			ownerIndexForSaveAdditionalList = false;
			ownerIndexForSave = -1;
			indexInSheetForSave = -1;
			ignoreOnLoad = false;
			ignoreOnSave = false;
			isSchematicBlockObject = false;
			uniqueId = string.Empty;
			uniqueIdInReuseBlock = string.Empty;
		}

		/// <summary>
		/// Copies every field except isUniqueIdLocked, which stays false in the copy, so the copy's
		/// id can be changed even when the source's id is locked. The container links are shared
		/// with the source, not cloned.
		/// </summary>
		public SchDataObject(SchDataObject dataObject)
		{
			objectId = dataObject.objectId;
			owner = dataObject.owner;
			isAccessible = dataObject.isAccessible;
			inContainer = dataObject.inContainer;
			originalContainer = dataObject.originalContainer;
			ownerContainer = dataObject.ownerContainer;
			ownerIndexForSaveAdditionalList = dataObject.ownerIndexForSaveAdditionalList;
			ownerIndexForSave = dataObject.ownerIndexForSave;
			indexInSheetForSave = dataObject.indexInSheetForSave;
			ignoreOnLoad = dataObject.ignoreOnLoad;
			ignoreOnSave = dataObject.ignoreOnSave;
			isSchematicBlockObject = dataObject.isSchematicBlockObject;
			uniqueId = dataObject.uniqueId;
			uniqueIdInReuseBlock = dataObject.uniqueIdInReuseBlock;
		}

		public bool GetIsAccessible()
		{
			return isAccessible;
		}

		public void SetIsAccessible(bool argValue)
		{
			isAccessible = argValue;
		}

		public bool GetIgnoreOnLoad()
		{
			return ignoreOnLoad;
		}

		public void SetIgnoreOnLoad(bool argValue)
		{
			ignoreOnLoad = argValue;
		}

		public bool GetIgnoreOnSave()
		{
			return ignoreOnSave;
		}

		public void SetIgnoreOnSave(bool argValue)
		{
			ignoreOnSave = argValue;
		}

		public bool GetIsSchematicBlockObject()
		{
			return isSchematicBlockObject;
		}

		public virtual void SetIsSchematicBlockObject(bool value)
		{
			SetIsSchematicBlockObject(value, recursive: true);
		}

		/// <summary>
		/// When recursive is true, visits only first-level children whose type is in
		/// SchematicBlockObjectsSubSet and calls their public setter. In this class that setter
		/// recurses again, so matching descendants of matching children also get the flag.
		/// </summary>
		protected void SetIsSchematicBlockObject(bool value, bool recursive)
		{
			isSchematicBlockObject = value;
			if (!recursive)
			{
				return;
			}
			SchDataIterator schDataIterator = new SchDataIterator(this);
			schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			schDataIterator.AddObjectIdFilter(SchematicBlockObjectsSubSet);
			schDataIterator.GetObjects<ISchDataGraphicalObject>().ForEach(delegate(ISchDataGraphicalObject dataObject)
			{
				dataObject.SetIsSchematicBlockObject(value);
			});
		}

		public TObjectId GetObjectID()
		{
			return objectId;
		}

		public Rt_Schematic.ISch_BasicContainer GetOwner()
		{
			return owner;
		}

		public void SetOwner(Rt_Schematic.ISch_BasicContainer argValue)
		{
			owner = argValue;
		}

		public RT_SchDataModel.ISchDataObject GetOwnerContainer()
		{
			return ownerContainer;
		}

		/// <summary>
		/// The argument is cast to SchDataObject. null is accepted, but any other ISchDataObject
		/// implementation throws InvalidCastException.
		/// </summary>
		public void SetOwnerContainer(RT_SchDataModel.ISchDataObject argObj)
		{
			ownerContainer = (SchDataObject)argObj;
		}

		public bool GetInContainer()
		{
			return inContainer;
		}

		public void SetInContainer(bool argValue)
		{
			inContainer = argValue;
		}

		public RT_SchDataModel.ISchDataObject GetOriginalContainer()
		{
			return originalContainer;
		}

		public void SetOriginalContainer(RT_SchDataModel.ISchDataObject argValue)
		{
			originalContainer = (SchDataObject)argValue;
		}

		public bool GetOwnerIndexForSaveAdditionalList()
		{
			return ownerIndexForSaveAdditionalList;
		}

		public void SetOwnerIndexForSaveAdditionalList(bool argValue)
		{
			ownerIndexForSaveAdditionalList = argValue;
		}

		public int GetOwnerIndexForSave()
		{
			return ownerIndexForSave;
		}

		public void SetOwnerIndexForSave(int argValue)
		{
			ownerIndexForSave = argValue;
		}

		public int GetIndexInSheetForSave()
		{
			return indexInSheetForSave;
		}

		public void SetIndexInSheetForSave(int argValue)
		{
			indexInSheetForSave = argValue;
		}

		public string GetUniqueId()
		{
			return uniqueId;
		}

		public virtual void SetUniqueId(string value)
		{
			if (isUniqueIdLocked)
			{
				Logger.Warn("Change of the {0}'s UniqueID ignored (\"{1}\" -> \"{2}\").", GetType().Name, uniqueId, value);
			}
			else
			{
				UpdateUniqueId(value);
			}
		}

		/// <summary>
		/// null is stored as an empty string. Since every path that writes uniqueId does the same,
		/// GetUniqueId never returns null.
		/// </summary>
		public virtual void UpdateUniqueId(string value)
		{
			uniqueId = value ?? string.Empty;
		}

		public virtual void ResetUniqueId()
		{
			uniqueId = string.Empty;
		}

		public void SetIsUniqueIdLocked(bool isUniqueIdLocked)
		{
			this.isUniqueIdLocked = isUniqueIdLocked;
		}

		public string GetUniqueIdInReuseBlock()
		{
			return uniqueIdInReuseBlock;
		}

		public void SetUniqueIdInReuseBlock(string value)
		{
			uniqueIdInReuseBlock = value ?? string.Empty;
		}

		public virtual string GetHandle()
		{
			return string.Empty;
		}

		public virtual void SetHandle(string argValue)
		{
		}

		public virtual void ProcessFieldObjects(ISchDataObjectProcessor processor, ISchDataObjectFilter filter)
		{
		}

		/// <summary>
		/// Uses ownerIndexForSave to look up the parent in the loaded list and adds this object to
		/// it through AddEx. Nothing happens when the index is out of range or the entry is not an
		/// ISchDataContainer.
		/// </summary>
		public virtual void UpdateOwner(RT_SchDataModel.ISchDataObjectList argList)
		{
			(GetOwnerFromList(argList) as ISchDataContainer)?.AddEx(this);
		}

		/// <summary>
		/// Follows ownerContainer links until one is null and returns the last object reached. For
		/// a note inside a frame inside a document, this returns the document. For an object with
		/// no parent, it returns the object itself.
		/// </summary>
		public RT_SchDataModel.ISchDataObject GetTopMostContainer()
		{
			SchDataObject schDataObject = this;
			SchDataObject schDataObject2;
			do
			{
				schDataObject2 = schDataObject.ownerContainer;
				if (schDataObject2 == null)
				{
					return schDataObject;
				}
				schDataObject = schDataObject2;
			}
			while (schDataObject2 != null);
			return null;
		}

		public Rt_Schematic.ISch_BasicContainer GetTopMostContainerOwner()
		{
			return GetTopMostContainer()?.GetOwner();
		}

		/// <summary>
		/// Works like GetTopMostContainer, but wherever ownerContainer is null it continues through
		/// originalContainer. It stops only at an object where both links are null.
		/// </summary>
		public RT_SchDataModel.ISchDataObject GetOriginalTopMostContainer()
		{
			SchDataObject schDataObject = this;
			SchDataObject schDataObject2;
			while (true)
			{
				schDataObject2 = schDataObject.ownerContainer;
				if (schDataObject2 == null)
				{
					schDataObject2 = schDataObject.originalContainer;
					if (schDataObject2 == null)
					{
						break;
					}
				}
				schDataObject = schDataObject2;
			}
			return schDataObject;
		}

		public Rt_Schematic.ISch_BasicContainer GetOriginalTopMostContainerOwner()
		{
			return GetOriginalTopMostContainer()?.GetOwner();
		}

		/// <summary>
		/// Uses the current top container when it is a document or library object, and otherwise
		/// falls back to the original chain. Returns null unless the chosen object is a
		/// SchDataDocument.
		/// </summary>
		public Rt_Schematic.ISch_BasicContainer GetOwnerDocumentOwner()
		{
			RT_SchDataModel.ISchDataObject schDataObject = GetTopMostContainer();
			if (schDataObject == null || !DocumentUtils.IsDocumentOrLibraryObjectId(schDataObject.GetObjectID()))
			{
				schDataObject = GetOriginalTopMostContainer();
			}
			return (schDataObject as SchDataDocument)?.Owner;
		}

		public Rt_Schematic.ISch_BasicContainer GetDocumentOwner()
		{
			return GetDocument()?.GetOwner();
		}

		/// <summary>
		/// The replica is created with a null owner, but CopyAdditionalFieldsTo still gives it this
		/// object's ownerContainer, save indexes and unique id.
		/// </summary>
		public virtual RT_SchDataModel.ISchDataObject Replicate()
		{
			RT_SchDataModel.ISchDataObject schDataObject = SchDataModel.Instance.CreateDataModelObject(null, GetObjectID());
			CopyFieldsTo(schDataObject);
			CopyAdditionalFieldsTo(schDataObject);
			return schDataObject;
		}

		/// <summary>
		/// Copies only these four values. ignoreOnLoad, container links, save indexes and the
		/// unique id are left to CopyAdditionalFieldsTo.
		/// </summary>
		public virtual void CopyFieldsTo(RT_SchDataModel.ISchDataObject argDataObject)
		{
			argDataObject.SetIsAccessible(isAccessible);
			argDataObject.SetIgnoreOnSave(ignoreOnSave);
			argDataObject.SetIsSchematicBlockObject(isSchematicBlockObject);
			argDataObject.SetUniqueIdInReuseBlock(uniqueIdInReuseBlock);
		}

		/// <summary>
		/// Clears container and save state but leaves uniqueId, the id lock, ignoreOnLoad,
		/// ignoreOnSave, originalContainer and owner unchanged.
		/// </summary>
		public virtual void SetDefault(TUnitSystem argUnit)
		{
			isAccessible = true;
			inContainer = false;
			ownerContainer = null;
			ownerIndexForSave = -1;
			indexInSheetForSave = -1;
			isSchematicBlockObject = false;
			ownerIndexForSaveAdditionalList = false;
			uniqueIdInReuseBlock = string.Empty;
		}

		/// <summary>
		/// The id goes through the destination's SetUniqueId. A SchDataObject destination whose id
		/// is locked keeps its own id and logs a warning.
		/// </summary>
		public virtual void CopyAdditionalFieldsTo(RT_SchDataModel.ISchDataObject destination)
		{
			destination.SetInContainer(inContainer);
			destination.SetOwnerContainer(ownerContainer);
			destination.SetOwnerIndexForSaveAdditionalList(ownerIndexForSaveAdditionalList);
			destination.SetOwnerIndexForSave(ownerIndexForSave);
			destination.SetIndexInSheetForSave(indexInSheetForSave);
			destination.SetIgnoreOnLoad(ignoreOnLoad);
			destination.SetUniqueId(uniqueId);
		}

		/// <summary>
		/// Returns the first eSchDocument found going up the ownerContainer chain. If there is
		/// none, it returns the topmost object instead, so the result is never null but may not be
		/// a document.
		/// </summary>
		public RT_SchDataModel.ISchDataObject GetDocument()
		{
			RT_SchDataModel.ISchDataObject schDataObject = this;
			RT_SchDataModel.ISchDataObject schDataObject2;
			do
			{
				if (schDataObject.GetObjectID() == TObjectId.eSchDocument)
				{
					return schDataObject;
				}
				schDataObject2 = schDataObject.GetOwnerContainer();
				if (schDataObject2 == null)
				{
					return schDataObject;
				}
				schDataObject = schDataObject2;
			}
			while (schDataObject2 != null);
			return null;
		}

		public Rt_Schematic.ISch_BasicContainer GetOwnerContainerOwner()
		{
			return ownerContainer?.owner;
		}

		public virtual bool IsGlobalObject()
		{
			return false;
		}

		public virtual bool HandleNeeded()
		{
			return true;
		}

		public virtual void CreateHandle()
		{
		}

		public virtual void DestroyHandle()
		{
		}

		/// <summary>
		/// Only indexes from 0 to Count - 1 select an entry. The initial -1, or any index at or
		/// beyond Count, yields null.
		/// </summary>
		protected RT_SchDataModel.ISchDataObject GetOwnerFromList(RT_SchDataModel.ISchDataObjectList list)
		{
			if (ownerIndexForSave >= 0 && ownerIndexForSave < list.Count())
			{
				return list.Get(ownerIndexForSave);
			}
			return null;
		}
	}
}
