/*
 * Adds the shared behaviour of schematic objects that can hold other objects and fields: state
 * accessors, copying, replication, restore from a copy, parameters and ordering for save.
 * Replication creates a fresh instance and copies children, field objects and fields into it,
 * linking each copy back to its source through the data object's original-container link.
 * ForgetOriginal clears those links recursively, while TransferOriginal points them at the
 * source's own originals. RestoreFromCopy runs the other way and pulls a copy's state back into
 * its original. AddAllToListForSave walks the tree depth first, so every child records the list
 * position of its owner.
 */
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Utils.ExploreObjects;
using Melnotro.Sch.DataModel.ModelDataClasses;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

#nullable enable
namespace Melnotro.Sch.DataModel.EngineObjects
{
  public abstract class SchBasicContainer : SchContainer, IBasicContainer, ISch_BasicContainer, IDisposable
  {
    /// <summary>
    /// Unlike GeneralField, which lives on the data object, this field and the next three are held
    /// only in this wrapper, so they are copied by CopyFieldsTo and cleared by Init.
    /// </summary>
    private ushort generalField2;
    private int longGeneralField;
    private int longGeneralField2;
    private IGraphicalObject? graphicalObjectField;

    public bool WasUndo { get; set; }

    protected TUnitSystem DefaultUnitSystem
    {
      // Read from the preferences singleton on each access, so a change in preferences is seen at
      // once.
      get => Preferences.Preferences.Instance.Get_DefaultUnitSystem();
    }

    /// <summary>
    /// Makes an empty instance of the concrete type; replication calls it with null and then fills
    /// the result through the CopyTo methods.
    /// </summary>
    protected abstract SchBasicContainer CreateInstance(object dataObject);

    private static int CompareObjectsForSave(IBasicContainer left, IBasicContainer right)
    {
      // Sort comparison for save: if either code is above 225, objects are ordered by code
      // difference; otherwise by the owner index that GetChildrenForSave set from iteration order.
      // Example: codes 10 and 20 with owner indexes 3 and 1 give 2, so the left object sorts
      // after; codes 230 and 10 give 220.
      int objectCode1 = left.GetBinCodeForObject();
      int objectCode2 = right.GetBinCodeForObject();
      return objectCode1 > 225 || objectCode2 > 225 ? objectCode1 - objectCode2 : left.GetState_OwnerIndexForSave() - right.GetState_OwnerIndexForSave();
    }

    protected SchBasicContainer(SchDataContainer dataObject)
      : base(dataObject)
    {
    }

    protected override void Init()
    {
      // Resets only the wrapper-held fields; the data object keeps its own state.
      this.generalField2 = 0;
      this.longGeneralField = 0;
      this.longGeneralField2 = 0;
      this.graphicalObjectField = null;
    }

    public override void ResetUniqueIds()
    {
      base.ResetUniqueIds();
      // After the base reset, the unique id is set to empty, so the object no longer shares an id
      // with its source.
      this.SetState_UniqueId(string.Empty);
    }

    protected virtual void CopyFieldsTo(SchBasicContainer container)
    {
      // Data-object fields are always copied; the wrapper fields below are copied only when both
      // objects have the same runtime type.
      this.DataObject.CopyFieldsTo(container.DataObject);
      if (this.GetType() != container.GetType())
        return;
      container.SetState_GeneralField2(this.generalField2);
      container.SetState_LongGeneralField(this.longGeneralField);
      container.SetState_LongGeneralField2(this.longGeneralField2);
      container.SetState_GraphicalObjectField(this.graphicalObjectField);
      // A unique id that is a global handle is not copied, so the target keeps its own id.
      if (SchDataUtils.IsGlobalHandle(this.DataObject.GetUniqueId()))
        return;
      container.DataObject.SetUniqueId(this.DataObject.GetUniqueId());
    }

    protected virtual void CopyFieldObjectsTo(SchBasicContainer container)
    {
      // Field objects are paired by list position, so both lists must be built in the same order;
      // if the counts differ, nothing is copied.
      List<SchBasicContainer> ownFieldObjects = new List<SchBasicContainer>();
      this.GetFieldObjects(ownFieldObjects);
      List<SchBasicContainer> targetFieldObjects = new List<SchBasicContainer>();
      container.GetFieldObjects(targetFieldObjects);
      if (ownFieldObjects.Count != targetFieldObjects.Count)
        return;
      for (int index = 0; index < ownFieldObjects.Count; ++index)
      {
        SchBasicContainer sourceFieldObject = ownFieldObjects[index];
        SchBasicContainer targetFieldObject = targetFieldObjects[index];
        // The target's handle is destroyed before copying; nothing here creates it again.
        if (targetFieldObject.HandleNeeded())
          targetFieldObject.DestroyHandle();
        sourceFieldObject.CopyTo_SetOriginal(targetFieldObject);
      }
    }

