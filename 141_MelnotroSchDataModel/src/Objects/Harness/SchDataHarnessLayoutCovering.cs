/*
 * Models a covering laid over harness bundles, components and connection points in a layout
 * drawing, together with its designator, comment and library identity strings. Start and end
 * offsets are kept both in drawing units and in physical units. RecalculateOffsets converts
 * between the two using the summed lengths of the covered bundles; after it has run,
 * StartPointDistance and EndPointDistance report values derived from the physical offsets. Import
 * code queues flip and recalculate work through RecalculateOffsetsAfterImportIfNeeded and
 * FlipOffsetsIfNeeded, and that work only runs, with optional workspace messages, on the next
 * RecalculateOffsets call, which then clears it. Covered items are written to a file by type and
 * unique id and rebuilt from those ids on import.
 */
using Melnotro.Sch.DataModel.CoveringPathCalculator;
using Melnotro.Sch.DataModel.CoveringPathCalculator.Legacy;
using Melnotro.Sch.DataModel.EngineObjects.Utils.CoveredItem;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using static Melnotro.Sch.DataModel.EngineObjects.Utils.GeometryUtils;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Edp.Interfaces;
using RT_ClientServerInterface;
using rt_basic;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessLayoutCovering : SchDataGraphicalObject, ISchDataHarnessLayoutCovering
    {
        /// <summary>
        /// Work deferred until the next RecalculateOffsets call; bits are added with |= and the
        /// whole set is reset to None once that call finishes.
        /// </summary>
        [Flags]
        private enum AfterImportActions
        {
            None                 = 0,
            RecalculateOffsets   = 0x0001,
            FlipOffsets          = 0x0002,
            NotifyMessages       = 0x0004
        }

        private ISchDataDesignator designator;
        private ISchDataParameter comment;
        private bool useLibraryName;
        private TComponentKind componentKind;

        /// <summary>
        /// Drawing-unit offsets derived from the physical offsets in RecalculateOffsetsImpl;
        /// StartPointDistance and EndPointDistance return them only while usePhysicalOffsets is
        /// true.
        /// </summary>
        private int         calculatedStartPointDistance;
        private int         calculatedEndPointDistance;
        private bool        usePhysicalOffsets;
        /// <summary>
        /// Set by the offset setters; with a nonzero PhysicalLength it makes the next
        /// RecalculateOffsetsImpl rebuild the physical offsets from the visual ones.
        /// </summary>
        private bool        recalculateOffsets;
        /// <summary>
        /// Set when a bundle is added and forces that rebuild whatever PhysicalLength is; cleared
        /// by RecalculateOffsets and SetDefault.
        /// </summary>
        private bool        forceRecalculateOffsets;
        private AfterImportActions afterImportActions;
        /// <summary>
        /// Stored by FlipOffsetsIfNeeded and read only by IsLegacyPathBackwards; while it is null
        /// no flip is ever detected.
        /// </summary>
        private CoveringPathCalculator.CoveringPathCalculator legacyPathCalculator;

        private string vaultGUID = string.Empty;
        private string itemGUID = string.Empty;
        private string revisionGUID = string.Empty;
        private string designItemId = string.Empty;
        private string sourceLibraryName = string.Empty;
        private string libraryPath = string.Empty;
        private string libReference = string.Empty;
        private string databaseTableName = string.Empty;

        /// <summary>
        /// Designator and comment are created without an owner; the designator starts with the text
        /// "Shield1" and the comment is hidden, and SetDefault leaves both unchanged.
        /// </summary>
        public SchDataHarnessLayoutCovering(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
            CoveredItems = new List<ICoveredItem>();
            designator = new SchDataDesignator(null, TObjectId.eDesignator);
            designator.SetName("Designator");
            designator.SetText("Shield1");
            comment = new SchDataParameter(null, TObjectId.eComment);
            comment.SetName("Comment");
            comment.SetIsHidden(true);
        }

        public List<ICoveredItem> CoveredItems
        {
            get;
        }

        public TSize        Border { get; set; }
        public bool         Transparent { get; set; }
        public byte         Thickness { get; set; }

        public int          Length { get; set; }
        /// <summary>
        /// After a recalculation the getter returns the physical-derived value, so reading straight
        /// after a set can return a different number until RecalculateOffsets runs again; the
        /// setter always writes the visual value and flags it for conversion.
        /// </summary>
        public int          StartPointDistance
        {
            get => usePhysicalOffsets ? calculatedStartPointDistance : VisualStartPointDistance;
            set
            {
                VisualStartPointDistance = value;
                recalculateOffsets = true;
            }
        }

        public int          EndPointDistance
        {
            get => usePhysicalOffsets ? calculatedEndPointDistance : VisualEndPointDistance;
            set
            {
                VisualEndPointDistance = value;
                recalculateOffsets = true;
            }
        }

        public int          VisualStartPointDistance { get; set; }
        public int          VisualEndPointDistance { get; set; }
        /// <summary>
        /// Physical offsets carry the opposite sign to the visual ones; see RecalculateOffsetsImpl
        /// for how they are derived.
        /// </summary>
        public long         PhysicalStartPointDistance { get; set; }
        public long         PhysicalEndPointDistance { get; set; }
        public long         PhysicalLength { get; set; }

        public bool         DesignatorLocked { get; set; }
        public TLocation    DefaultDesignatorPosition { get; set; }
        public THarnessBrush Brush { get; set; }

        public ISchDataDesignator GetDesignator()
        {
            return designator;
        }

        public void SetDesignator(ISchDataDesignator value)
        {
            designator = value;
        }

        public ISchDataParameter GetComment()
        {
            return comment;
        }

        public void SetComment(ISchDataParameter value)
        {
            comment = value;
        }

        public string GetVaultGUID()
        {
            return vaultGUID;
        }

        public void SetVaultGUID(string value)
        {
            vaultGUID = value;
        }

        public string GetItemGUID()
        {
            return itemGUID;
        }

        public void SetItemGUID(string value)
        {
            itemGUID = value;
        }

        public string GetRevisionGUID()
        {
            return revisionGUID;
        }

        public void SetRevisionGUID(string value)
        {
            revisionGUID = value;
        }

        public string GetDesignItemId()
        {
            return designItemId;
        }

        public void SetDesignItemId(string value)
        {
            designItemId = value;
        }

        public string GetSourceLibraryName()
        {
            return sourceLibraryName;
        }

        public void SetSourceLibraryName(string value)
        {
            sourceLibraryName = value;
        }

        public string GetLibraryPath()
        {
            return libraryPath;
        }

        public void SetLibraryPath(string value)
        {
            libraryPath = value;
        }

        public string GetLibReference()
        {
            return libReference;
        }

        public void SetLibReference(string value)
        {
            libReference = value;
        }

        public bool GetUseLibraryName()
        {
            return useLibraryName;
        }

        public void SetUseLibraryName(bool value)
        {
            useLibraryName = value;
        }

        public string GetDatabaseTableName()
        {
            return databaseTableName;
        }

        public void SetDatabaseTableName(string value)
        {
            databaseTableName = value;
        }

        /// <summary>
        /// Covering-specific fields are copied only when the target is also a
        /// SchDataHarnessLayoutCovering; the base class copies the shared fields first.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            if (dataObject is SchDataHarnessLayoutCovering schGeneralObject)
            {
                // The target's list is emptied and refilled with the Clone of each source item,
                // each result cast back to ICoveredItem.
                schGeneralObject.CoveredItems.Clear();
                schGeneralObject.CoveredItems.AddRange(CoveredItems.Select(item => (item as ICloneable).Clone()).Cast<ICoveredItem>());
                schGeneralObject.Border = Border;
                schGeneralObject.Transparent = Transparent;
                schGeneralObject.Thickness = Thickness;
                schGeneralObject.VisualStartPointDistance = VisualStartPointDistance;
                schGeneralObject.VisualEndPointDistance = VisualEndPointDistance;
                schGeneralObject.PhysicalStartPointDistance = PhysicalStartPointDistance;
                schGeneralObject.PhysicalEndPointDistance = PhysicalEndPointDistance;
                schGeneralObject.PhysicalLength = PhysicalLength;
                schGeneralObject.recalculateOffsets = recalculateOffsets;
                schGeneralObject.DesignatorLocked = DesignatorLocked;
                schGeneralObject.Brush = Brush;

                schGeneralObject.SetVaultGUID(GetVaultGUID());
                schGeneralObject.SetItemGUID(GetItemGUID());
                schGeneralObject.SetRevisionGUID(GetRevisionGUID());
                schGeneralObject.SetDesignItemId(GetDesignItemId());
                schGeneralObject.SetSourceLibraryName(GetSourceLibraryName());
                schGeneralObject.SetLibraryPath(GetLibraryPath());
                schGeneralObject.SetLibReference(GetLibReference());
                schGeneralObject.SetUseLibraryName(GetUseLibraryName());
                schGeneralObject.SetDatabaseTableName(GetDatabaseTableName());
                schGeneralObject.DefaultDesignatorPosition = DefaultDesignatorPosition;
                schGeneralObject.SetComponentKind(GetComponentKind());
                schGeneralObject.Length = Length;
            }
        }

        /// <summary>
        /// Dropping the covered items and resetting the offset state makes the getters return the
        /// visual values again, with no conversion pending.
        /// </summary>
        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            CoveredItems.Clear();
            SetAreaColor(0x808080); // Delphi clGray
            SetColor(0x000000); // Delphi clBlack
            Border = TSize.eZeroSize;
            Transparent = true;
            Thickness = 2;
            VisualStartPointDistance = 0;
            VisualEndPointDistance = 0;
            calculatedStartPointDistance = 0;
            calculatedEndPointDistance = 0;
            usePhysicalOffsets = false;
            PhysicalStartPointDistance = 0;
            PhysicalEndPointDistance = 0;
            PhysicalLength = 0;
            recalculateOffsets = false;
            forceRecalculateOffsets = false;
            Brush = THarnessBrush.eBrushSolid;
            componentKind = TComponentKind.eComponentKind_Standard;

            this.vaultGUID = string.Empty;
            this.itemGUID = string.Empty;
            this.revisionGUID = string.Empty;
            this.designItemId = string.Empty;
            this.sourceLibraryName = "*";
            this.libraryPath = "*";
            this.libReference = "*";
            this.useLibraryName = true;
            this.databaseTableName = string.Empty;

            this.DefaultDesignatorPosition = new TLocation { X = int.MinValue, Y = int.MinValue };
        }

        /// <summary>
        /// Designator and comment are yielded after the base's objects, so code walking the field
        /// objects also reaches these two.
        /// </summary>
        public override IEnumerable<ISchDataObject> GetFieldObjects()
        {
            foreach (var value in base.GetFieldObjects())
            {
                yield return value;
            }

            yield return designator;
            yield return comment;
        }

        /// <summary>
        /// A new bundle changes the total bundle length, so this overload forces the next
        /// RecalculateOffsets to rebuild the physical offsets; the component and connection point
        /// overloads leave that flag alone.
        /// </summary>
        public ICoveredItem AddItem(ISchHarnessBundle bundle)
        {
            var covered = new CoveredBundle(this, bundle);
            CoveredItems.Add(covered);
            forceRecalculateOffsets = true;
            return covered;
        }

        public ICoveredItem AddItem(ISchHarnessComponent component, string firstPin, string lastPin)
        {
            var covered = new CoveredComponent(this, component, firstPin, lastPin);
            CoveredItems.Add(covered);
            return covered;
        }

        public ICoveredItem AddItem(ISchHarnessLayoutConnectionPoint connectionPoint)
        {
            var covered = new CoveredConnectionPoint(this, connectionPoint);
            CoveredItems.Add(covered);
            return covered;
        }

        /// <summary>
        /// Writes the count first; then, for each item whose graphical object is resolved, its
        /// object type, its unique id and, for components, the first and last pin. ImportFromFile
        /// reads the same keys in the same order.
        /// </summary>
        public void ExportToFile(ISchDataSerializer file)
        {
            int numCoveredItems = CoveredItems.Count(c => c.GetState_GraphicalObject() != null);

            file.Export_LongInt(numCoveredItems, "CoveredItemsCount");

            int index = 0;
            for (int i = 0; i < CoveredItems.Count; i++)
            {
                ICoveredItem item = CoveredItems[i];

                // Items with no resolved graphical object are skipped and are not counted in
                // CoveredItemsCount; the written entries are numbered without gaps.
                if (item.GetState_GraphicalObject() is null)
                    continue;

                TObjectId itemType = item.GetState_GraphicalObject().GetState_ObjectId();

                file.Export_Byte((byte)itemType, "CoveredItemType");
                // The id and pin keys carry the running index, so the third written item is stored
                // under CoveredItemId2; the type key carries no index.
                file.Export_String(item.GetState_GraphicalObject().GetState_UniqueId(), $"{"CoveredItemId"}{index}");

                if (item is CoveredComponent comp)
                {
                    file.Export_String(comp.FirstPin, $"{"CoveredItemFirstPin"}{index}");
                    file.Export_String(comp.LastPin, $"{"CoveredItemLastPin"}{index}");
                }

                index++;
            }
        }

        /// <summary>
        /// Appends to CoveredItems without clearing it first, and rebuilds each item from its
        /// unique id alone.
        /// </summary>
        public void ImportFromFile(ISchDataSerializer file)
        {
            int numCoveredItems = 0;
            file.Import_LongInt(ref numCoveredItems, "CoveredItemsCount");

            for (int i = 0; i < numCoveredItems; i++)
            {
                byte temp = 0;
                file.Import_Byte(ref temp, "CoveredItemType");
                TObjectId itemType = (TObjectId)temp;

                string itemId = string.Empty;
                file.Import_String(ref itemId, $"{"CoveredItemId"}{i}");

                // Pins are read only for connector entries, which mirrors the extra strings the
                // export writes for CoveredComponent; an entry whose type is neither a connector
                // nor a bundle is read and then discarded.
                if (itemType == TObjectId.eHarnessConnector)
                {
                    string firstPin = string.Empty;
                    file.Import_String(ref firstPin, $"{"CoveredItemFirstPin"}{i}");

                    string lastPin = string.Empty;
                    file.Import_String(ref lastPin, $"{"CoveredItemLastPin"}{i}");

                    CoveredItems.Add(new CoveredComponent(this, itemId, firstPin, lastPin));
                }
                else if (itemType == TObjectId.eHarnessBundle)
                {
                    CoveredItems.Add(new CoveredBundle(this, itemId));
                }
            }
        }

        /// <summary>
        /// Example: a bundleLength of 1000 with offsets of 100 and 50 gives 850, and offsets that
        /// add up to more than the bundle clamp the result to 0. The offsets come from the getters,
        /// so physical-derived values are used once a recalculation has run.
        /// </summary>
        public void CalculateLength(int bundleLength)
        {
            Length = Math.Max(bundleLength - (StartPointDistance + EndPointDistance), 0);
        }

        public TComponentKind GetComponentKind()
        {
            return componentKind;
        }

        public void SetComponentKind(TComponentKind value)
        {
            componentKind = value;
        }

        /// <summary>
        /// Only queues the work; the recalculation and its message happen inside the next
        /// RecalculateOffsets.
        /// </summary>
        public void RecalculateOffsetsAfterImportIfNeeded()
        {
            afterImportActions |= AfterImportActions.RecalculateOffsets | AfterImportActions.NotifyMessages;
        }

        /// <summary>
        /// Queues a flip that is applied only if the next RecalculateOffsets finds the legacy path
        /// backwards; notify adds the message bit, which also allows the recalculation warning.
        /// </summary>
        public void FlipOffsetsIfNeeded(bool notify, CoveringPathCalculator.CoveringPathCalculator coveringPathCalculator)
        {
            afterImportActions |= AfterImportActions.FlipOffsets;
            this.legacyPathCalculator = coveringPathCalculator;
            if (notify)
            {
                afterImportActions |= AfterImportActions.NotifyMessages;
            }
        }

        /// <summary>
        /// totalBundleLength sums the lengths of the covered items whose graphical object is a
        /// bundle, while components and connection points add nothing. With no bundle length, the
        /// physical offsets are abandoned and the getters fall back to the visual values.
        /// </summary>
        public void RecalculateOffsets(int coveredBundleLength)
        {
            long totalBundleLength = CoveredItems.Select(i => i.GetState_GraphicalObject()).OfType<ISchHarnessBundle>().Sum(b => (long)b.GetState_Length());

            if (totalBundleLength == 0)
            {
                PhysicalLength = 0;
                usePhysicalOffsets = false;
                forceRecalculateOffsets = false;
            }

            // Queued import actions run inside process and begin/end modify broadcasts for the
            // owner when a robot manager is registered. The finally blocks send the end messages
            // and clear all flags even if a step throws.
            if (afterImportActions != AfterImportActions.None)
            {
                var robotManager = IoCProvider.ResolveOptional<IRobotManager>();
                robotManager?.BroadcastProcessStartMessage();
                try
                {
                    robotManager?.BroadcastBeginModifyMessage(Owner);
                    try
                    {
                        // Flipping comes before recalculating, so when both are queued the swapped
                        // visual offsets are the ones that get converted.
                        if (afterImportActions.HasFlag(AfterImportActions.FlipOffsets) && IsLegacyPathBackwards())
                        {
                            FlipOffsets();
                            // The warning is raised only when a physical offset is nonzero, so a
                            // covering without physical offsets is flipped silently.
                            if (PhysicalStartPointDistance != 0 || PhysicalEndPointDistance != 0)
                            {
                                AddAfterImportMessage(afterImportActions, "Warning: The Start/End Offsets for Covering {0} have been flipped");
                            }
                        }

                        // Skipped when there is no bundle length, so in that case only the flip
                        // can happen.
                        if (totalBundleLength > 0)
                        {
                            RecalculateOffsetsImpl(coveredBundleLength, totalBundleLength);
                            if (afterImportActions.HasFlag(AfterImportActions.RecalculateOffsets))
                            {
                                AddAfterImportMessage(afterImportActions, "Warning: The Start/End Offsets for Covering {0} have been recalculated based on the bundle length");
                            }
                        }
                    }
                    finally
                    {
                        robotManager?.BroadcastEndModifyMessage(Owner);
                    }
                }
                finally
                {
                    afterImportActions = AfterImportActions.None;
                    forceRecalculateOffsets = false;
                    recalculateOffsets = false;
                    robotManager?.BroadcastProcessEndMessage();
                }
            }
            else
            {
                // With nothing queued, RecalculateOffsetsImpl still returns early when the total
                // is zero, and the pending flags are cleared either way.
                RecalculateOffsetsImpl(coveredBundleLength, totalBundleLength);
                afterImportActions = AfterImportActions.None;
                forceRecalculateOffsets = false;
                recalculateOffsets = false;
            }
        }

        /// <summary>
        /// Swaps start and end in both the visual and the physical pairs; the calculated distances
        /// stay as they are until the next RecalculateOffsetsImpl.
        /// </summary>
        public void FlipOffsets()
        {
            int visual = VisualEndPointDistance;
            int visual2 = VisualStartPointDistance;
            VisualStartPointDistance = visual;
            VisualEndPointDistance = visual2;

            long physical = PhysicalEndPointDistance;
            long physical2 = PhysicalStartPointDistance;
            PhysicalStartPointDistance = physical;
            PhysicalEndPointDistance = physical2;
        }

        /// <summary>
        /// Physical offsets are rebuilt from the visual ones only when a conversion is due;
        /// otherwise the stored physical offsets are kept and only the drawing values are
        /// re-derived from them. Example: graphicalLength 200, totalLength 1000, visual offsets 20
        /// and 10 with force set: coeff 5 gives physical -100 and -50, PhysicalLength becomes 1000
        /// - 150 = 850, and coeff 0.2 then gives calculated offsets of 20 and 10.
        /// </summary>
        private void RecalculateOffsetsImpl(int graphicalLength, long totalLength)
        {
            if (totalLength <= 0)
            {
                return;
            }

            float coeff;
            if (forceRecalculateOffsets
                || (recalculateOffsets && PhysicalLength != 0)
                || afterImportActions.HasFlag(AfterImportActions.RecalculateOffsets))
            {
                // if physicalLength is zero, then it hasn't been calculated yet, so no need to do any conversions - start/end point distance is not in physical yet.
                coeff = (float)totalLength / graphicalLength;
                PhysicalStartPointDistance = (long)(-VisualStartPointDistance * coeff);
                PhysicalEndPointDistance = (long)(-VisualEndPointDistance * coeff);
            }

            // Negative physical offsets shorten the physical length and positive ones lengthen it.
            PhysicalLength = totalLength + PhysicalStartPointDistance + PhysicalEndPointDistance;

            coeff = (float)graphicalLength / totalLength;
            // The int and long casts truncate toward zero, so a round trip can lose small offsets.
            // Example: graphicalLength 1000 and totalLength 300 turn a visual offset of 3 into
            // physical (long)(-0.9) = 0, and the drawing offset then becomes 0.
            calculatedStartPointDistance = (int)(-PhysicalStartPointDistance * coeff);
            calculatedEndPointDistance = (int)(-PhysicalEndPointDistance * coeff);
            usePhysicalOffsets = true;
        }

        /// <summary>
        /// A path counts as backwards when it ends left of where it starts, or ends at the same X
        /// with a greater Y; for example, start (100,0) and end (50,0) is backwards. DoubleEqual
        /// decides the X tie.
        /// </summary>
        private bool IsLegacyPathBackwards()
        {
            if (legacyPathCalculator == null)
            {
                return false;
            }

            // The path is looked up for Owner cast to ISchHarnessLayoutCovering rather than for
            // this data object; a null path means no flip.
            var path = legacyPathCalculator.FindPathForCovering(Owner as ISchHarnessLayoutCovering);
            if (path == null)
            {
                return false;
            }

            var startPoint = path.First().Line.P1;
            var endPoint = path.Last().Line.P2;

            if (endPoint.X < startPoint.X ||  (endPoint.X.DoubleEqual(startPoint.X) && endPoint.Y > startPoint.Y))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does nothing unless flags holds NotifyMessages, and also returns when no workspace or
        /// schematic document can be found.
        /// </summary>
        private void AddAfterImportMessage(AfterImportActions flags, string messageText)
        {
            if (!flags.HasFlag(AfterImportActions.NotifyMessages))
                return;

            var doc = this.GetDocumentOwner() as ISchDocument;
            var workspace = IoCProvider.ResolveOptional<IWorkspace>();
            if (workspace == null || doc == null)
                return;

            var objKind = Melnotro.Sch.Base.Utils.BasicTypes.GetWorkspaceObjectIdEnumAsString(TWorkspaceObjectId.eObjectKind_SchHarnessLayoutCovering);
            // The handle joins the document's unique id and this object's unique id with a
            // backslash; it is passed in the cross-probe parameters along with the object kind,
            // the designator text and the file names.
            var schHandle = doc.GetState_UniqueId() + "\\" + GetUniqueId();
            var filePath = doc.GetState_DocumentName();
            var fileName = System.IO.Path.GetFileName(filePath);
            var primaryId = designator.GetText();

            // The messages manager is wrapped in ComWrapperExt inside a using block, so the
            // wrapper is disposed as soon as the message has been added.
            using (ComWrapperExt<IDXPMessagesManager> msgManager = new ComWrapperExt<IDXPMessagesManager>(workspace.DM_MessagesManager(), workspace, false))
            {
                // The {0} in messageText is replaced by the designator text, which also serves as
                // PrimaryID.
                msgManager.Value.AddMessage(
                    argMessageClass: "[Covering Updated]",
                    argMessageText: string.Format(messageText, primaryId),
                    argMessageSource: "Layout Drawing",
                    argMessageDocument: fileName,
                    argMessageCallBackProcess: "WorkspaceManager:View",
                    argMessageCallBackParameters: "CrossProbeNotifySCH=" +
                                    "ObjectKind=" + objKind + "|" +
                                    "SchHandle=" + schHandle + "|" +
                                    "PrimaryID=" + primaryId + "|" +
                                    "Kind=" + "UpgradeObject" + "|" +
                                    "TargetFilename=" + fileName + "|" +
                                    "FullDocumentPath=" + filePath,
                    argImageIndex: RT_ClientServerInterface.Consts.cImageIndex_ErrorLevels[TErrorLevel.eLevelInfo],
                    argReplaceLastMessageIfSameClass: false,
                    argMessageCallBackProcess2: null,
                    argMessageCallBackParameters2: null);
            }
        }
    }
}
