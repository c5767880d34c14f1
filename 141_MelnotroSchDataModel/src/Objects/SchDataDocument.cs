/*
 * Holds a schematic document's sheet settings and acts as the registry that maps unique ids to the
 * objects it contains. Objects enter through AddObject. If their id is empty, "$$$" or already
 * taken, AddObject gives them a fresh one, then stores them in the id map and locks their id.
 * RemoveObject reverses this only for the exact instance that was registered. Component
 * definitions are kept in a set: GetOrCreateObjectDefinition reuses an equal entry instead of
 * adding a copy, and FillDefinitionListForSave first prunes the set to definitions still
 * referenced. SetDefault fills the sheet settings from unit-dependent tables and user preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Preferences;
using RT_SchDataModel;
using rt_basic;
using Rt_Schematic;
using Consts = Rt_Schematic.Consts;
using System.Collections.Concurrent;

namespace Melnotro.Sch.DataModel.Objects
{
  public class SchDataDocument : 
    SchDataParametrizedGroup,
    ISchDataDocument,
    ISchDataObject
  {
    /// <summary>
    /// Maps each registered object's unique id to that object. GenerateUniqueId checks it for
    /// collisions, and IsHandledObject requires the stored entry to be the same instance, not just
    /// an object with the same id.
    /// </summary>
    private readonly IDictionary<string, ISchDataObject> handledObjectList;
    /// <summary>
    /// Membership relies on the definition type's equality, which lets GetOrCreateObjectDefinition
    /// hand back an existing equal entry instead of storing a second copy.
    /// </summary>
    private readonly HashSet<ISchDataObjectDefinition> objectsDefinitions;
    private bool borderOn;
    private int customMarginWidth;
    private int customX;
    private int customXZones;
    private int customY;
    private int customYZones;
    private string dataFormat;
    /// <summary>
    /// Stays eUnknown until SetDefault takes it from preferences or the unit system, or until
    /// SetDisplayUnit assigns it.
    /// </summary>
    private TUnit displayUnit = TUnit.eUnknown;
    private TSheetDocumentBorderStyle documentBorderStyle;
    private bool hotSpotGridOn;
    private int hotSpotGridSize;
    private bool isLoading;
    private string itemRevisionGUID;
    private int minorVersion;
    private string propsRevisionGUID;
    private string propsVaultGUID;
    private bool referenceZonesOn;
    private TSheetReferenceZoneStyle referenceZoneStyle;
    private string releaseItemGUID;
    private string releaseVaultGUID;
    private int sheetNumberSpaceSize;
    private TSheetStyle sheetStyle;
    private bool showTemplateGraphics;
    private bool snapGridOn;
    private int snapGridSize;
    private int systemFont;
    private string templateFileName;
    private string templateItemGUID;
    private string templateRevisionGUID;
    private string templateRevisionHRID;
    private string templateVaultGUID;
    private string templateVaultHRID;
    private bool titleBlockOn;
    private bool useCustomSheet;
    private bool visibleGridOn;
    private bool showHiddenPins;
    private int visibleGridSize;
    private TSheetOrientation workspaceOrientation;
    private string fileVersionInfo;

    protected ImportStatus ImportStatus { get; private set; }
    
    /// <summary>
    /// True only while ImportStatus is still eNotRun, that is, until SetImportStatus records some
    /// other state.
    /// </summary>
    public bool IsNewDocument => this.ImportStatus == ImportStatus.eNotRun;

    public SchDataDocument(ISch_BasicContainer owner, TObjectId objectId)
      : base(owner, objectId)
    {
      this.handledObjectList = (IDictionary<string, ISchDataObject>) new ConcurrentDictionary<string, ISchDataObject>();
      this.objectsDefinitions = new HashSet<ISchDataObjectDefinition>();
    }

    public bool GetBorderOn()
    {
      return this.borderOn;
    }

    public int GetCustomMarginWidth()
    {
      return this.customMarginWidth;
    }

    public int GetCustomX()
    {
      return this.customX;
    }

    public int GetCustomXZones()
    {
      return this.customXZones;
    }

    public int GetCustomY()
    {
      return this.customY;
    }

    public int GetCustomYZones()
    {
      return this.customYZones;
    }

    public string GetDataFormat()
    {
      return this.dataFormat;
    }

    public TUnit GetDisplayUnit()
    {
      return this.displayUnit;
    }

    public TSheetDocumentBorderStyle GetDocumentBorderStyle()
    {
      return this.documentBorderStyle;
    }

    public bool GetHotSpotGridOn()
    {
      return this.hotSpotGridOn;
    }

    public int GetHotSpotGridSize()
    {
      return this.hotSpotGridSize;
    }

    public bool GetIsLoading()
    {
      return this.isLoading;
    }

    public string GetItemRevisionGUID()
    {
      return this.itemRevisionGUID;
    }

    public int GetMinorVersion()
    {
      return this.minorVersion;
    }

    public string GetPropsRevisionGUID()
    {
      return this.propsRevisionGUID;
    }

    public string GetPropsVaultGUID()
    {
      return this.propsVaultGUID;
    }

    public bool GetReferenceZonesOn()
    {
      return this.referenceZonesOn;
    }

    public TSheetReferenceZoneStyle GetReferenceZoneStyle()
    {
      return this.referenceZoneStyle;
    }

    public string GetReleaseItemGUID()
    {
      return this.releaseItemGUID;
    }

    public string GetReleaseVaultGUID()
    {
      return this.releaseVaultGUID;
    }

    public int GetSheetNumberSpaceSize()
    {
      return this.sheetNumberSpaceSize;
    }

    public TSheetStyle GetSheetStyle()
    {
      return this.sheetStyle;
    }

    public bool GetShowTemplateGraphics()
    {
      return this.showTemplateGraphics;
    }

    public bool GetSnapGridOn()
    {
      return this.snapGridOn;
    }

    public int GetSnapGridSize()
    {
      return this.snapGridSize;
    }

    public int GetSystemFont()
    {
      return this.systemFont;
    }

    public string GetTemplateFileName()
    {
      return this.templateFileName;
    }

    public string GetTemplateItemGUID()
    {
      return this.templateItemGUID;
    }

    public string GetTemplateRevisionGUID()
    {
      return this.templateRevisionGUID;
    }

    public string GetTemplateRevisionHRID()
    {
      return this.templateRevisionHRID;
    }

    public string GetTemplateVaultGUID()
    {
      return this.templateVaultGUID;
    }

    public string GetTemplateVaultHRID()
    {
      return this.templateVaultHRID;
    }

    public bool GetTitleBlockOn()
    {
      return this.titleBlockOn;
    }

    public bool GetUseCustomSheet()
    {
      return this.useCustomSheet;
    }

    public bool GetVisibleGridOn()
    {
      return this.visibleGridOn;
    }

    public bool GetShowHiddenPins()
    {
      return this.showHiddenPins;
    }

    public void SetShowHiddenPins(bool value)
    {
      this.showHiddenPins = value;
    }

    public int GetVisibleGridSize()
    {
      return this.visibleGridSize;
    }
    
    public void SetFileVersionInfo(string value)
    {
      this.fileVersionInfo = value;
    }

    public TSheetOrientation GetWorkspaceOrientation()
    {
      return this.workspaceOrientation;
    }

    /// <summary>
    /// Walks the children at sheet depth and passes each sheet, template and document-options
    /// object to MoveObjectToEnd, in the order the iterator yields them.
    /// </summary>
    public void MoveSpecialObjectsToTop()
    {
      SchDataIterator schDataIterator = new SchDataIterator((ISchDataObject) this);
      schDataIterator.SetDepth(TLookupDepth.eLookupSheet);
      schDataIterator.AddObjectIdFilter(new TObjectSet(TObjectId.eSheet, TObjectId.eTemplate, TObjectId.eObjectId_SchDocumentOptions));
      foreach (ISchDataObject obj in schDataIterator)
        this.MoveObjectToEnd(obj);
    }

    public void SetBorderOn(bool value)
    {
      this.borderOn = value;
    }

    public void SetCustomMarginWidth(int value)
    {
      this.customMarginWidth = value;
    }

    public void SetCustomX(int value)
    {
      this.customX = value;
    }

    public void SetCustomXZones(int value)
    {
      this.customXZones = value;
    }

    public void SetCustomY(int value)
    {
      this.customY = value;
    }

    public void SetCustomYZones(int value)
    {
      this.customYZones = value;
    }

    public void SetDataFormat(string value)
    {
      this.dataFormat = value;
    }

    public void SetDisplayUnit(TUnit value)
    {
      this.displayUnit = value;
    }

    public void SetDocumentBorderStyle(TSheetDocumentBorderStyle value)
    {
      this.documentBorderStyle = value;
    }

    public void SetHotSpotGridOn(bool value)
    {
      this.hotSpotGridOn = value;
    }

    public void SetHotSpotGridSize(int value)
    {
      this.hotSpotGridSize = value;
    }

    public void SetIsLoading(bool value)
    {
      this.isLoading = value;
    }

    public void SetItemRevisionGUID(string value)
    {
      this.itemRevisionGUID = value;
    }

    /// <summary>
    /// Ignores the argument and always stores (0,0), so the document's location stays pinned at the
    /// origin.
    /// </summary>
    public override void SetLocation(TLocation value)
    {
      TLocation defaultValue;
      defaultValue.X = 0;
      defaultValue.Y = 0;
      base.SetLocation(defaultValue);
    }

    public void SetMinorVersion(int value)
    {
      this.minorVersion = value;
    }

    public void SetPropsRevisionGUID(string value)
    {
      this.propsRevisionGUID = value;
    }
    
    public string GetFileVersionInfo()
    {
      return this.fileVersionInfo;
    }

    public void SetPropsVaultGUID(string value)
    {
      this.propsVaultGUID = value;
    }

    public void SetReferenceZonesOn(bool value)
    {
      this.referenceZonesOn = value;
    }

    public void SetReferenceZoneStyle(TSheetReferenceZoneStyle value)
    {
      this.referenceZoneStyle = value;
    }

    public void SetReleaseItemGUID(string value)
    {
      this.releaseItemGUID = value;
    }

    public void SetReleaseVaultGUID(string value)
    {
      this.releaseVaultGUID = value;
    }

    public void SetSheetNumberSpaceSize(int value)
    {
      this.sheetNumberSpaceSize = value;
    }

    public void SetSheetStyle(TSheetStyle value)
    {
      this.sheetStyle = value;
    }

    public void SetShowTemplateGraphics(bool value)
    {
      this.showTemplateGraphics = value;
    }

    public void SetSnapGridOn(bool value)
    {
      this.snapGridOn = value;
    }

    public void SetSnapGridSize(int value)
    {
      this.snapGridSize = value;
    }

    public void SetSystemFont(int value)
    {
      this.systemFont = value;
    }

    public void SetTemplateFileName(string value)
    {
      this.templateFileName = value;
    }

    public void SetTemplateItemGUID(string value)
    {
      this.templateItemGUID = value;
    }

    public void SetTemplateRevisionGUID(string value)
    {
      this.templateRevisionGUID = value;
    }

    public void SetTemplateRevisionHRID(string value)
    {
      this.templateRevisionHRID = value;
    }

    public void SetTemplateVaultGUID(string value)
    {
      this.templateVaultGUID = value;
    }

    public void SetTemplateVaultHRID(string value)
    {
      this.templateVaultHRID = value;
    }

    public void SetTitleBlockOn(bool value)
    {
      this.titleBlockOn = value;
    }

    public void SetUseCustomSheet(bool value)
    {
      this.useCustomSheet = value;
    }

    public void SetVisibleGridOn(bool value)
    {
      this.visibleGridOn = value;
    }

    public void SetVisibleGridSize(int value)
    {
      this.visibleGridSize = value;
    }

    public void SetWorkspaceOrientation(TSheetOrientation value)
    {
      this.workspaceOrientation = value;
    }

    /// <summary>
    /// Flags the sheet's system font id for saving in the font table before the base class flags
    /// its own fonts.
    /// </summary>
    public override void MarkFontEntryInFontTable()
    {
      SchDataFontManager.Instance.SetSaveFlag(this.systemFont);
      base.MarkFontEntryInFontTable();
    }

    /// <summary>
    /// After the base copy, and only when the target is a document, this copies pin visibility and
    /// the three release and revision GUIDs. Grid, border, template and sheet-size fields stay as
    /// they were on the target.
    /// </summary>
    public override void CopyFieldsTo(ISchDataObject dataObject)
    {
      base.CopyFieldsTo(dataObject);
      if (!(dataObject is ISchDataDocument document))
        return;
      document.SetShowHiddenPins(showHiddenPins);
      document.SetReleaseVaultGUID(releaseVaultGUID);
      document.SetReleaseItemGUID(releaseItemGUID);
      document.SetItemRevisionGUID(itemRevisionGUID);
    }

    public override void SetDefault(TUnitSystem unit)
    {
      base.SetDefault(unit);
      this.snapGridSize = 1000000;
      this.visibleGridSize = 1000000;
      this.hotSpotGridSize = 400000;
      this.snapGridOn = true;
      this.visibleGridOn = true;
      this.hotSpotGridOn = true;
      this.showHiddenPins = false;
      // The display unit comes from the user preference. An imperial unit system overrides it,
      // along with all three grid sizes.
      this.displayUnit = Preferences.Preferences.Instance.Get_DefaultUnit();
      if (unit == TUnitSystem.eImperial)
      {
        this.displayUnit = TUnit.eImperial;
        this.snapGridSize = 1968504;
        this.visibleGridSize = 393701;
        this.hotSpotGridSize = 787402;
      }
      this.documentBorderStyle = TSheetDocumentBorderStyle.eSheetDocumentBorderStyleAnsi;
      this.sheetStyle = TSheetStyle.eSheet_A4;
      this.useCustomSheet = false;
      // Custom sheet sizes and the margin are looked up per unit system, so metric and imperial
      // documents get different defaults.
      this.customX = Consts.cDefaultCustomSizeX_Sheet[unit];
      this.customY = Consts.cDefaultCustomSizeY_Sheet[unit];
      this.customMarginWidth = Consts.cDefaultCustomMarginWidth[unit];
      this.showTemplateGraphics = false;
      this.templateFileName = string.Empty;
      this.borderOn = true;
      this.referenceZonesOn = true;
      this.referenceZoneStyle = TSheetReferenceZoneStyle.eReferenceZoneStyle_Quartz;
      this.titleBlockOn = true;
      this.sheetNumberSpaceSize = 12;
      this.workspaceOrientation = TSheetOrientation.eLandscape;
      this.systemFont = SchDataFontManager.Instance.GetDefaultHorizontalSysFontId();
      this.customXZones = 600000;
      this.customYZones = 400000;
      this.releaseVaultGUID = string.Empty;
      this.releaseItemGUID = string.Empty;
      this.itemRevisionGUID = string.Empty;
      // Border and area colours come from the colour preferences in force at the time of the call.
      this.SetColor(SchDataColorPreferences.Instance.GetSheetBorder());
      this.SetAreaColor(SchDataColorPreferences.Instance.GetSheetArea());
    }

    /// <summary>
    /// Draws ids until one is not already a key in the id map. The loop ends only when SchDataUtils
    /// produces an unused id.
    /// </summary>
    public virtual string GenerateUniqueId()
    {
      string uniqueId;
      do
      {
        uniqueId = SchDataUtils.GenerateNewUniqueId();
      }
      while (this.handledObjectList.ContainsKey(uniqueId));
      return uniqueId;
    }


    /// <summary>
    /// Self-registration is skipped, and an object already registered as this exact instance is
    /// left alone. Otherwise its id is repaired if needed, the object is stored under that id, and
    /// its id is marked locked. RemoveObject clears the lock again.
    /// </summary>
    public void AddObject(SchDataObject obj)
    {
      if (obj == this)
        return;
      if (!this.IsHandledObject(obj))
      {
        this.FixObjectUniqueIdIfRequired(obj);
        this.AddObjectInternal(obj);
        obj.SetIsUniqueIdLocked(true);
      }
    }

    /// <summary>
    /// An id is replaced when it is empty, equals "$$$", or is held by a different registered
    /// object. The one exception: on a sheet, designator and component managers keep a clashing id,
    /// and the indexer in AddObjectInternal then replaces the earlier entry under that id. Example:
    /// a component manager arriving with an id that is already taken keeps it on a sheet, but gets
    /// a new one on any other document type.
    /// </summary>
    protected virtual void FixObjectUniqueIdIfRequired(ISchDataObject obj)
    {
      bool needsNewId = false;
      string uniqueId = obj.GetUniqueId();
      if (uniqueId.Length == 0 || uniqueId == "$$$")
        needsNewId = true;
      else if (!this.IsIdUnique(uniqueId, obj))
      {
        if (this.GetObjectID() != TObjectId.eSheet || !obj.GetObjectID().OneOf<TObjectId>(TObjectId.eObjectId_SchDesignatorManager, TObjectId.eObjectId_SchComponentManager))
          needsNewId = true;
      }
      if (!needsNewId)
        return;
      string oldUniqueId = obj.GetUniqueId();
      string newUniqueId = this.GenerateUniqueId();
      obj.SetUniqueId(newUniqueId);
      this.RecordObjectUniqueIdChange(obj, oldUniqueId);
    }

    /// <summary>
    /// Hook called after an id has been replaced. The object already carries its new id, and
    /// oldUniqueId holds the previous one. The base version does nothing.
    /// </summary>
    protected virtual void RecordObjectUniqueIdChange(ISchDataObject obj, string oldUniqueId)
    {
    }

    private void AddObjectInternal(ISchDataObject obj)
    {
      // Indexer assignment overwrites any entry already stored under the same id rather than
      // throwing.
      this.handledObjectList[obj.GetUniqueId()] = obj;
    }


    /// <summary>
    /// Only the exact registered instance is removed. A different object that merely shares the id
    /// leaves the map untouched. The id lock is released after removal.
    /// </summary>
    public void RemoveObject(SchDataObject obj)
    {
      if (obj == this)
        return;
      if (this.IsHandledObject(obj))
      {
        this.RemoveObject(obj.GetUniqueId());
        obj.SetIsUniqueIdLocked(false);
      }
    }

    /// <summary>
    /// Overridable step for removals. The base version simply drops the key from the id map.
    /// </summary>
    protected virtual void RemoveObject(string uniqueId)
    {
      this.RemoveObjectInternal(uniqueId);
    }

    private void RemoveObjectInternal(string uniqueId)
    {
      // Removing a key that is absent just returns false, so an id that is no longer registered
      // has no effect.
      this.handledObjectList.Remove(uniqueId);
    }

    private bool IsHandledObject(ISchDataObject obj)
    {
      string uniqueId = obj.GetUniqueId();
      // An empty id never counts as handled. The reference comparison means an equal but distinct
      // object is not treated as registered.
      return uniqueId.Length != 0 && this.handledObjectList.TryGetValue(uniqueId, out ISchDataObject handledObject) && (object) obj == (object) handledObject;
    }

    /// <summary>
    /// Re-keys an object after its id changed. The object is first stored under its current id,
    /// then the entry under oldUniqueId is dropped.
    /// </summary>
    public void UpdateHandle(ISchDataObject obj, string oldUniqueId)
    {
      this.AddObjectInternal(obj);
      this.RemoveObjectInternal(oldUniqueId);
    }

    public ISchDataObject GetObjectByUniqueId(string value)
    {
      // Returns null when no object is registered under the id.
      this.handledObjectList.TryGetValue(value, out ISchDataObject schDataObject);
      return schDataObject;
    }

    public bool IsIdUnique(string value, ISchDataObject obj)
    {
      ISchDataObject byUniqueId = this.GetObjectByUniqueId(value);
      // An id counts as unique for obj when nobody holds it or obj itself does, so re-checking an
      // object against its own id succeeds.
      return byUniqueId == null || (object) obj == (object) byUniqueId;
    }


    public void RecreateHandles()
    {
      this.DestroyChildHandles();
      this.CreateChildHandles();
    }

    public override void SetHandle(string value)
    {
      // A null or empty handle is replaced with a freshly generated id that is not already in the
      // id map.
      value = string.IsNullOrEmpty(value) ? this.GenerateUniqueId() : value;
      base.SetHandle(value);
    }

    public ISchDataObjectDefinition GetOrCreateObjectDefinition(
      ISchDataComponent component,
      bool forceRotation,
      bool needsCorrection)
    {
      // Builds an ownerless candidate from the component, then looks for an equal definition in
      // the set. If one exists, that instance is returned and the candidate is discarded.
      // Otherwise the candidate is stored and returned, so components with equal definitions share
      // one object.
      SchDataObjectDefinition objectDefinition = new SchDataObjectDefinition((ISch_BasicContainer) null, TObjectId.eObjectDefinition);
      objectDefinition.FillDataObjectDefinition(component, forceRotation, needsCorrection);
      ISchDataObjectDefinition targetObjectDefinition;
      if (!this.objectsDefinitions.TryGetValue(objectDefinition, out targetObjectDefinition))
      {
        this.objectsDefinitions.Add(objectDefinition);
        targetObjectDefinition = objectDefinition;
      }
      return targetObjectDefinition;
    }

    public void AddObjectDefinition(ISchDataObjectDefinition objectDefinition)
    {
      // Uses the set's equality, so adding a definition equal to one already held has no effect.
      this.objectsDefinitions.Add(objectDefinition);
    }

    public ISchDataObjectDefinition GetObjectDefinition(string definitionId)
    {
      // Linear search that matches DefinitionId ignoring case. Returns null when nothing matches.
      return this.objectsDefinitions.FirstOrDefault<ISchDataObjectDefinition>(d => d.DefinitionId.Equals(definitionId, StringComparison.OrdinalIgnoreCase));
    }

    private void RemoveUnnecessaryDefinitions()
    {
      // Collects the definition ids referenced by every definition container at sheet depth, then
      // drops each stored definition whose id is not among them. The comparison is an exact,
      // case-sensitive string match.
      HashSet<string> existingDefinitions = new HashSet<string>();
      SchDataIterator schDataIterator = new SchDataIterator((ISchDataObject) this);
      schDataIterator.SetDepth(TLookupDepth.eLookupSheet);
      foreach (ISchDataObjectDefinitionContainer definitionContainer in ((IEnumerable<ISchDataObject>) schDataIterator).Where<ISchDataObject>(o => o is ISchDataObjectDefinitionContainer).Cast<ISchDataObjectDefinitionContainer>())
        existingDefinitions.Add(definitionContainer.ObjectDefinitionId);
      this.objectsDefinitions.RemoveWhere(d => !existingDefinitions.Contains(d.DefinitionId));
    }

    public void FillDefinitionListForSave(ISchDataObjectList list)
    {
      // Pruning first keeps definitions that no object references out of the saved list.
      this.RemoveUnnecessaryDefinitions();
      foreach (ISchDataObjectDefinition objectDefinition in this.objectsDefinitions)
        objectDefinition.AddToDefinitionListForSave(list);
    }

    public void SetImportStatus(ImportStatus importStatus)
    {
      this.ImportStatus = importStatus;
    }
  }
}
