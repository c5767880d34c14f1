/*
 * Repairs schematic unique ids in two situations. When a data sheet is processed, it settles the
 * sheet's own document id and regenerates the ids of the objects inside it, recording each
 * old-to-new pair. Across a project, it undoes regenerations recorded on device sheets: the device
 * sheet object gets its original id back, and the object on an ordinary schematic that holds that
 * id gets a fresh one. Each public entry point builds a new strategy instance, so the recorded
 * mappings cover one call only. A revert deletes an object through a schematic builder, changes
 * its id and adds it back, all under the project generator's lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.ConsistencyStrategy;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Model.ConsistencyStrategy
{
    public class UniqueIdConsistencyStrategyExt : UniqueIdConsistencyStrategy
    {
        #region Implementation

        /// <summary>
        /// Shared result returned whenever nothing was recorded, so the public methods never return
        /// null.
        /// </summary>
        public static readonly IReadOnlyList<UniqueIdMappingInfo> EmptyMappingInfos = Array.Empty<UniqueIdMappingInfo>();
        /// <summary>
        /// Stays null until AddMappingInfo first creates it, which is why results fall back to
        /// EmptyMappingInfos.
        /// </summary>
        private List<UniqueIdMappingInfo> mappingInfos;

        /// <summary>
        /// Private, so instances exist only inside the static entry points and never outlive one
        /// fix.
        /// </summary>
        private UniqueIdConsistencyStrategyExt(IUniqueIdGeneratorsProvider generatorsProvider, IFixUniqueIdsContext context)
            : base(generatorsProvider, context)
        { }

        /// <summary>
        /// If TrySetUniqueIdGenerator rejects the schematic scope generator, the sheet is left
        /// untouched and the empty result is returned. A non-empty result also marks the sheet as
        /// having unsaved unique id changes.
        /// </summary>
        public static IReadOnlyList<UniqueIdMappingInfo> FixUniqueIdsIfRequired(SchDataSheet dataSheet, IUniqueIdGeneratorsProvider generatorsProvider, IFixUniqueIdsContext context)
        {
            if (dataSheet.TrySetUniqueIdGenerator(generatorsProvider.SchematicScopeGenerator))
            {
                var strategy = new UniqueIdConsistencyStrategyExt(generatorsProvider, context);
                var mappingInfos = strategy.FixUniqueIdsInternal(dataSheet);

                if (mappingInfos.Count > 0)
                    dataSheet.SetHasUnsavedUniqueIdsChanges(true);

                return mappingInfos;
            }

            return EmptyMappingInfos;
        }

        /// <summary>
        /// Free documents projects are skipped. The project's IdGenerator serves as the generators
        /// provider, and the context is null because the project path never reads Context.
        /// </summary>
        public static IReadOnlyList<UniqueIdMappingInfo> FixUniqueIdsAndIds(ProjectData project)
        {
            return !PathHelper.IsFreeDocumentsProject(project.ProjectFilePath)
                ? new UniqueIdConsistencyStrategyExt(project.IdGenerator, null).FixUniqueIdsAndIdsInternal(project)
                : EmptyMappingInfos;
        }

        /// <summary>
        /// The document id is decided in three ways. A non-empty id from the project replaces the
        /// sheet's id when they differ. With no project id, a new id is made only when the sheet
        /// has none or its id is already used by another document in project scope. In every other
        /// case the current id is kept and no document mapping is added.
        /// </summary>
        private IReadOnlyList<UniqueIdMappingInfo> FixUniqueIdsInternal(SchDataSheet dataSheet)
        {
            var oldUniqueId = dataSheet.GetUniqueId();

            var newUniqueId = Context.SheetUniqueIdFromProject;
            var needToSetUniqueId = false;

            if (newUniqueId.Length > 0)
            {
                if (!newUniqueId.Equals(oldUniqueId))
                {
                    dataSheet.UpdateUniqueId(newUniqueId);
                    needToSetUniqueId = true;
                }
            }
            else if (oldUniqueId.Length == 0 || GeneratorsProvider.ProjectScopeGenerator.IsSchematicDocUniqueIdAlreadyUsed(oldUniqueId))
            {
                var projectScopeGenerator = GeneratorsProvider.ProjectScopeGenerator;
                newUniqueId = UniqueIdUtils.GenerateUniqueId(
                    PathHelper.GetRelativeFilePath(Context.SheetFilePath, projectScopeGenerator.ProjectFilePath));

                // Starts from an id derived from the sheet's path relative to the project file and
                // steps with GetNextUniqueId until project scope reports it unused.
                while (projectScopeGenerator.IsSchematicDocUniqueIdAlreadyUsed(newUniqueId))
                    newUniqueId = UniqueIdUtils.GetNextUniqueId(newUniqueId);

                dataSheet.UpdateUniqueId(newUniqueId);
                needToSetUniqueId = true;
            }

            // Runs after the document id is set and also visits the sheet itself, so the document
            // id may change again; the check below handles that.
            RegenerateUniqueIds(dataSheet);

            if (needToSetUniqueId)
            {
                // If the chosen id survived regeneration, a single old-to-new pair is recorded.
                // Otherwise any pair from the chosen id to the final id is removed and replaced by
                // one from the old id straight to the final id. For example, old X, project Y,
                // final Z: Y→Z is removed and X→Z is added.
                if (newUniqueId.Equals(dataSheet.GetUniqueId()))
                    AddMappingInfo(oldUniqueId, newUniqueId, TObjectId.eSchDocument);
                else
                {
                    var paramUniqueId = dataSheet.GetUniqueId();

                    RemoveMappingInfo(newUniqueId, paramUniqueId, TObjectId.eSchDocument);
                    AddMappingInfo(oldUniqueId, paramUniqueId, TObjectId.eSchDocument);
                }
            }

            return (IReadOnlyList<UniqueIdMappingInfo>) mappingInfos ?? EmptyMappingInfos;
        }

        /// <summary>
        /// Depth first, with the object itself before its children. It visits indexed child items
        /// and field objects, but only those where HandleNeeded is true.
        /// </summary>
        private void RegenerateUniqueIds(ISchDataObject dataObject)
        {
            RegenerateUniqueId(dataObject);
            if (dataObject is ISchDataContainer container)
            {
                for (var i = 0; i < container.Count(); i++)
                {
                    var data = container.GetAt(i);
                    if (data.HandleNeeded())
                        RegenerateUniqueIds(data);
                }

                foreach (var data in container.GetFieldObjects())
                    if (data.HandleNeeded())
                        RegenerateUniqueIds(data);
            }
        }

        /// <summary>
        /// Only device sheets that still hold mappings are processed. When a revert uses up all of
        /// a sheet's mappings, its unsaved flag is cleared.
        /// </summary>
        private IReadOnlyList<UniqueIdMappingInfo> FixUniqueIdsAndIdsInternal(ProjectData project)
        {
            foreach (var deviceSheet in project.Schematics.Values.Where(s=>s.IsDeviceSheet && s.UniqueIdMappingInfos.Count > 0))
            {
                TryRevertUniqueIdRegenerationsFromDeviceSheet(deviceSheet, project);

                if (deviceSheet.UniqueIdMappingInfos.Count == 0)
                    deviceSheet.SchData.SetHasUnsavedUniqueIdsChanges(false);
            }

            return (IReadOnlyList<UniqueIdMappingInfo>) mappingInfos ?? EmptyMappingInfos;
        }

        private void TryRevertUniqueIdRegenerationsFromDeviceSheet(SchematicData deviceSheet, ProjectData project)
        {
            // Iterates over a snapshot, because each revert assigns a new list to
            // deviceSheet.UniqueIdMappingInfos.
            foreach (var deviceSheetMappingInfo in deviceSheet.UniqueIdMappingInfos.ToList())
            {
                // Document level mappings are never reverted.
                if (deviceSheetMappingInfo.ObjectType == TObjectId.eSchDocument)
                    continue;

                var originalUniqueIdOwner = project.GetCoreObject(new Layer2Id(deviceSheetMappingInfo.OldUniqueId));
                var schematic = originalUniqueIdOwner?.GetSchematic(project);
                // Skipped when no owner of the original id is found or the owner lies on another
                // device sheet; reverting only targets ordinary schematics.
                if (schematic == null || schematic.IsDeviceSheet)
                    continue;

                var originalUniqueIdOwnerData = (originalUniqueIdOwner as IHasSchData)?.GetSchData();
                var regeneratedUniqueIdOwner = deviceSheet.GetCoreObject(new Layer2Id(deviceSheetMappingInfo.NewUniqueId));
                var regeneratedUniqueIdOwnerData = (regeneratedUniqueIdOwner as IHasSchData)?.GetSchData();

                if (originalUniqueIdOwnerData == null || regeneratedUniqueIdOwnerData == null)
                    continue;

                var generator = GeneratorsProvider.ProjectScopeGenerator;
                // The lock keeps the generator's mapping and exclusion changes for one revert
                // together.
                generator.LockAndExecute(() =>
                {
                    RevertUniqueIdRegenerationFromDeviceSheet(deviceSheetMappingInfo, deviceSheet, regeneratedUniqueIdOwnerData, schematic, originalUniqueIdOwnerData, project, generator);
                });

                if (schematic.UniqueIdMappingInfos.Count > 0)
                    schematic.SchData.SetHasUnsavedUniqueIdsChanges(true);
            }
        }

        /// <summary>
        /// The schematic owner's fresh id is worked out first, then both objects are rebuilt: the
        /// schematic owner with the fresh id and the device sheet object with the original id.
        /// Last, the id the device sheet had been given is excluded in the generator.
        /// </summary>
        private void RevertUniqueIdRegenerationFromDeviceSheet(
            UniqueIdMappingInfo deviceSheetMappingInfo, SchematicData deviceSheet, ISchDataObject regeneratedUniqueIdOwnerData,
            SchematicData schematic, ISchDataObject originalUniqueIdOwnerData, ProjectData project, IUniqueIdGenerator generator)
        {
            var newUniqueIdForCurrentOwner = GetNewUniqueIdForCurrentOwnerOfOriginalUniqueId(deviceSheetMappingInfo, deviceSheet, schematic, originalUniqueIdOwnerData, generator);

            var originalUniqueId = deviceSheetMappingInfo.OldUniqueId;
            var deviceSheetRegeneratedUniqueId = deviceSheetMappingInfo.NewUniqueId;

            UpdateAffectedObjects(originalUniqueIdOwnerData, newUniqueIdForCurrentOwner, schematic, project, generator);
            UpdateAffectedObjects(regeneratedUniqueIdOwnerData, originalUniqueId, deviceSheet, project, generator);

            generator.ExcludeUniqueId(deviceSheetRegeneratedUniqueId);
        }

        /// <summary>
        /// The device sheet's mapping is removed by assigning a new list rather than changing the
        /// old one. Two pairs are recorded here: original→fresh for the schematic owner and
        /// regenerated→original for the device sheet object. The schematic's list and the generator
        /// are then updated in one of three ways.
        /// </summary>
        private string GetNewUniqueIdForCurrentOwnerOfOriginalUniqueId(
            UniqueIdMappingInfo deviceSheetMappingInfo, SchematicData deviceSheet, SchematicData schematic,
            ISchDataObject originalUniqueIdOwnerData, IUniqueIdGenerator generator)
        {
            string originalUniqueId = deviceSheetMappingInfo.OldUniqueId;
            string deviceSheetRegeneratedUniqueId = deviceSheetMappingInfo.NewUniqueId;
            if (generator.TryGetSchHandleByUniqueIdMapping(deviceSheetRegeneratedUniqueId, out var regeneratedHandle))
                generator.ExcludeUniqueIdMapping(regeneratedHandle);

            var updatedMappingInfos = new List<UniqueIdMappingInfo>(deviceSheet.UniqueIdMappingInfos);
            updatedMappingInfos.Remove(deviceSheetMappingInfo);
            deviceSheet.UniqueIdMappingInfos = updatedMappingInfos;

            var newUniqueIdForCurrentOwner = generator.GenerateAndAddUniqueId();

            UniqueIdMappingInfo newSchematicMappingInfo = new(originalUniqueId, newUniqueIdForCurrentOwner,
                originalUniqueIdOwnerData.GetObjectID());
            AddMappingInfo(newSchematicMappingInfo);
            AddMappingInfo(new UniqueIdMappingInfo(deviceSheetRegeneratedUniqueId, originalUniqueId, deviceSheetMappingInfo.ObjectType));

            var schematicMappingInfos = schematic.UniqueIdMappingInfos;
            // Finds an earlier schematic entry whose result is the original id, meaning the owner
            // was itself regenerated before.
            var schematicMappingInfoForCurrentOwnerOfOriginalUniqueId = schematicMappingInfos.FirstOrDefault(mappingInfo => mappingInfo.NewUniqueId.Equals(originalUniqueId));
            // For a chained case such as A→B where B is the original id, the entry becomes
            // A→fresh, keeping the first old id. The generator's handle for B is repointed to the
            // fresh id. The generator must hold that handle, or the method throws.
            if (schematicMappingInfoForCurrentOwnerOfOriginalUniqueId != null)
            {
                if (generator.TryGetSchHandleByUniqueIdMapping(originalUniqueId, out var originalUniqueIdGeneratorHandle))
                {
                    generator.AddOrSetUniqueIdMapping(originalUniqueIdGeneratorHandle, newUniqueIdForCurrentOwner);

                    newSchematicMappingInfo = new UniqueIdMappingInfo(schematicMappingInfoForCurrentOwnerOfOriginalUniqueId.OldUniqueId, newUniqueIdForCurrentOwner, originalUniqueIdOwnerData.GetObjectID());
                    var updatedSchematicMappingInfos = new List<UniqueIdMappingInfo>(schematicMappingInfos) { newSchematicMappingInfo };
                    updatedSchematicMappingInfos.Remove(schematicMappingInfoForCurrentOwnerOfOriginalUniqueId);
                    schematic.UniqueIdMappingInfos = updatedSchematicMappingInfos;
                }
                else
                    throw new InvalidOperationException(
                        "UniqueIdMappingInfo can't exist in SchematicData without an equivalent in related IUniqueIdGenerator.");
            }
            else
            {
                // With no earlier schematic entry but a generator mapping for the original id,
                // that mapping is dropped and the owner's own handle is mapped to the fresh id.
                if (generator.TryGetSchHandleByUniqueIdMapping(originalUniqueId, out var originalUniqueIdGeneratorHandle))
                {
                    generator.ExcludeUniqueIdMapping(originalUniqueIdGeneratorHandle);
                    generator.AddOrSetUniqueIdMapping(UniqueIdGeneratorUtils.GetSchHandleForMapping(originalUniqueIdOwnerData, null), newUniqueIdForCurrentOwner);

                    schematic.UniqueIdMappingInfos = new List<UniqueIdMappingInfo>(schematicMappingInfos) { newSchematicMappingInfo };
                }
                else
                {
                    // Otherwise the generator and the schematic's list change only when the owner
                    // has a non-empty handle and is the only or last object with it. The
                    // original→fresh pair is still recorded in this strategy's list either way.
                    var gapUniqueIdGeneratorHandle = UniqueIdGeneratorUtils.GetSchHandleForMapping(originalUniqueIdOwnerData, null);
                    if (gapUniqueIdGeneratorHandle.Length > 0 && UniqueIdGeneratorUtils.IsOnlyOrLastObjectWithGivenSchHandle(generator,
                        gapUniqueIdGeneratorHandle, originalUniqueIdOwnerData))
                    {
                        generator.AddOrSetUniqueIdMapping(gapUniqueIdGeneratorHandle, newUniqueIdForCurrentOwner);
                        schematic.UniqueIdMappingInfos = new List<UniqueIdMappingInfo>(schematicMappingInfos) { newSchematicMappingInfo };
                    }
                }
            }

            return newUniqueIdForCurrentOwner;
        }

        /// <summary>
        /// The builder is chosen by state: a NotLoaded schematic gets a builder made directly,
        /// while read-only states go through the project owner by file path. Any other state
        /// throws.
        /// </summary>
        private void UpdateAffectedObjects(ISchDataObject dataObject, string newUniqueId, SchematicData schematic, ProjectData project, IUniqueIdGenerator generator)
        {
            switch (schematic.State)
            {
                case SchematicDataState.NotLoaded:
                    var schematicBuilder = Melnotro.Sch.Core.DesignUtils.SchematicBuilder.Create(schematic, false);
                    UpdateAffectedObjects(dataObject, newUniqueId, schematicBuilder, generator);
                    break;
                case SchematicDataState.ReadOnlySchData:
                case SchematicDataState.ReadOnlySchDataWithReferences:
                    project.Owner.ExecuteUsingSchematicBuilder(schematic.GetFilePath(), schematicBuilder =>
                    {
                        UpdateAffectedObjects(dataObject, newUniqueId, schematicBuilder, generator);
                    });
                    break;
                default:
                    throw new ArgumentException(
                        $"SchematicData in the {schematic.State} state shouldn't be analyzed here.");
            }
        }

        /// <summary>
        /// Excluding is switched off around the delete so that removing the object does not exclude
        /// its id in the generator. The finally block turns it back on even if the delete throws.
        /// The object is given its new id before it is added back, so the builder registers it
        /// under that id.
        /// </summary>
        private void UpdateAffectedObjects(ISchDataObject dataObject, string newUniqueId, DesignUtils.SchematicBuilder schematicBuilder, IUniqueIdGenerator generator)
        {
            generator.DisableUniqueIdsExcluding();
            try
            {
                var deleteActions = new SchProcessAction();
                deleteActions.DeleteObject(dataObject);
                schematicBuilder.ProcessObjectsSynchronized(deleteActions);
            }
            finally
            {
                generator.EnableUniqueIdsExcluding();
            }
            RegenerateUniqueId(dataObject, newUniqueId, generator);

            var addActions = new SchProcessAction();
            addActions.AddObject(dataObject);
            schematicBuilder.ProcessObjectsSynchronized(addActions);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The id is captured before the base change so the containing document can update its
        /// handle from the previous id. The document itself is skipped. Previous-id tracking on the
        /// object is reset after each regeneration.
        /// </summary>
        protected override void RegenerateUniqueId(ISchDataObject dataObject, string newUniqueId, IUniqueIdGenerator generator)
        {
            var previousUniqueId = dataObject.GetUniqueId();
            base.RegenerateUniqueId(dataObject, newUniqueId, generator);
            if (dataObject is IKeepPreviousUniqueId keepPreviousUniqueId)
                keepPreviousUniqueId.ResetUniqueIdPrevious();

            if (dataObject is SchDataDocument) return;
            if(((dataObject as SchDataObject)?.GetDocument() as SchDataDocument) is SchDataDocument schDataDocument) schDataDocument.UpdateHandle(dataObject, previousUniqueId);
        }

        protected override void AddMappingInfo(string oldUniqueId, string newUniqueId, TObjectId objectType)
        {
            AddMappingInfo(new UniqueIdMappingInfo(oldUniqueId, newUniqueId, objectType));
        }

        private void AddMappingInfo(UniqueIdMappingInfo mappingInfo)
        {
            mappingInfos ??= new List<UniqueIdMappingInfo>();
            mappingInfos.Add(mappingInfo);
        }

        /// <summary>
        /// Does nothing before the first mapping is added. Otherwise it removes every entry that
        /// matches all three fields.
        /// </summary>
        private void RemoveMappingInfo(string oldUniqueId, string newUniqueId, TObjectId objectType)
        {
            mappingInfos?.RemoveAll(mappingInfo => mappingInfo.OldUniqueId.Equals(oldUniqueId) &&
                                                   mappingInfo.NewUniqueId.Equals(newUniqueId) &&
                                                   mappingInfo.ObjectType == objectType);
        }

        #endregion
    }
}
