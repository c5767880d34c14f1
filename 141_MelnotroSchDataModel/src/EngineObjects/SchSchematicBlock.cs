/*
 * Engine-side wrapper for a schematic block (a reuse block), delegating almost all state to a
 * SchDataSchematicBlock data object and owning one designator as its only field object. Geometry
 * comes from the data object's location and corner, which are refitted around the contained
 * graphical objects after each rotation or mirror. The designator is then re-placed at the
 * rectangle's left/top. The same parameter keys drive SetFromParameters and AddFieldsToHash.
 * Reuse-block identifiers, document file-name mappings, power-object renames and server parameter
 * names live in the data object. PreProcess_Import_FromUser and PostProcess_Import_FromUser are a
 * pair: the first snapshots revision identifiers and the second compares against that snapshot to
 * decide whether to pull an update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Editor;
using Basic;
using Rt_Schematic;
using RT_SchDataModel;
using rt_basic;
using SCHInterfaces;
using TMelnotroGuid = System.String;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// A parametrized group that implements both the engine and the reuse-block interfaces over one
    /// data object, so each getter/setter pair reads and writes the same underlying fields.
    /// </summary>
    public class SchSchematicBlock : SchParametrizedGroup, ISch_SchematicBlock, ISchSchematicBlock, IDesignatorOwner,
        ISchReuseBlockImplementation, ISch_ReuseBlockImplementation, ISchematicReuseBlock
    {
        /// <summary>
        /// Assigned once in the constructor, so it is never null afterwards; HasFieldObjects relies
        /// on that by always returning true.
        /// </summary>
        private readonly SchDesignator designator;
        
        /// <summary>
        /// Typed view of the data object; every GetState_/SetState_ accessor below is a thin
        /// pass-through to it or to its ReuseBlockInfo.
        /// </summary>
        private SchDataSchematicBlock DataObject { get; }

        public SchSchematicBlock(SchDataSchematicBlock dataObject):
            base(dataObject)
        {
            // When the argument is null, falls back to whatever data object the SchContainer base
            // holds, cast to SchDataSchematicBlock; one of the two must be a schematic block,
            // because the next statement dereferences DataObject.
            DataObject = dataObject ?? (((SchContainer)this).DataObject as SchDataSchematicBlock);
            // Reuses the engine designator already owning the data designator when there is one,
            // and only creates a new SchDesignator otherwise, so a data designator is not wrapped
            // twice.
            designator = DataObject.GetDesignator().GetOwner() as SchDesignator
                ?? SchDesignator.Create(DataObject.GetDesignator());
        }
        
        /// <summary>
        /// Construction and Init are split so that the virtual Init, and the SetState_Default it
        /// triggers, run only after the constructor has set DataObject and designator.
        /// </summary>
        public static SchSchematicBlock Create(SchDataSchematicBlock dataObject)
        {
            var res = new SchSchematicBlock(dataObject);
            res.Init();
            return res;
        }
        
        /// <summary>
        /// Routes base-class instance creation through Create so those copies are initialised too;
        /// a non-matching argument becomes null and takes the constructor's fallback.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataSchematicBlock);
        }

        /// <inheritdoc/>
        protected override void Init()
        {
            base.Init();
            // Passes isNewObject as true and CreatedByDataObject as the by-data-object flag; when
            // that flag is set, the override below stops after the base call and keeps the
            // designator as loaded.
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }
        
        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            // MainFilePath is held on this engine object rather than in the data object, so it has
            // to be copied here explicitly; the pattern match skips targets of any other type.
            base.CopyFieldsTo(container);
            if (container is SchSchematicBlock { } schSchematicBlockObject)
                schSchematicBlockObject.MainFilePath = MainFilePath;
        }
        
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit | makes every Process call run even after an earlier one
            // returned true, and the result is true if any of them did. Corner.X and Corner.Y read
            // Corner into a local, change one coordinate and assign the whole value back through
            // the setter. The keys match those written by AddFieldsToHash.
            return base.SetFromParameters(parameters)
                | parameters.Process("BlockDescription", (string v) => DataObject.ReuseBlockInfo.BlockDescription = v)
                | parameters.Process("Corner.X", (int v) => { var tlocation = DataObject.Corner; tlocation.X = v; DataObject.Corner = tlocation; })
                | parameters.Process("Corner.Y", (int v) => { var tlocation = DataObject.Corner; tlocation.Y = v; DataObject.Corner = tlocation; })
                | parameters.Process("LineWidth", (int v) => DataObject.LineWidth = (TSize)v)
                | parameters.Process("LineStyle", (int v) => SetState_LineStyle((TLineStyle)v))
                | parameters.Process("Orientation", (int v) => DataObject.Orientation = (TRotationBy90)v)
                | parameters.Process("AreaColor", new Action<uint>(DataObject.SetAreaColor))
                | parameters.Process("IsSolid", (bool v) => DataObject.IsSolid = v)
                | parameters.Process("Transparent", (bool v) => DataObject.Transparent = v)
                | parameters.Process("DesignItemId", (string v) => DataObject.DesignItemId = v)
                | parameters.Process("BlockVaultGUID", (string v) => DataObject.ReuseBlockInfo.BlockVaultGuid = v)
                | parameters.Process("BlockItemGUID", (string v) => DataObject.ReuseBlockInfo.BlockItemGuid = v)
                | parameters.Process("BlockItemRevisionGUID", (string v) => DataObject.ReuseBlockInfo.BlockItemRevisionGuid = v)
                | parameters.Process("SchSnippetVaultGUID", (string v) => DataObject.ReuseBlockInfo.SchSnippetVaultGuid = v)
                | parameters.Process("SchSnippetItemGUID", (string v) => DataObject.ReuseBlockInfo.SchSnippetItemGuid = v)
                | parameters.Process("SchSnippetItemRevisionGUID", (string v) => DataObject.ReuseBlockInfo.SchSnippetItemRevisionGuid = v)
                | parameters.Process("PcbSnippetVaultGUID", (string v) => DataObject.ReuseBlockInfo.PcbSnippetVaultGuid = v)
                | parameters.Process("PcbSnippetItemGUID", (string v) => DataObject.ReuseBlockInfo.PcbSnippetItemGuid = v)
                | parameters.Process("PcbSnippetItemRevisionGUID", (string v) => DataObject.ReuseBlockInfo.PcbSnippetItemRevisionGuid = v);
        }

        /// <summary>
        /// Location1 is the data object's location and Location2 its corner, taken as stored
        /// without reordering; CalculateSize is what orders them via ConvertToPositiveSlope.
        /// </summary>
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            return new TCoordRect { Location1 = DataObject.GetLocation(), Location2 = DataObject.Corner };
        }

        public override bool CanDragWires() => true;

        /// <summary>
        /// Appends this block's fields after the base fields, using the same key names
        /// SetFromParameters reads, with enums written as their int values.
        /// </summary>
        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);
            this.AddFieldToHash(parameters, "BlockDescription", DataObject.ReuseBlockInfo.BlockDescription);
            this.AddFieldToHash(parameters, "Corner.X", DataObject.Corner.X);
            this.AddFieldToHash(parameters, "Corner.Y", DataObject.Corner.Y);
            this.AddFieldToHash(parameters, "IsSolid", DataObject.IsSolid);
            this.AddFieldToHash(parameters, "Transparent", DataObject.Transparent);
            this.AddFieldToHash(parameters, "LineWidth", (int)DataObject.LineWidth);
            this.AddFieldToHash(parameters, "LineStyle", (int)DataObject.LineStyle);
            this.AddFieldToHash(parameters, "Orientation", (int)DataObject.Orientation);
            this.AddFieldToHash(parameters, "DesignItemId", DataObject.DesignItemId);
            this.AddFieldToHash(parameters, "BlockVaultGUID", DataObject.ReuseBlockInfo.BlockVaultGuid);
            this.AddFieldToHash(parameters, "BlockItemGUID", DataObject.ReuseBlockInfo.BlockItemGuid);
            this.AddFieldToHash(parameters, "BlockItemRevisionGUID", DataObject.ReuseBlockInfo.BlockItemRevisionGuid);
            this.AddFieldToHash(parameters, "SchSnippetVaultGUID", DataObject.ReuseBlockInfo.SchSnippetVaultGuid);
            this.AddFieldToHash(parameters, "SchSnippetItemGUID", DataObject.ReuseBlockInfo.SchSnippetItemGuid);
            this.AddFieldToHash(parameters, "SchSnippetItemRevisionGUID", DataObject.ReuseBlockInfo.SchSnippetItemRevisionGuid);
            this.AddFieldToHash(parameters, "PcbSnippetVaultGUID", DataObject.ReuseBlockInfo.PcbSnippetVaultGuid);
            this.AddFieldToHash(parameters, "PcbSnippetItemGUID", DataObject.ReuseBlockInfo.PcbSnippetItemGuid);
            this.AddFieldToHash(parameters, "PcbSnippetItemRevisionGUID", DataObject.ReuseBlockInfo.PcbSnippetItemRevisionGuid);
        }

        public override TObjectId GetState_ObjectId() => TObjectId.eSchematicBlock;

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            // The base defaults run in both cases; only the designator-specific setup below is
            // skipped for objects built from a data object.
            base.SetState_Default(unit, isNewObject, byDataObject);

            if (byDataObject)
                return;

            // Object default settings.
            designator.SetState_Default(unit, false, false);
            SetOwnerContainerForFieldObjects();

            ResetDesignatorPosition();
        }

        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            // The designator is the only field object this block reports.
            list.Add(designator);
        }

        protected override bool HasFieldObjects()
        {
            return true;
        }

        /// <summary>
        /// Does nothing when the designator's autoposition is off, so a manually placed designator
        /// keeps its position. Otherwise it puts the designator at the left/top of the block's own
        /// rectangle and forces rotation 0, then refreshes the font for that orientation.
        /// </summary>
        public void ResetDesignatorPosition()
        {
            if (!designator.GetState_Autoposition())
                return;

            TCoordRect boundRect = GetState_OwnBoundingRectangle();
            designator.MoveToXY(boundRect.Left, boundRect.Top);

            designator.SetState_Orientation(TRotationBy90.eRotate0);
            designator.UpDateFontFromOrientation();
        }

        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
        }

        public override void SetState_xSizeySize()
        {
            // Keeps the designator's size in step with the block's.
            base.SetState_xSizeySize();
            designator.SetState_xSizeySize();
        }

        public override void InvalidateTextRect()
        {
            // The designator's cached text rectangle is invalidated before the block's own.
            designator.InvalidateTextRect();
            base.InvalidateTextRect();
        }

        /// <summary>
        /// Rotates the stored orientation, then every spatial child and the designator, all about
        /// the same center. Afterwards CalculateSize refits location and corner to the rotated
        /// children, and only then is the designator repositioned against the new rectangle.
        /// </summary>
        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            // Main object.
            var orientation = DataObject.Orientation;
            DataObject.Orientation = orientation.RotateLeft(rotateBy);

            // Field objects.
            foreach (var obj in GetSpatialIterator().GetObjects<IGraphicalObject>())
            {
                obj.RotateBy90(centerLocation, rotateBy);
            }

            // The designator is rotated separately from the loop above, which walks the spatial
            // iterator.
            designator.RotateBy90(centerLocation, rotateBy);
            
            CalculateSize();
            ResetDesignatorPosition();
        }

        /// <summary>
        /// Unlike RotateBy90, this leaves the stored orientation unchanged and only reflects the
        /// children and the designator before refitting the frame.
        /// </summary>
        public override void Mirror(TLocation axisLocation)
        {
            // Field objects.
            foreach (var obj in GetSpatialIterator().GetObjects<IGraphicalObject>())
            {
                obj.Mirror(axisLocation);
            }

            designator.Mirror(axisLocation);
            
            CalculateSize();
            ResetDesignatorPosition();
        }

        /// <summary>
        /// Starts from the sentinel DefaultMaxMinRect and grows it to enclose the full bounding
        /// rectangle of each contained object flagged as a schematic-block object. Each object's
        /// cached bounds are invalidated first, so rectangles changed by the preceding rotate or
        /// mirror are recomputed.
        /// </summary>
        private void CalculateSize()
        {
            var boundRect = RtSchematicExt.DefaultMaxMinRect;
            SchIterator iterator = new SchIterator(this, SchDataConsts.SpatialObjectSet);
            foreach (ISch_GraphicalObject graphicalObject in iterator.GetObjects<ISch_GraphicalObject>().Where(g => ((IGraphicalObject)g).GetState_IsSchematicBlockObject()))
            {
                ((IGraphicalObject)graphicalObject).InvalidateBoundsRect(true);
                TCoordRect ownBoundRect = graphicalObject.BoundingRectangle_Full();
                // A rectangle equal to the accumulated one adds nothing, so the union is skipped.
                if (!GeometryUtils.RectangleEqualRectangle(ownBoundRect, boundRect)) 
                    boundRect = GeometryUtils.EnclosingRectangle(ownBoundRect, boundRect);
            }

            // Still equal to the sentinel means no qualifying object was found. In that case only
            // the corner is set, offset by a fixed amount from the sentinel's left and bottom, and
            // the location is left as it was.
            if (GeometryUtils.RectangleEqualRectangle(boundRect, RtSchematicExt.DefaultMaxMinRect))
            {
                SetState_Corner(new TLocation()
                {
                    X = boundRect.Left + 1000000,
                    Y = boundRect.Bottom + 1000000
                });
            }
            else
            {
                // Orders the two corners consistently before they are stored. The negated visible
                // grid size is passed to DeflateRect so the rectangle is widened around the
                // children rather than shrunk.
                GeometryUtils.ConvertToPositiveSlope(ref boundRect.Location1, ref boundRect.Location2);
                boundRect = GeometryUtils.DeflateRect(boundRect, -GetOwnerDocumentExt().GetState_VisibleGridSize());
                SetState_Location(boundRect.Location1);
                SetState_Corner(boundRect.Location2);
            }
        }

        /// <summary>
        /// The block is identified by its designator text, which CalculateAndSetNewReuseBlockName
        /// may rewrite.
        /// </summary>
        public override string GetState_IdentifierString()
        {
            return designator.GetState_Text();
        }

        public void SetState_Corner(TLocation value)
        {
            DataObject.Corner = value;
        }

        public void SetState_LineStyle(TLineStyle value)
        {
            DataObject.LineStyle = value;
        }

        public void SetState_LineWidth(TSize value)
        {
            DataObject.LineWidth = value;
        }

        /// <summary>
        /// Works out the step from the current orientation to value with RotateRight; RotateBy90
        /// later applies that step to the stored orientation with RotateLeft.
        /// </summary>
        public void SetState_Orientation(TRotationBy90 value)
        {
            TRotationBy90 relativeRotation = value.RotateRight(DataObject.Orientation);

            TLocation location = GetState_Location();
            TLocation corner = GetState_Corner();

            // The center of the current rectangle is snapped to the snap grid when the owner
            // document has snapping on; with no document, or snapping off, 0 is passed.
            TLocation centerLocation = GeometryUtils.CalculateCenterLocation(location, corner,
                GetOwnerDocumentExt() is { } doc && doc.GetState_SnapGridOn() ? doc.GetState_SnapGridSize() : 0);
            // Rotating both corners about that center gives the rectangle's footprint after the
            // turn, without moving anything yet.
            location = GeometryUtils.RotateLocation(centerLocation, relativeRotation, location);
            corner = GeometryUtils.RotateLocation(centerLocation, relativeRotation, corner);

            // The footprint's minimum X and minimum Y become the pivot. For example, rotated
            // corners (400, 100) and (200, 300) give the pivot (200, 100).
            centerLocation = new TLocation
            {
                X = Math.Min(location.X, corner.X),
                Y = Math.Min(location.Y, corner.Y)
            };
            // The block is rotated about the pivot and then moved to it, so the turned block is
            // anchored at the footprint's minimum corner.
            RotateBy90(centerLocation, relativeRotation);
            MoveToXY(centerLocation.X, centerLocation.Y);
        }

        public void SetState_IsSolid(bool value)
        {
            DataObject.IsSolid = value;
        }

        public void SetState_Transparent(bool value)
        {
            DataObject.Transparent = value;
        }

        /// <summary>
        /// SetState_VaultGUID, SetState_ItemGUID and SetState_RevisionGUID write the same fields as
        /// SetState_BlockVaultGUID, SetState_BlockItemGUID and SetState_BlockItemRevisionGUID; the
        /// getters below are paired the same way.
        /// </summary>
        public void SetState_VaultGUID(string value)
        {
            DataObject.ReuseBlockInfo.BlockVaultGuid = value;
        }

        public void SetState_ItemGUID(string value)
        {
            DataObject.ReuseBlockInfo.BlockItemGuid = value;
        }

        public void SetState_RevisionGUID(string value)
        {
            DataObject.ReuseBlockInfo.BlockItemRevisionGuid = value;
        }

        public void SetState_DesignItemId(string value)
        {
            DataObject.DesignItemId = value;
        }

        public void SetState_BlockDescription(string value)
        {
            DataObject.ReuseBlockInfo.BlockDescription = value;
        }

        public void SetState_BlockName(string value)
        {
            DataObject.BlockName = value;
        }

        public void SetState_BlockServerName(string value)
        {
            DataObject.ReuseBlockInfo.BlockServerName = value;
        }

        public void SetState_BlockVaultGUID(string value)
        {
            DataObject.ReuseBlockInfo.BlockVaultGuid = value;
        }

        public void SetState_BlockItemGUID(string value)
        {
            DataObject.ReuseBlockInfo.BlockItemGuid = value;
        }

        public void SetState_BlockItemRevisionGUID(string value)
        {
            DataObject.ReuseBlockInfo.BlockItemRevisionGuid = value;
        }

        public void SetState_SchSnippetVaultGUID(string value)
        {
            DataObject.ReuseBlockInfo.SchSnippetVaultGuid = value;
        }

        public void SetState_SchSnippetItemGUID(string value)
        {
            DataObject.ReuseBlockInfo.SchSnippetItemGuid = value;
        }

        public void SetState_SchSnippetItemRevisionGUID(string value)
        {
            DataObject.ReuseBlockInfo.SchSnippetItemRevisionGuid = value;
        }

        public void SetState_PcbSnippetVaultGUID(string value)
        {
            DataObject.ReuseBlockInfo.PcbSnippetVaultGuid = value;
        }

        public void SetState_PcbSnippetItemGUID(string value)
        {
            DataObject.ReuseBlockInfo.PcbSnippetItemGuid = value;
        }

        public void SetState_PcbSnippetItemRevisionGUID(string value)
        {
            DataObject.ReuseBlockInfo.PcbSnippetItemRevisionGuid = value;
        }

        public TLocation GetState_Corner()
        {
            return DataObject.Corner;
        }

        public TLineStyle GetState_LineStyle()
        {
            return DataObject.LineStyle;
        }

        public TSize GetState_LineWidth()
        {
            return DataObject.LineWidth;
        }

        public TRotationBy90 GetState_Orientation()
        {
            return DataObject.Orientation;
        }

        public bool GetState_IsSolid()
        {
            return DataObject.IsSolid;
        }

        public bool GetState_Transparent()
        {
            return DataObject.Transparent;
        }

        public string GetState_VaultGUID()
        {
            return DataObject.ReuseBlockInfo.BlockVaultGuid;
        }

        public string GetState_ItemGUID()
        {
            return DataObject.ReuseBlockInfo.BlockItemGuid;
        }

        public string GetState_RevisionGUID()
        {
            return DataObject.ReuseBlockInfo.BlockItemRevisionGuid;
        }

        public string GetState_DesignItemId()
        {
            return DataObject.DesignItemId;
        }

        public IDesignator GetState_Designator()
        {
            return designator;
        }

        public string GetState_BlockDescription()
        {
            return DataObject.ReuseBlockInfo.BlockDescription;
        }

        public string GetState_BlockName()
        {
            return DataObject.BlockName;
        }

        public string GetState_BlockServerName()
        {
            return DataObject.ReuseBlockInfo.BlockServerName;
        }

        public string GetState_BlockVaultGUID()
        {
            return DataObject.ReuseBlockInfo.BlockVaultGuid;
        }

        public string GetState_BlockItemGUID()
        {
            return DataObject.ReuseBlockInfo.BlockItemGuid;
        }

        public string GetState_BlockItemRevisionGUID()
        {
            return DataObject.ReuseBlockInfo.BlockItemRevisionGuid;
        }

        public string GetState_SchSnippetVaultGUID()
        {
            return DataObject.ReuseBlockInfo.SchSnippetVaultGuid;
        }

        public string GetState_SchSnippetItemGUID()
        {
            return DataObject.ReuseBlockInfo.SchSnippetItemGuid;
        }

        public string GetState_SchSnippetItemRevisionGUID()
        {
            return DataObject.ReuseBlockInfo.SchSnippetItemRevisionGuid;
        }

        public string GetState_PcbSnippetVaultGUID()
        {
            return DataObject.ReuseBlockInfo.PcbSnippetVaultGuid;
        }

        public string GetState_PcbSnippetItemGUID()
        {
            return DataObject.ReuseBlockInfo.PcbSnippetItemGuid;
        }

        public string GetState_PcbSnippetItemRevisionGUID()
        {
            return DataObject.ReuseBlockInfo.PcbSnippetItemRevisionGuid;
        }

        public void AddDocumentFileNameMapping(string originalDocFileName, string mappedDocFileName)
        {
            // Adds a mapping only when the original name is not yet present, so the first mapping
            // recorded for a name wins and later ones are ignored rather than overwriting it or
            // throwing.
            if (!DataObject.ReuseBlockInfo.DocsFileNamesMappings.ContainsKey(originalDocFileName)) DataObject.ReuseBlockInfo.DocsFileNamesMappings.Add(originalDocFileName, mappedDocFileName);
        }

        public void ClearDocumentFileNameMapping()
        {
            DataObject.ReuseBlockInfo.DocsFileNamesMappings.Clear();
        }

        public void CalculateAndSetNewReuseBlockName()
        {
            // Passes no set of used names, leaving the choice of a usable name entirely to the
            // external data access service.
            CalculateAndSetNewReuseBlockName(null);
        }
        
        public void ClearServerParametersNames()
        {
            DataObject.ServerParametersNames.Clear();
        }

        public void AddServerParameterName(string paramName)
        {
            // These names mark parameters as read-only (see IsParameterReadOnly) and are removed
            // again in RemoveParameter.
            DataObject.ServerParametersNames.Add(paramName);
        }

        public bool IsServerParameterName(string paramName)
        {
            return DataObject.ServerParametersNames.Contains(paramName);
        }

        public ISch_Designator GetState_SchDesignator()
        {
           return designator;
        }
        
        public string GetState_SourceLibraryName()
        {
            return DataObject.SourceLibraryName;
        }

        public void SetRevisionFileMappings(string value)
        {
            // The whole mapping set is passed as one string for ReuseBlockInfo to parse.
            DataObject.ReuseBlockInfo.SetRevisionFileMappingsAsString(value);
        }

        public bool GetState_DesignatorLocked()
        {
            return DataObject.DesignatorLocked;
        }

        public void SetState_DesignatorLocked(bool value)
        {
            DataObject.DesignatorLocked = value;
        }

        public void ResetDesignator()
        {
        }

        /// <summary>
        /// Snapshot taken by PreProcess_Import_FromUser and compared in
        /// PostProcess_Import_FromUser; if the pre-step did not run, the comparison is against
        /// empty strings.
        /// </summary>
        private string saveDesignItemId = string.Empty;
        private string saveBlockRevisionGuid = string.Empty;
        private string saveSchRevisionGuid = string.Empty;

        /// <summary>
        /// Read-only view of the same dictionary that AddDocumentFileNameMapping and
        /// ClearDocumentFileNameMapping change.
        /// </summary>
        public IReadOnlyDictionary<string, string> DocumentFileMapping => DataObject.ReuseBlockInfo.DocsFileNamesMappings;

        /// <summary>
        /// Not stored in the data object, which is why CopyFieldsTo copies it by hand.
        /// </summary>
        public string MainFilePath { get; set; }

        public IReadOnlyList<ISch_PowerObject> PowerObjectsBelongingTo
        {
            get
            {
                // Resolved through the IoC provider and queried again on each read; nothing is
                // cached.
                return IoCProvider.Resolve<IExternalDataAccess>().GetPowerObjectsBelongingTo(this);
            }
        }

        public IReadOnlyDictionary<string, string> PowerObjectsNameMappings => DataObject.PowerObjectsNameMappings;

        public string SetPowerObjectName(string originalName, string newName)
        {
            // The helper decides the final name and whether the mapping should be dropped.
            // Dropping removes the entry for originalName; otherwise the indexer adds or
            // overwrites it. The computed name is returned either way, so callers see the name
            // actually applied.
            newName = ReuseBlockUtils.CalculateNewPowerObjectName(originalName, newName, out bool shouldRemoveReplacement);

            if (shouldRemoveReplacement)
            {
                DataObject.PowerObjectsNameMappings.Remove(originalName);
            }
            else
            {
                DataObject.PowerObjectsNameMappings[originalName] = newName;
            }

            return newName;
        }

        public bool IsParameterReadOnly(string paramName)
        {
            // A parameter is read-only exactly when its name is in the server parameter list, the
            // same test IsServerParameterName makes.
            return DataObject.ServerParametersNames.Contains(paramName);
        }

        public void CalculateAndSetNewReuseBlockName(HashSet<string> usedNames)
        {
            // The current designator text is the starting point; the external service returns a
            // usable name given usedNames, which becomes the new designator text. The text
            // rectangle is then invalidated so it is measured again for the new string.
            string name = designator.GetState_Text();
            var newDesignatorValue = IoCProvider.Resolve<IExternalDataAccess>().GetUsableReuseBlockName(name, usedNames);
            designator.SetState_Text(newDesignatorValue);
            InvalidateTextRect();
        }

        public override void PreProcess_Import_FromUser()
        {
            // Captures the three identifiers before a user import so that PostProcess can tell
            // which of them the import changed.
            saveDesignItemId = GetState_DesignItemId();
            saveBlockRevisionGuid = GetState_BlockItemRevisionGUID();
            saveSchRevisionGuid = GetState_SchSnippetItemRevisionGUID();
        }

        public override void PostProcess_Import_FromUser()
        {
            // Nothing happens unless both the block vault GUID and the block item revision GUID
            // are non-empty.
            if (!string.IsNullOrEmpty(GetState_BlockVaultGUID()) &&
                !string.IsNullOrEmpty(GetState_BlockItemRevisionGUID()))
            {

                // A block revision that is unchanged, compared case-insensitively, means no update
                // is needed, and the method returns before the snippet revision is looked at.
                if (GetState_BlockItemRevisionGUID().Equals(saveBlockRevisionGuid, StringComparison.OrdinalIgnoreCase))
                    return;

                // When the snippet revision did not change it is replaced with null before the
                // call, so only a changed snippet revision is handed to the updater.
                TMelnotroGuid schRevisionGuid = GetState_SchSnippetItemRevisionGUID();

                // no need to update in case they are the same.
                if (string.Equals(schRevisionGuid, saveSchRevisionGuid, StringComparison.OrdinalIgnoreCase))
                    schRevisionGuid = null;

                ReuseBlockUpdater.UpdateFromVault(this, GetState_BlockVaultGUID(), GetState_BlockItemRevisionGUID(), schRevisionGuid);
            }
        }

        /// <summary>
        /// Runs the action on each object of the given object id found by SchIterator inside this
        /// block; the overload below does the same for an object set.
        /// </summary>
        public void ForEachReuseObject<T>(TObjectId objectId, Action<T> action) 
        { 
            foreach(T o in SchIterator.GetObjects<T>(this, objectId)) 
                action(o);
        }

        public void ForEachReuseObject<T>(TObjectSet objectSet, Action<T> action)
        {
            foreach (T o in SchIterator.GetObjects<T>(this, objectSet))
                action(o);
        }

        public void ResetCrossOversArrayForAllReuseWires()
        {
            // Clears the cross-over data of every wire in the wire object set within this block.
            ForEachReuseObject<IWire>(SchDataConsts.WireObjectSet, (IWire wire) => {
                wire.GetState_CrossOversArray().ResetAll();
                });
        }

        public void ResetGeneralFieldsForAllReuseObjects(TObjectSet objectSet)
        {
            // Zeroes both general fields on every graphical object of the given set inside this
            // block.
            ForEachReuseObject<IGraphicalObject>(objectSet, (IGraphicalObject graphicalObject) =>
            {
                graphicalObject.SetState_GeneralField(0);
                graphicalObject.SetState_LongGeneralField(0);
            });
            
        }

        public override void RemoveParameter(ISchParameter parameter)
        {
            base.RemoveParameter(parameter);
            // The name is also dropped from the server parameter names, so a later parameter with
            // the same name is not reported as read-only.
            DataObject.ServerParametersNames.Remove(parameter.GetState_Name());
        }
    }
}