    protected virtual void RestoreFieldObjectsFromCopy(SchBasicContainer container)
    {
      List<SchBasicContainer> objectList = new List<SchBasicContainer>();
      container.GetFieldObjects(objectList);
      // Each field object of the copy is restored into the object it was copied from; field
      // objects with no SchBasicContainer original are skipped.
      foreach (SchBasicContainer schBasicContainer in objectList)
      {
        if (schBasicContainer.GetState_Original() is SchBasicContainer original)
          original.RestoreFromCopy(schBasicContainer);
      }
    }

    protected virtual void UpdateAfterRestore()
    {
    }

    protected virtual ISchParameter? DoAddParameter()
    {
      // The global parameter template is fetched for the owner document's unit system; if the
      // factory returns no ISchParameter, nothing is added and null is returned.
      TUnitSystem ownerDocumentUnitSystem = this.GetOwnerDocumentUnitSystem();
      if (!(ObjectsFactory.Instance.GetGlobalCopy<ISchParameter>(TObjectId.eParameter, ownerDocumentUnitSystem) is ISchParameter parameter))
        return null;
      this.AddContainedObject((IBasicContainer) parameter);
      return parameter;
    }

    public void SetState_GeneralField(ushort value) => this.DataObject.SetGeneralField((int) value);

    public void SetState_GeneralField2(ushort value) => this.generalField2 = value;

    public void SetState_LongGeneralField(int value) => this.longGeneralField = value;

    public void SetState_LongGeneralField2(int value) => this.longGeneralField2 = value;

    public void SetState_GraphicalObjectField(IGraphicalObject? value)
    {
      this.graphicalObjectField = value;
    }

    public void SetState_IsAccessible(bool value) => this.DataObject.SetIsAccessible(value);

    public ISch_BasicContainer GetState_SchBasicContainer()
    {
      return this.Container as ISch_BasicContainer;
    }

    public ISch_Document GetState_OwnerSchDocument()
    {
      return this.GetOwnerDocumentExt() as ISch_Document;
    }

    public void AddSchObject(ISch_BasicContainer container)
    {
      if (!(container is IBasicContainer aContainer))
        return;
      this.AddContainedObject(aContainer);
    }

    public void AddAndPositionSchObject(ISch_BasicContainer container)
    {
      this.AddSchObject(container);
      // After adding, a graphical object is moved to the right and bottom of the rectangle that
      // BrVisibleChildrenNoParameter computes over its graphical container; with no such container
      // it stays where it is.
      if (!(container is IGraphicalObject graphicalObject))
        return;
      IGraphicalObject schContainer = graphicalObject.GetState_GraphicalContainer();
      if (schContainer == null)
        return;
      Basic.TCoordRect rect = new BrVisibleChildrenNoParameter(schContainer).Calculate();
      graphicalObject.MoveToXY(rect.Right, rect.Bottom);
    }

    public void RemoveSchObject(ISch_BasicContainer container)
    {
      if (!(container is IBasicContainer aContainer))
        return;
      this.RemoveContainedObject(aContainer);
    }

    public ISch_Iterator SchIterator_Create()
    {
      // Walks from this object's data object at sheet depth, unlike the first-level walks used for
      // parameters and save.
      return new SchIterator((RT_SchDataModel.ISchDataObject) this.DataObject, TLookupDepth.eLookupSheet);
    }

    public void SchIterator_Destroy(ref ISch_Iterator iterator)
    {
    }

    public ISch_BasicContainer Replicate() => (ISch_BasicContainer) this.I_Replicate_ForgetOriginal();

    public void SetState_IndexInSheetForSave(int value) => this.DataObject.SetIndexInSheetForSave(value);

    public void SetState_OwnerIndexForSave(int value) => this.DataObject.SetOwnerIndexForSave(value);

    public void SetState_OwnerIndexForSaveAdditionalList(bool value)
    {
      this.DataObject.SetOwnerIndexForSaveAdditionalList(value);
    }

    public void SetState_IndexAtDeletion(int value) => this.SetIndexAtDeletion(value);

