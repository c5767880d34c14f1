/*
 * Models a schematic sheet document and adds unique-id management, reuse-block bookkeeping and a
 * reader/writer lock over its data. When an IUniqueIdGenerator is installed, id generation, id
 * fixes, id changes and object removal go through that generator. Otherwise each path falls back
 * to the base behaviour and, after a completed import outside no-GUI mode, logs that the older
 * mechanism is in use. Dissolved reuse blocks are tracked in a map keyed by their id and pruned of
 * vanished objects before being written out for save. The nested SchDataSheetAccess scopes the
 * lock for a using block.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Melnotro.Sch.DataModel.Consistency;
using Melnotro.Sch.DataModel.Constants;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Fonts;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Enumerations;
using Melnotro.Sch.Interfaces.Objects;
using NLog;
using RT_SchDataModel;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Constants.UniqueId;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Objects.ConsistencyStrategy;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Settings;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataSheet : SchDataDocument, ISchDataSheet
    {
        public string ReuseBlockRevisionGuid
        {
            get => reuseBlockRevisionGuid;
            // A null assignment is stored as an empty string, so readers and CopyFieldsTo always
            // get a string.
            set => reuseBlockRevisionGuid = value ?? string.Empty;
        }

        public IEnumerable<ISchDataReuseBlockImplementationInfo> DissolvedReuseBlocks => dissolvedReuseBlocksMap.Values;

        public SchDataSheet(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {

        }

        public void FixPropertiesAfterImport()
        {
            // Post-import normalisation: a grid size equal to either listed value is replaced with
            // the default electrical grid size for the sheet's display unit, and any other size is
            // left alone.
            int currentElectricDisplayGridSize = GetHotSpotGridSize();

            if ((currentElectricDisplayGridSize == 1000000) ||
                (currentElectricDisplayGridSize == 800000))
            {
                SetHotSpotGridSize(Rt_Schematic.Consts.cDefaultElectricalGridSize_3[GetDisplayUnit().ToUnitSystem()]);
            }

            int currentSheetNumberSpaceSize = GetSheetNumberSpaceSize();

            // Keeps the sheet number space size within 1..16; e.g. 0 or 20 becomes 12, while 1, 12
            // or 16 stay as they are.
            if ((currentSheetNumberSpaceSize < 1) || (currentSheetNumberSpaceSize > 16))
            {
                SetSheetNumberSpaceSize(12);
            }
        }

        public INetColorsCache GetNetColorsCache()
        {
            return netColorsCache;
        }

        public void SetNetColorsCache(INetColorsCache value)
        {
            netColorsCache = value;
        }

        /// <summary>
        /// The sheet's own SheetNumber parameter (the name in any case), or null when it has none.
        /// </summary>
        public ISchDataParameter GetSheetNumberParameter()
        {
            return GetSchDataObjects()?.OfType<ISchDataParameter>()
                .FirstOrDefault(parameter => string.Equals(parameter.GetName(), "SheetNumber", StringComparison.OrdinalIgnoreCase));
        }

        public bool GetHasUnsavedUniqueIdsChanges()
        {
            return hasUnsavedUniqueIdsChanges;
        }

        public void SetHasUnsavedUniqueIdsChanges(bool value)
        {
            hasUnsavedUniqueIdsChanges = value;
        }

        public void ResetPartsGeneralField()
        {
            // Only direct children are visited, so components inside nested containers keep their
            // general field.
            var iterator = new SchDataIterator(this);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(SchDataConsts.ComponentObjectSet);

            foreach (ISchDataObject obj in iterator)
            {
                // The type test skips any object that passes the component filter but does not
                // implement ISchDataComponent.
                if (obj is ISchDataComponent component)
                {
                    component.SetGeneralField(0);
                }
            }
        }

        /// <summary>
        /// Takes the sheet's lock in the constructor and releases it in Dispose, so it is meant for
        /// a using block. The lock is a default ReaderWriterLockSlim, which disallows recursion and
        /// is tied to the thread that took it. Entering again on a thread that already holds it
        /// throws, and Dispose must run exactly once, on the thread that acquired the lock.
        /// </summary>
        public class SchDataSheetAccess : IDisposable
        {
            public SchDataSheetAccess(ISchDataSheet dataSheet, bool isWriteAccess)
            {
                // The cast requires the concrete SchDataSheet because the lock is a private field
                // of that class; any other ISchDataSheet implementation throws
                // InvalidCastException.
                this.dataSheet = (SchDataSheet)dataSheet;
                this.isWriteAccess = isWriteAccess;
                EnterSheetDataAccessLock();
            }

            public void Dispose()
            {
                ExitSheetDataAccessLock();
            }

            private void EnterSheetDataAccessLock()
            {
                if (!this.isWriteAccess)
                {
                    this.dataSheet.dataAccessLock.EnterReadLock();
                }
                else
                {
                    this.dataSheet.dataAccessLock.EnterWriteLock();
                }
            }

            private void ExitSheetDataAccessLock()
            {
                if (!this.isWriteAccess)
                {
                    this.dataSheet.dataAccessLock.ExitReadLock();
                }
                else
                {
                    this.dataSheet.dataAccessLock.ExitWriteLock();
                }
            }

            private readonly SchDataSheet dataSheet;
            private readonly bool isWriteAccess;
        }

        public bool TrySetUniqueIdGenerator(IUniqueIdGenerator newUniqueIdGenerator)
        {
            // Any generator is accepted when none is set yet. Once one is set, only a different
            // instance that is not temporary replaces it. With current A, passing A or a temporary
            // B returns false, while a non-temporary B returns true.
            if (uniqueIdGenerator == null
                || (!ReferenceEquals(uniqueIdGenerator, newUniqueIdGenerator) && !newUniqueIdGenerator.IsTemporary))
            {
                uniqueIdGenerator = newUniqueIdGenerator;
                // Dropping the strategy makes GetOrCreateUniqueIdConsistencyStrategy rebuild it
                // around the new generator on next use.
                uniqueIdConsistencyStrategy = null;
                return true;
            }

            return false;
        }

        public override void SetUniqueId(string value)
        {
            // Once a generator manages the sheet and an id has been assigned, the id is frozen and
            // the request is logged and dropped. An empty current id still lets the first
            // assignment through.
            if (IsManagedByDDM() && GetUniqueId().Length > 0)
            {
                Logger.Fatal("Change of the SchDataSheet's UniqueID ignored (\"{0}\" -> \"{1}\").",
                    GetUniqueId(), value);
                return;
            }

            UpdateUniqueId(value);
        }

        public bool IsManagedByDDM()
        {
            return uniqueIdGenerator != null;
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);

            // Resets page setup to a landscape sheet with border, reference zones and title block,
            // a 6 by 4 custom zone grid, and custom size and margin for the unit. Preference
            // colours and the default sheet style are then applied.
            SetDocumentBorderStyle(TSheetDocumentBorderStyle.eMelnotroStyle);
            SetUseCustomSheet(false);
            SetCustomX(Rt_Schematic.Consts.cDefaultCustomSizeX_Sheet[unit]);
            SetCustomY(Rt_Schematic.Consts.cDefaultCustomSizeY_Sheet[unit]);
            SetCustomXZones(6);
            SetCustomYZones(4);
            SetCustomMarginWidth(Rt_Schematic.Consts.cDefaultCustomMarginWidth[unit]);
            SetShowTemplateGraphics(false);
            SetTemplateFileName(string.Empty);
            SetBorderOn(true);
            SetReferenceZonesOn(true);
            SetTitleBlockOn(true);
            SetWorkspaceOrientation(TSheetOrientation.eLandscape);
            SetSystemFont(1);
            SetSheetStyle(Preferences.Preferences.Instance.Get_DefaultSheetStyle());
            SetColor(Preferences.SchDataColorPreferences.Instance.GetSheetBorder());
            SetAreaColor(Preferences.SchDataColorPreferences.Instance.GetSheetArea());

            SetMinorVersion(13);
            ReuseBlockRevisionGuid = string.Empty;
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            var schDataSheet = dataObject as ISchDataSheet;
            if (schDataSheet != null)
            {
                schDataSheet.ReuseBlockRevisionGuid = ReuseBlockRevisionGuid;
            }
        }

        public override string GenerateUniqueId()
        {
            if (uniqueIdGenerator != null)
            {
                return uniqueIdGenerator.GenerateUniqueId();
            }

            // The log is limited to a completed import with a GUI, so import-time and headless
            // runs stay quiet.
            if (ImportStatus == ImportStatus.eCompleted
                && !IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.IsNoGUIMode())
            {
                Logger.Info("There is no IUniqueIdGenerator set on the SchDataSheet "+
                    "on which the GenerateUniqueId() was called - using the old mechanism.");
            }
            return base.GenerateUniqueId();
        }

        protected override void FixObjectUniqueIdIfRequired(ISchDataObject obj)
        {
            if (uniqueIdGenerator != null)
            {
                // When the strategy reports a fix, the base fix is skipped; otherwise, or with no
                // generator, the base version still runs.
                if (GetOrCreateUniqueIdConsistencyStrategy().FixUniqueId(obj))
                {
                    return;
                }
            }
            else if (ImportStatus == ImportStatus.eCompleted &&
                     !IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.IsNoGUIMode())
            {
                Logger.Info("There is no IUniqueIdGenerator set on the SchDataSheet "+
                    "on which the FixObjectUniqueIdIfRequired() was called - using the old mechanism.");
            }
            base.FixObjectUniqueIdIfRequired(obj);
        }

        protected override void RecordObjectUniqueIdChange(ISchDataObject obj, string oldUniqueId)
        {
            if (uniqueIdGenerator != null)
            {
                // The generator drops the old id and registers the new one against the same
                // object, so it tracks the object under its current id.
                uniqueIdGenerator.ExcludeUnmanagedUniqueId(oldUniqueId, obj);
                uniqueIdGenerator.AddUnmanagedUniqueId(obj.GetUniqueId(), obj);
            }
            else if (ImportStatus == ImportStatus.eCompleted &&
                     !IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.IsNoGUIMode())
            {
                Logger.Info("There is no IUniqueIdGenerator set on the SchDataSheet "+
                    "on which the RecordObjectUniqueIdChange() was called - using the old mechanism.");
            }
        }

        protected override void RemoveObject(string uniqueId)
        {
            if (uniqueIdGenerator != null)
            {
                // The id is released from the generator before the base removes the object.
                uniqueIdGenerator.ExcludeUniqueId(uniqueId);
            }
            else if (ImportStatus == ImportStatus.eCompleted &&
                     !IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.IsNoGUIMode())
            {
                Logger.Info("There is no IUniqueIdGenerator set on the SchDataSheet "+
                    "on which the RemoveObject() was called - using the old mechanism.");
            }
            base.RemoveObject(uniqueId);
        }

        private UniqueIdConsistencyStrategy GetOrCreateUniqueIdConsistencyStrategy()
        {
            if (uniqueIdConsistencyStrategy == null && uniqueIdGenerator != null)
            {
                // The generator must also implement IUniqueIdGeneratorsProvider, as the cast
                // throws otherwise. With no generator, the existing field is returned, and it may
                // be null.
                uniqueIdConsistencyStrategy = new UniqueIdConsistencyStrategy((IUniqueIdGeneratorsProvider)uniqueIdGenerator);
            }
            return uniqueIdConsistencyStrategy;
        }

        public void AddDissolvedReuseBlockInfo(string dissolvedReuseBlockId, ISchDataReuseBlockImplementationInfo dissolvedReuseBlock)
        {
            // Indexer assignment means a repeated id replaces the earlier info instead of
            // throwing.
            dissolvedReuseBlocksMap[dissolvedReuseBlockId] = dissolvedReuseBlock;
        }

        public ISchDataReuseBlockImplementationInfo GetDissolvedReuseBlockInfo(string dissolvedReuseBlockId)
        {
            return dissolvedReuseBlocksMap.GetValueOrDefault(dissolvedReuseBlockId);
        }
        private void RemoveUnnecessaryDissolvedReuseBlocks()
        {
            var reuseBlocksToRemove = new List<string>();

            // Keys are collected and removed after the loop because removing from a dictionary
            // while enumerating it throws. Editing each info's own id list inside the loop leaves
            // the dictionary itself unchanged. E.g. an info whose ids no longer resolve on the
            // sheet ends up empty and is dropped.
            foreach (var dissolvedReuseBlockInfoPair in dissolvedReuseBlocksMap)
            {
                // Remove objects that are no longer present on the sheet
                dissolvedReuseBlockInfoPair.Value.ObjectsUniqueId.RemoveAll(uniqueId => GetObjectByUniqueId(uniqueId) == null);

                // mark the ReuseBlockInfos with no objects for removal
                if (dissolvedReuseBlockInfoPair.Value.ObjectsUniqueId.Count == 0)
                {
                    reuseBlocksToRemove.Add(dissolvedReuseBlockInfoPair.Key);
                }
            }

            // remove the ReuseBlockInfo that are no longer necessary
            reuseBlocksToRemove.ForEach(reuseBlockId => dissolvedReuseBlocksMap.Remove(reuseBlockId));
        }

        public void FillDissolvedReuseBlocksListForSave(ISchDataObjectList list)
        {
            // Pruning runs first, so the save list holds only infos that still reference objects
            // on the sheet.
            RemoveUnnecessaryDissolvedReuseBlocks();
            foreach (var dissolvedReuseBlock in dissolvedReuseBlocksMap.Values)
            {
                list.Add(dissolvedReuseBlock);
            }
        }

        public List<ISchDataReuseBlockInfo> GetReuseBlockInfoList()
        {
            // The live list is returned, so callers add to and remove from the sheet's own
            // collection.
            return reuseBlockInfoList;
        }
        static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private INetColorsCache netColorsCache;

        private bool hasUnsavedUniqueIdsChanges;

        private IUniqueIdGenerator uniqueIdGenerator;

        private UniqueIdConsistencyStrategy uniqueIdConsistencyStrategy;

        private string reuseBlockRevisionGuid = string.Empty;


        // This map helps track the DissolvedReuseBlocks using the DissolvedReuseBlockId.
        private readonly Dictionary<string, ISchDataReuseBlockImplementationInfo> dissolvedReuseBlocksMap = new Dictionary<string, ISchDataReuseBlockImplementationInfo>();

        private readonly List<ISchDataReuseBlockInfo> reuseBlockInfoList = new List<ISchDataReuseBlockInfo>();

        /// <summary>
        /// Only SchDataSheetAccess enters and exits this lock.
        /// </summary>
        private readonly ReaderWriterLockSlim dataAccessLock = new ReaderWriterLockSlim();
    }
}