    public void SetState_IsSchematicBlockObject(bool value)
    {
      this.DataObject.SetIsSchematicBlockObject(value);
    }

    public IBasicContainer? GetState_Original() => this.Original();

    private void SetOriginal(SchBasicContainer? original)
    {
      // Stores the original's data object, not the wrapper; Original() later gets the wrapper back
      // through GetOwner().
      this.DataObject.SetOriginalContainer((RT_SchDataModel.ISchDataObject?) original?.DataObject);
    }

    public IBasicContainer? GetState_Container() => (IBasicContainer) this.Container;

    public IBasicContainer? GetState_OriginalContainer() => this.OriginalContainer();

    public IBasicContainer GetState_TopMostContainer() => this.TopMostContainer();

    public IBasicContainer? GetState_OriginalTopMostContainer()
    {
      return this.OriginalTopMostContainer();
    }

    public bool GetState_IsInContainer() => this.IsInContainer();

    public virtual ISchParameter? GetState_ParameterByName(string name)
    {
      // A null name is searched as the empty string; the result is the owner of the found data
      // object, and null if it is not an ISchParameter.
      return this.DataObject.GetParameterByName(name ?? string.Empty)?.GetOwner() is ISchParameter ownerParameter ? ownerParameter : (ISchParameter) null;
    }

    public virtual ISch_Parameter? GetState_SchParameterByName(string name)
    {
      return this.DataObject.GetParameterByName(name ?? string.Empty)?.GetOwner() is ISch_Parameter ownerParameter ? ownerParameter : (ISch_Parameter) null;
    }

    public int GetState_ParameterCount()
    {
      // Counts only direct children whose id is eParameter.
      return SchIterator.GetObjects<ISchParameter>((RT_SchDataModel.ISchDataObject) this.DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter).Count<ISchParameter>();
    }

    public string GetState_ParameterString()
    {
      StringBuilder stringBuilder = new StringBuilder();
      // Each parameter adds "|name=text", so parameters A=1 and B=2 give "|A=1|B=2", and no
      // parameters give an empty string.
      foreach (ISchParameter schParameter in SchIterator.GetObjects<ISchParameter>((RT_SchDataModel.ISchDataObject) this.DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
        stringBuilder.Append($"|{schParameter.GetState_Name()}={schParameter.GetState_Text()}");
      return stringBuilder.ToString();
    }

    public string GetState_WiringDiagramOriginUniqueId() => this.DataObject.WiringDiagramOriginUniqueId;

    public ushort GetState_GeneralField() => (ushort) this.DataObject.GetGeneralField();

    public ushort GetState_GeneralField2() => this.generalField2;

    public int GetState_LongGeneralField() => this.longGeneralField;

    public int GetState_LongGeneralField2() => this.longGeneralField2;

    public IGraphicalObject? GetState_GraphicalObjectField() => this.graphicalObjectField;

    public bool GetState_IsAccessible()
    {
      // Schematic block objects are reported as not accessible, whatever the stored flag says.
      return this.DataObject.GetIsAccessible() && !this.GetState_IsSchematicBlockObject();
    }

    public int GetState_IndexInSheetForSave() => this.DataObject.GetIndexInSheetForSave();

    public int GetState_OwnerIndexForSave() => this.DataObject.GetOwnerIndexForSave();

    public bool GetState_OwnerIndexForSaveAdditionalList()
    {
      return this.DataObject.GetOwnerIndexForSaveAdditionalList();
    }

    public int GetState_IndexAtDeletion() => this.GetIndexAtDeletion();

    public IGraphicalObject? GetState_GraphicalContainer()
    {
      // Walks up the owner chain and falls back to the original's container when an object has no
      // container, as a copy may not; the first graphical ancestor is returned, or null if the
      // chain ends.
      SchBasicContainer container = this.Container as SchBasicContainer ?? (SchBasicContainer) this.OriginalContainer();
      for (SchBasicContainer schBasicContainer; container != null && !(container is IGraphicalObject); container = schBasicContainer)
        schBasicContainer = container.Container as SchBasicContainer ?? (SchBasicContainer) container.OriginalContainer();
      return container as IGraphicalObject;
    }

    public bool GetState_IgnoreOnLoad() => this.DataObject.GetIgnoreOnLoad();

    /// <summary>
    /// An object with no owner document counts as editable; a document is its own owner, so it
    /// is editable unless a kind of document says otherwise.
    /// </summary>
    public virtual bool GetState_IsEditable()
    {
      ISchDocument ownerDocumentExt = this.GetOwnerDocumentExt();
      return ownerDocumentExt == null || ownerDocumentExt == this || ownerDocumentExt.GetState_IsEditable();
    }

    public void SetState_IgnoreOnLoad(bool value) => this.DataObject.SetIgnoreOnLoad(value);

    public string GetState_Handle() => this.DataObject.GetHandle();

    public bool GetState_IsSchematicBlockObject() => this.DataObject.GetIsSchematicBlockObject();

    public IBasicContainer I_Replicate_SetOriginal() => this.Replicate_SetOriginal();

    private SchBasicContainer Replicate_SetOriginal(IBasicContainer? dstOwner = null)
    {
      // The new instance gets copies of all children, field objects and fields, each linked to its
      // source as its original.
      SchBasicContainer schBasicContainer = this.CreateInstanceByOwnerAnalysis(dstOwner);
      this.CopyTo_SetOriginal(schBasicContainer);
      return schBasicContainer;
    }

    protected virtual SchBasicContainer CreateInstanceByOwnerAnalysis(IBasicContainer? dstOwner)
    {
      return this.CreateInstance((object) null);
    }

    public IBasicContainer I_Replicate_ForgetOriginal() => this.Replicate_ForgetOriginal();

    public SchBasicContainer Replicate_ForgetOriginal(IBasicContainer? dstOwner = null)
    {
      SchBasicContainer schBasicContainer = this.Replicate_SetOriginal(dstOwner);
      // Clears the original links on the copy, its field objects and all its children recursively,
      // so the replica stands alone.
      schBasicContainer.ClearOriginal();
      return schBasicContainer;
    }

    public IBasicContainer I_Replicate_TransferOriginal() => this.Replicate_TransferOriginal();

    private SchBasicContainer Replicate_TransferOriginal()
    {
      // The new instance comes from the factory by object id, not from CreateInstance.
      SchBasicContainer replicaTransferOriginal = ObjectsFactory.Instance.CreateObjectById(this.GetState_ObjectId(), TExtendedObjectId.xNoObjectId) as SchBasicContainer;
      this.CopyTo_TransferOriginal(replicaTransferOriginal);
      return replicaTransferOriginal;
    }

    public void I_RestoreFromCopy(IBasicContainer copyContainer)
    {
      this.RestoreFromCopy((SchBasicContainer) copyContainer);
    }

    private void RestoreFromCopy(SchBasicContainer copy)
    {
      // Only runs on an editable object and only for a copy whose original is this object; any
      // other copy is ignored.
      if (!this.GetState_IsEditable() || !(copy.GetState_Original() == this))
        return;
      // The handle is destroyed before the restore and created again afterwards, so it is rebuilt
      // from the restored state.
      if (this.HandleNeeded())
        this.DestroyHandle();
      this.RestoreFromCopyInternal(copy);
      if (!this.HandleNeeded())
        return;
      this.CreateHandle();
    }

    private void RestoreFromCopyInternal(SchBasicContainer container)
    {
      // Order: own fields first, then field objects, then children, and UpdateAfterRestore last,
      // once the whole state is in place.
      container.CopyFieldsTo(this);
      this.RestoreFieldObjectsFromCopy(container);
      this.RestoreContainedObjectFromCopy(container);
      this.UpdateAfterRestore();
    }

    private void RestoreContainedObjects(
      SchBasicContainer copyChild,
      List<(IBasicContainer, bool)> restoreObjectsList)
    {
      // A copied child that has an original restores that original in place and reuses it; one
      // without an original is replicated as a new object. Either way the object is marked with
      // general field 2, so the removal pass keeps it.
      SchBasicContainer original = copyChild.GetState_Original() as SchBasicContainer;
      if (original != null)
      {
        original.RestoreFromCopy(copyChild);
        original.DataObject.SetGeneralField(2);
        if (original.DataObject.GetInContainer())
        {
          // True means the original is already a child and only needs moving; false means it must
          // be added.
          restoreObjectsList.Add(((IBasicContainer) original, true));
        }
        else
        {
          restoreObjectsList.Add(((IBasicContainer) original, false));
          return;
        }
      }
      else
      {
        SchBasicContainer aObject = copyChild.Replicate_ForgetOriginal();
        restoreObjectsList.Add(((IBasicContainer) aObject, false));
        aObject.DataObject.SetGeneralField(2);
      }
    }

    private void RestoreContainedObjectFromCopy(SchBasicContainer copyContainer)
    {
      // Every current child is first marked with general field 1; children matched from the copy
      // are re-marked 2, so any left at 1 have no match and are removed below.
      int capacity = this.DataObject.Count();
      for (int index = 0; index < capacity; ++index)
        this.GetOwnerByDataObject(this.DataObject.GetAt(index)).DataObject.SetGeneralField(1);
      List<(IBasicContainer, bool)> restoreObjectsList = new List<(IBasicContainer, bool)>();
      int copyChildCount = copyContainer.DataObject.Count();
      for (int index = 0; index < copyChildCount; ++index)
      {
        SchBasicContainer byDataObject = copyContainer.GetOwnerByDataObject(copyContainer.DataObject.GetAt(index));
        this.RestoreContainedObjects(byDataObject, restoreObjectsList);
      }
      // Removal runs before re-adding, so unmatched children are gone and the remaining order can
      // be rebuilt.
      this.ForeachChild(new Func<RT_SchDataModel.ISchDataObject, bool>(this.RestoreContainedObjectChild));
      // Objects are moved to the end or added in the copy's child order, so the final order
      // follows the copy. Example: children A,B,C with a copy holding C,A removes B and leaves
      // C,A.
      foreach ((IBasicContainer aObject, bool alreadyContained) in restoreObjectsList)
      {
        if (alreadyContained)
          this.MoveObjectToEnd(aObject);
        else
          this.AddContainedObject(aObject);
      }
    }

    private bool RestoreContainedObjectChild(RT_SchDataModel.ISchDataObject dataObject)
    {
      SchBasicContainer byDataObject = this.GetOwnerByDataObject(dataObject);
      // Returns true to keep a child that was matched; a child still marked 1 is removed after its
      // BeforeRemoveAsContainedObject hook.
      if ((int) byDataObject.DataObject.GetGeneralField() != 1)
        return true;
      byDataObject.BeforeRemoveAsContainedObject();
      this.RemoveObject(byDataObject);
      return false;
    }

    public void I_CopyTo_ForgetOriginal(IBasicContainer container)
    {
      this.CopyTo_ForgetOriginal((SchBasicContainer) container);
    }

    private void CopyTo_ForgetOriginal(SchBasicContainer container)
    {
      this.CopyTo_SetOriginal(container);
      container.ClearOriginal();
    }

    public void I_CopyTo_KeepOriginal(IBasicContainer container)
    {
      this.CopyTo_KeepOriginal((SchBasicContainer) container);
    }

    private void CopyTo_KeepOriginal(SchBasicContainer container)
    {
      // The target's own original link and its field objects' originals are saved first, because
      // CopyTo_ForgetOriginal clears them.
      RT_SchDataModel.ISchDataObject originalContainer = container.DataObject.GetOriginalContainer();
      List<SchBasicContainer> targetFieldObjects = new List<SchBasicContainer>();
      container.GetFieldObjects(targetFieldObjects);
      List<SchBasicContainer> previousOriginals = new List<SchBasicContainer>();
      foreach (SchBasicContainer schBasicContainer in targetFieldObjects)
        previousOriginals.Add((SchBasicContainer) schBasicContainer.GetState_Original());
      this.CopyTo_ForgetOriginal(container);
      container.DataObject.SetOriginalContainer(originalContainer);
      // Field objects are paired by position with the list taken before the copy, so each gets
      // back its previous original.
      for (int index = 0; index < targetFieldObjects.Count; ++index)
        targetFieldObjects[index].SetOriginal(previousOriginals[index]);
    }

    public int I_IndexOfObject(IBasicContainer container)
    {
      return this.IndexOfObject((SchBasicContainer) container);
    }

    /// <summary>
    /// Copies this object's state back into its original; without an original, nothing happens.
    /// </summary>
    public void RestoreOriginal() => this.Original()?.RestoreFromCopy(this);

    private SchBasicContainer? Original()
    {
      return (SchBasicContainer) this.DataObject.GetOriginalContainer()?.GetOwner();
    }

    private SchBasicContainer? OriginalContainer()
    {
      return (SchBasicContainer) this.Original()?.Container;
    }

    private SchBasicContainer? OriginalTopMostContainer()
    {
      return (SchBasicContainer) this.DataObject.GetOriginalTopMostContainerOwner();
    }

    public bool IsContainedIn(IBasicContainer? container)
    {
      if (container == null)
        return false;
      // Walks every ancestor, not only the direct parent; the object itself does not count, and a
      // null container gives false.
      SchContainer ancestor = this.Container;
      bool isAncestor = container == ancestor;
      while (!isAncestor && ancestor != null)
      {
        ancestor = ancestor.Container;
        isAncestor = container == ancestor;
      }
      return isAncestor;
    }

    public bool ContainsAsFieldObject(IBasicContainer? container)
    {
      HashSet<SchBasicContainer> fieldObjects = new HashSet<SchBasicContainer>();
      this.GetFieldObjects(fieldObjects);
      // Field objects are collected into a set and the argument is cast for the lookup.
      return fieldObjects.Contains((SchBasicContainer) container);
    }

    public void RemoveAndFreeChildObjects(ref TObjectSet objectSet)
    {
      this.FreeContainedObjects(objectSet);
    }

    public ISchParameter? AddParameter() => this.DoAddParameter();

    public ISchParameter? AddParameter(
      TParameterType paramType,
      string? name,
      string? value)
    {
      ISchParameter schParameter = this.AddParameter();
      TParameter_ReadOnlyState readOnlyState = schParameter.GetState_ReadOnlyState();
      // The read-only state is set to 0 while the type, name and text are written, then put back,
      // so the setters are not blocked.
      schParameter.SetState_ReadOnlyState((TParameter_ReadOnlyState) 0);
      schParameter.SetState_ParamType(paramType);
      // Null name or value are stored as empty strings.
      schParameter.SetState_Name(name ?? string.Empty);
      schParameter.SetState_Text(value ?? string.Empty);
      schParameter.SetState_ReadOnlyState(readOnlyState);
      return schParameter;
    }

    public virtual void RemoveParameter(ISchParameter parameter) => this.RemoveContainedObject(parameter);

    public virtual void AddAllToListForSave(
      ISafeInterfaceList oldObjectsList,
      ISafeInterfaceList newObjectsList)
    {
      // This object is appended first, so its position in the list, count below, is the owner
      // index given to each child.
      oldObjectsList.Add_ISafeInterfaceList((object) this);
      if (this.Container != null)
        this.SetState_IndexInSheetForSave(this.Container.IndexOfObject(this));
      int count = oldObjectsList.GetCount_ISafeInterfaceList() - 1;
      // GetChildrenForSave has already set each child's owner index from iteration order, which
      // the sort uses before it is overwritten with this object's list position.
      List<SchBasicContainer> childrenForSave = this.GetChildrenForSave();
      childrenForSave.Sort(new Comparison<SchBasicContainer>(SchBasicContainer.CompareObjectsForSave));
      foreach (SchBasicContainer schBasicContainer in childrenForSave)
      {
        schBasicContainer.SetState_OwnerIndexForSave(count);
        schBasicContainer.SetState_OwnerIndexForSaveAdditionalList(false);
        // Objects whose id is in the additional set go, with all their children, to the new list
        // instead of the old one.
        if (!RtSchematicExt.AdditionalObjectsSet.Contains(schBasicContainer.GetState_ObjectId()))
          schBasicContainer.AddAllToListForSave(oldObjectsList, newObjectsList);
        else
          schBasicContainer.AddAllToListForSave_Additional(newObjectsList);
      }
    }

    protected virtual List<SchBasicContainer> GetChildrenForSave()
    {
      List<SchBasicContainer> childrenForSave = new List<SchBasicContainer>();
      int ownerIndex = 0;
      foreach (SchBasicContainer schBasicContainer in new SchIterator((RT_SchDataModel.ISchDataObject) this.DataObject, TLookupDepth.eLookupFirstLevel))
      {
        childrenForSave.Add(schBasicContainer);
        // Records the child's position among siblings, 0, 1, 2 in iteration order, which
        // CompareObjectsForSave uses as its tie-breaker.
        schBasicContainer.SetState_OwnerIndexForSave(ownerIndex);
        ++ownerIndex;
      }
      return childrenForSave;
    }

    public virtual void AddAllToListForSave_Additional(ISafeInterfaceList list)
    {
      list.Add_ISafeInterfaceList((object) this);
      if (this.Container != null)
        this.SetState_IndexInSheetForSave(this.Container.IndexOfObject(this));
      // Same scheme as AddAllToListForSave, but without sorting; every descendant goes into this
      // one list and is flagged as additional.
      int count = list.GetCount_ISafeInterfaceList() - 1;
      foreach (SchBasicContainer schBasicContainer in new SchIterator((RT_SchDataModel.ISchDataObject) this.DataObject, TLookupDepth.eLookupFirstLevel))
      {
        schBasicContainer.SetState_OwnerIndexForSave(count);
        schBasicContainer.SetState_OwnerIndexForSaveAdditionalList(true);
        schBasicContainer.AddAllToListForSave_Additional(list);
      }
    }

    public virtual bool ObjectAttributesSame(
      IBasicContainer g,
      bool skipServerParameters,
      bool ignoreUndoRedoAttributes = false)
    {
      TObjectId objectId = this.GetState_ObjectId();
      // Objects of different ids are never the same; otherwise only the attributes registered for
      // this object id are compared.
      if (objectId != g.GetState_ObjectId())
        return false;
      foreach (TObjectAttribute objectAttributes in SchDataConsts.ObjectAttributesList)
      {
        // With ignoreUndoRedoAttributes set, attributes in the undo/redo ignore list are skipped.
        if (!ignoreUndoRedoAttributes || !objectAttributes.OneOf<TObjectAttribute>(Rt_Schematic.Consts.cUndoRedo_IgnoreAttributes))
        {
          if (RtSchematicExt.ObjectAttributesSet[objectId].ContainsValue(objectAttributes) && this.CompareAttributeValues(objectAttributes, g, skipServerParameters) != 0)
            return false;
        }
      }
      return true;
    }

    public virtual int ReportAttributesDifferences(
      IBasicContainer g,
      bool ignoreSpatialAttributes,
      ref string? diffDescription)
    {
      TObjectId objectId = this.GetState_ObjectId();
      if (objectId != g.GetState_ObjectId())
      {
        // A different object id is reported as a single difference, with its filter name under
        // Diff0.
        diffDescription = "Diff0=" + Rt_Schematic.Consts.cObjectAttributeStrings_Filter[TObjectAttribute.eObjectAttribute_ObjectId];
        return 1;
      }
      int diffCount = 0;
      // Unpublished attributes are always left out, and spatial ones too when asked.
      HashSet<TObjectAttribute> attributesToIgnore = new HashSet<TObjectAttribute>(Rt_Schematic.Consts.cNonPublishedAttributes);
      if (ignoreSpatialAttributes)
        attributesToIgnore.AddRange<TObjectAttribute>((IEnumerable<TObjectAttribute>) Rt_Schematic.Consts.cSpatialAttributes);
      TObjectAttributes objectAttributes = RtSchematicExt.ObjectAttributesSet[objectId];
      StringBuilder stringBuilder = new StringBuilder();
      foreach (TObjectAttribute attribute in SchDataConsts.ObjectAttributesList.Where<TObjectAttribute>(attribute => objectAttributes.ContainsValue(attribute) && !attributesToIgnore.Contains(attribute)).ToArray<TObjectAttribute>())
      {
        if (this.CompareAttributeValues(attribute, g, false) != 0)
        {
          ++diffCount;
          if (stringBuilder.Length > 0)
            stringBuilder.Append("|");
          // Differences are numbered from 0 and joined with "|", so two differing attributes give
          // "Diff0=X|Diff1=Y" and return 2.
          stringBuilder.Append($"Diff{diffCount - 1}={Rt_Schematic.Consts.cObjectAttributeStrings_Filter[attribute]}");
        }
      }
      diffDescription = stringBuilder.ToString();
      return diffCount;
    }

    public void SetOwnerContainerFor(IBasicContainer container)
    {
      // Sets only the owner link to the container's data object; a container that is not an
      // IDataObjectOwner passes null.
      this.SetOwnerContainerOnly((container as IDataObjectOwner)?.GetDataObject());
    }

    public virtual void BeforeRemoveAsContainedObject()
    {
    }

    public ISchDocument? GetDocument() => this.DataObject.GetDocumentOwner() as ISchDocument;

    public ISchDocument? GetOwnerDocumentExt()
    {
      return this.DataObject.GetOwnerDocumentOwner() as ISchDocument;
    }

    public virtual void CopyUniqueIds(IBasicContainer sourceContainer)
    {
      if (sourceContainer == null)
        return;
      // Copies the unique id and then recurses into children paired by index up to the shorter
      // child count.
      this.SetState_UniqueId(sourceContainer.GetState_UniqueId());
      SchBasicContainer schBasicContainer = sourceContainer as SchBasicContainer;
      int commonCount = Math.Min(this.ObjectsCount(), schBasicContainer.ObjectsCount());
      for (int index = 0; index < commonCount; ++index)
      {
        SchContainedObject ownObject = this.GetObject(index);
        SchContainedObject sourceObject = schBasicContainer.GetObject(index);
        // A pair of children is matched only when both have the same object id and the same owner
        // index for save; unmatched pairs keep their ids.
        if (ownObject is SchBasicContainer ownContainer && sourceObject is SchBasicContainer sourceChildContainer && (ownContainer.GetState_ObjectId() == sourceChildContainer.GetState_ObjectId() && ownContainer.DataObject.GetOwnerIndexForSave() == sourceChildContainer.DataObject.GetOwnerIndexForSave()))
          ownContainer.CopyUniqueIds((IBasicContainer) sourceChildContainer);
      }
    }

    public override string GetState_UniqueId() => this.DataObject.GetUniqueId();

    public virtual void DestroyObject()
    {
    }

    public RT_SchDataModel.ISchDataObject GetSchDataObject() => this.DataObject;

    private void CopyTo_SetOriginal(SchBasicContainer container)
    {
      // Children are copied before field objects and fields, and the original link is set last.
      this.CopyContainedObjectsTo(container);
      this.CopyFieldObjectsTo(container);
      this.CopyFieldsTo(container);
      container.DataObject.SetOriginalContainer((RT_SchDataModel.ISchDataObject) this.DataObject);
    }

    private void CopyTo_TransferOriginal(SchBasicContainer container)
    {
      List<SchBasicContainer> ownFieldObjects = new List<SchBasicContainer>();
      List<SchBasicContainer> targetFieldObjects = new List<SchBasicContainer>();
      this.GetFieldObjects(ownFieldObjects);
      container.GetFieldObjects(targetFieldObjects);
      // After a plain copy, the original links are taken from this object's originals, so the new
      // copy points where this one did.
      this.CopyTo_ForgetOriginal(container);
      container.DataObject.SetOriginalContainer(this.DataObject.GetOriginalContainer());
      for (int index = 0; index < targetFieldObjects.Count; ++index)
        targetFieldObjects[index].DataObject.SetOriginalContainer(ownFieldObjects[index].DataObject.GetOriginalContainer());
    }

    private void CopyContainedObjectsTo(SchBasicContainer container)
    {
      // The target's existing children are freed first, so the copy replaces them rather than
      // adding to them.
      container.FreeAllContainedObjects();
      int childCount = this.DataObject.Count();
      for (int index = 0; index < childCount; ++index)
      {
        SchBasicContainer byDataObject = this.GetOwnerByDataObject(this.DataObject.GetAt(index));
        // Each child is replicated with the target as owner, so CreateInstanceByOwnerAnalysis
        // overrides can pick the type to create.
        container.AddContainedObject((IBasicContainer) byDataObject.Replicate_SetOriginal((IBasicContainer) container));
      }
    }

    private void ClearOriginal()
    {
      this.DataObject.SetOriginalContainer((RT_SchDataModel.ISchDataObject) null);
      this.ClearFieldObjectsOriginal();
      this.ClearContainedObjectsOriginal();
    }

    private void ClearFieldObjectsOriginal()
    {
      List<SchBasicContainer> objectList = new List<SchBasicContainer>();
      this.GetFieldObjects(objectList);
      foreach (SchBasicContainer schBasicContainer in objectList)
        schBasicContainer.ClearOriginal();
    }

    private void ClearContainedObjectsOriginal()
    {
      int childCount = this.DataObject.Count();
      for (int index = 0; index < childCount; ++index)
        this.GetOwnerByDataObject(this.DataObject.GetAt(index)).ClearOriginal();
    }

    private void ForeachChild(Func<RT_SchDataModel.ISchDataObject, bool> action)
    {
      // Visits children from last to first, so a removal by the callback does not shift the
      // indexes still to be visited; the callback's return value is not used.
      for (int index = this.DataObject.Count() - 1; index >= 0; --index)
        action(this.DataObject.GetAt(index));
    }

    /// <summary>
    /// Disposal calls DestroyObject, which does nothing here unless a subtype overrides it.
    /// </summary>
    public virtual void Dispose() => this.DestroyObject();

    public void CopyTo(ISch_BasicContainer container)
    {
      // Copies this object into the container and leaves no original links on the copy.
      this.I_CopyTo_ForgetOriginal(container as IBasicContainer);
    }

    public virtual void BeforePlacing()
    {
    }

    public virtual void AfterPlacing(bool cancelled)
    {
    }
  }
}
