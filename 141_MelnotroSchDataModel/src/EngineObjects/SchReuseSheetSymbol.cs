/*
 * Wraps a reuse-block sheet symbol around a SchDataReuseSheetSymbol data object and forwards block
 * and snippet identifiers, document file-name mappings, server parameter names and power-object
 * name mappings to that object and its ReuseBlockInfo. Instances come from Create, which runs Init
 * after the constructor, and CreateInstance sends copies through the same path before CopyFieldsTo
 * carries MainFilePath across. Parameter strings come in through SetFromParameters and go back out
 * through AddFieldsToHash under the same eleven keys. A user import has to be bracketed by
 * PreProcess_Import_FromUser, which snapshots the current identifiers, and then
 * PostProcess_Import_FromUser, which compares against that snapshot to decide whether to refresh
 * the block from the vault.
 */
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Edp.Interfaces.SchematicInterfaces.EditorRequests;
using Melnotro.Sch.Base.Objects;
using Melnotro.Sch.Base.SDK;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Editor;
using Basic;
using RT_SafeInterfaceList;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchReuseSheetSymbol : SchSheetSymbol, ISchReuseSheetSymbol, ISchReuseBlockImplementation
    {
        /// <summary>
        /// Hides the base data object with the reuse-specific type, and every accessor below reads
        /// and writes through it.
        /// </summary>
        private Objects.SchDataReuseSheetSymbol DataObject { get; }

        /// <summary>
        /// Snapshot fields filled by PreProcess_Import_FromUser. They start empty, so a PostProcess
        /// call with no earlier PreProcess compares against empty strings.
        /// </summary>
        private string saveDesignItemId = string.Empty;
        private string saveBlockRevisionGuid = string.Empty;
        private string saveSchRevisionGuid = string.Empty;

        protected SchReuseSheetSymbol(SchDataReuseSheetSymbol dataObject) : base(dataObject)
        {
            // With a null argument, the data object the base constructor holds is reused, cast to
            // the reuse type. The cast gives null if that object is of another type.
            DataObject = dataObject ?? (base.DataObject as SchDataReuseSheetSymbol);
            // Reuse symbols get a read-only file name from construction on.
            SetFileNameReadOnly(true);
        }

        public static SchReuseSheetSymbol Create(SchDataReuseSheetSymbol dataObject)
        {
            var result = new SchReuseSheetSymbol(dataObject);
            // Init runs here, after the constructor has assigned DataObject, and not inside the
            // constructor, so Create is the way to get an initialized instance.
            result.Init();
            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // A data object of any other type arrives as null, so the constructor falls back to
            // the base data object.
            return Create(dataObject as SchDataReuseSheetSymbol);
        }

        protected override void Init()
        {
            base.Init();

            this.SetState_Default(this.DefaultUnitSystem, true, this.CreatedByDataObject);
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            // Base fields are copied first. MainFilePath lives on this wrapper and not on the data
            // object, so it has to be copied explicitly, and the type test skips it for other
            // container kinds.
            base.CopyFieldsTo(container);
            if (container is SchReuseSheetSymbol reuseSheetSymbol)
            {
                reuseSheetSymbol.MainFilePath = this.MainFilePath;
            }
        }

        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
            // Reuse Sheet Symbols should not support incrementing name
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit | makes every Process call run even after one returns true.
            // The result is true if the base call or any key's Process returned true.
            return base.SetFromParameters(parameters) |
                parameters.Process("BlockServerName", v => DataObject.ReuseBlockInfo.BlockServerName = v) |
                parameters.Process("BlockDescription", v => DataObject.ReuseBlockInfo.BlockDescription = v) |
                parameters.Process("BlockVaultGUID", v => DataObject.ReuseBlockInfo.BlockVaultGuid = v) |
                parameters.Process("BlockItemGUID", v => DataObject.ReuseBlockInfo.BlockItemGuid = v) |
                parameters.Process("BlockItemRevisionGUID", v => DataObject.ReuseBlockInfo.BlockItemRevisionGuid = v) |
                parameters.Process("SchSnippetVaultGUID", v => DataObject.ReuseBlockInfo.SchSnippetVaultGuid = v) |
                parameters.Process("SchSnippetItemGUID", v => DataObject.ReuseBlockInfo.SchSnippetItemGuid = v) |
                parameters.Process("SchSnippetItemRevisionGUID", v => DataObject.ReuseBlockInfo.SchSnippetItemRevisionGuid = v) |
                parameters.Process("PcbSnippetVaultGUID", v => DataObject.ReuseBlockInfo.PcbSnippetVaultGuid = v) |
                parameters.Process("PcbSnippetItemGUID", v => DataObject.ReuseBlockInfo.PcbSnippetItemGuid = v) |
                parameters.Process("PcbSnippetItemRevisionGUID", v => DataObject.ReuseBlockInfo.PcbSnippetItemRevisionGuid = v);
        }

        public override void AddFieldsToHash(IList<string> parameters)
        {
            // The base fields are added first. The keys match those read in SetFromParameters, so
            // a hashed parameter set can be fed back in to rebuild the same ReuseBlockInfo values.
            base.AddFieldsToHash(parameters);
            this.AddFieldToHash(parameters, "BlockServerName", DataObject.ReuseBlockInfo.BlockServerName);
            this.AddFieldToHash(parameters, "BlockDescription", DataObject.ReuseBlockInfo.BlockDescription);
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

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eReuseSheetSymbol;
        }

        /// <summary>
        /// The setters write straight through to the data object without validation or any
        /// invalidation call.
        /// </summary>
        public void SetState_BlockDescription(string value) => DataObject.ReuseBlockInfo.BlockDescription = value;

        /// <summary>
        /// BlockName is stored on the data object itself rather than in ReuseBlockInfo, and it is
        /// neither hashed nor read from parameters.
        /// </summary>
        public void SetState_BlockName(string value) => DataObject.BlockName = value;

        public void SetState_BlockServerName(string value) => DataObject.ReuseBlockInfo.BlockServerName = value;

        public void SetState_BlockVaultGUID(string value) => DataObject.ReuseBlockInfo.BlockVaultGuid = value;

        public void SetState_BlockItemGUID(string value) => DataObject.ReuseBlockInfo.BlockItemGuid = value;

        public void SetState_BlockItemRevisionGUID(string value) => DataObject.ReuseBlockInfo.BlockItemRevisionGuid = value;

        public void SetState_SchSnippetVaultGUID(string value) => DataObject.ReuseBlockInfo.SchSnippetVaultGuid = value;

        public void SetState_SchSnippetItemGUID(string value) => DataObject.ReuseBlockInfo.SchSnippetItemGuid = value;

        public void SetState_SchSnippetItemRevisionGUID(string value) => DataObject.ReuseBlockInfo.SchSnippetItemRevisionGuid = value;

        public void SetState_PcbSnippetVaultGUID(string value) => DataObject.ReuseBlockInfo.PcbSnippetVaultGuid = value;

        public void SetState_PcbSnippetItemGUID(string value) => DataObject.ReuseBlockInfo.PcbSnippetItemGuid = value;

        public void SetState_PcbSnippetItemRevisionGUID(string value) => DataObject.ReuseBlockInfo.PcbSnippetItemRevisionGuid = value;

        public string GetState_BlockDescription() => DataObject.ReuseBlockInfo.BlockDescription;

        public string GetState_BlockName() => DataObject.BlockName;

        public string GetState_BlockServerName() => DataObject.ReuseBlockInfo.BlockServerName;

        public string GetState_BlockVaultGUID() => DataObject.ReuseBlockInfo.BlockVaultGuid;

        public string GetState_BlockItemGUID() => DataObject.ReuseBlockInfo.BlockItemGuid;

        public string GetState_BlockItemRevisionGUID() => DataObject.ReuseBlockInfo.BlockItemRevisionGuid;

        public string GetState_SchSnippetVaultGUID() => DataObject.ReuseBlockInfo.SchSnippetVaultGuid;

        public string GetState_SchSnippetItemGUID() => DataObject.ReuseBlockInfo.SchSnippetItemGuid;

        public string GetState_SchSnippetItemRevisionGUID() => DataObject.ReuseBlockInfo.SchSnippetItemRevisionGuid;

        public string GetState_PcbSnippetVaultGUID() => DataObject.ReuseBlockInfo.PcbSnippetVaultGuid;

        public string GetState_PcbSnippetItemGUID() => DataObject.ReuseBlockInfo.PcbSnippetItemGuid;

        public string GetState_PcbSnippetItemRevisionGUID() => DataObject.ReuseBlockInfo.PcbSnippetItemRevisionGuid;

        public void AddDocumentFileNameMapping(string originalDocFileName, string mappedDocFileName)
        {
            // The first mapping for an original file name wins, and later ones with the same name
            // are ignored instead of overwriting it.
            if (!DataObject.ReuseBlockInfo.DocsFileNamesMappings.ContainsKey(originalDocFileName)) DataObject.ReuseBlockInfo.DocsFileNamesMappings.Add(originalDocFileName, mappedDocFileName);
        }

        public void ClearDocumentFileNameMapping()
        {
            DataObject.ReuseBlockInfo.DocsFileNamesMappings.Clear();
        }

        public void CalculateAndSetNewReuseBlockName()
        {
            // Convenience overload that passes no caller-supplied set of used names.
            this.CalculateAndSetNewReuseBlockName(null);
        }

        public void ClearServerParametersNames()
        {
            DataObject.ServerParametersNames.Clear();
        }

        public void AddServerParameterName(string paramName)
        {
            // These names decide IsParameterReadOnly and IsServerParameterName, and
            // RemoveParameter drops a name again when its parameter goes.
            DataObject.ServerParametersNames.Add(paramName);
        }

        public bool IsServerParameterName(string paramName)
        {
            return DataObject.ServerParametersNames.Contains(paramName);
        }

        public void SetRevisionFileMappings(string value)
        {
            DataObject.ReuseBlockInfo.SetRevisionFileMappingsAsString(value);
        }

        /// <summary>
        /// Exposes the live mapping as a read-only view, and changes go through
        /// AddDocumentFileNameMapping and ClearDocumentFileNameMapping.
        /// </summary>
        public IReadOnlyDictionary<string, string> DocumentFileMapping => DataObject.ReuseBlockInfo.DocsFileNamesMappings;

        /// <summary>
        /// Kept only on this wrapper: not hashed, not set from parameters, and carried to copies
        /// only by CopyFieldsTo.
        /// </summary>
        public string MainFilePath { get; set; }

        /// <summary>
        /// Resolved through the IoC provider on every access, with no caching.
        /// </summary>
        public IReadOnlyList<ISch_PowerObject> PowerObjectsBelongingTo =>
            IoCProvider.Resolve<IExternalDataAccess>().GetPowerObjectsBelongingTo((ISchReuseBlockImplementation)this);

        public IReadOnlyDictionary<string, string> PowerObjectsNameMappings => DataObject.PowerObjectsNameMappings;

        public string SetPowerObjectName(string originalName, string newName)
        {
            // The helper returns both the final name and whether to drop the mapping. Assigning
            // through the indexer overwrites any earlier entry, so each original name has at most
            // one mapping.
            newName = ReuseBlockUtils.CalculateNewPowerObjectName(originalName, newName, out var removeMapping);
            if (removeMapping)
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
            // Server-supplied parameter names count as read-only, which is the same test as
            // IsServerParameterName.
            return DataObject.ServerParametersNames.Contains(paramName);
        }

        public void CalculateAndSetNewReuseBlockName(HashSet<string> usedNames)
        {
            string sheetName = this.GetState_SheetName().GetState_Text();
            // The usable name is worked out from the current sheet-name text and the optional
            // usedNames set, then written back into the same sheet-name object.
            var newName = IoCProvider.Resolve<IExternalDataAccess>().GetUsableReuseBlockName(sheetName, usedNames);
            this.GetState_SheetName().SetState_Text(newName);
            // The text rectangle is invalidated because the sheet-name text has just changed.
            this.InvalidateTextRect();
        }

        public override void PreProcess_Import_FromUser()
        {
            // Must run before the import overwrites these fields, because
            // PostProcess_Import_FromUser compares the new values against this snapshot.
            this.saveDesignItemId = this.GetState_DesignItemId();
            this.saveBlockRevisionGuid = this.GetState_BlockItemRevisionGUID();
            this.saveSchRevisionGuid = this.GetState_SchSnippetItemRevisionGUID();
        }

        public override void PostProcess_Import_FromUser()
        {
            // A vault refresh is only considered when both the block vault GUID and the block
            // revision GUID are non-empty.
            if (!string.IsNullOrEmpty(this.GetState_BlockVaultGUID()) && !string.IsNullOrEmpty(this.GetState_BlockItemRevisionGUID()))
            {
                // An unchanged block revision, compared case-insensitively so that "ABC" equals
                // "abc", means there is nothing to update.
                if (this.GetState_BlockItemRevisionGUID().Equals(this.saveBlockRevisionGuid, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                string schRevisionGuid = this.GetState_SchSnippetItemRevisionGUID();
                // An unchanged schematic snippet revision is passed to UpdateFromVault as null
                // rather than as its value.
                if (string.Equals(schRevisionGuid, this.saveSchRevisionGuid, StringComparison.OrdinalIgnoreCase))
                {
                    schRevisionGuid = null;
                }

                ReuseBlockUpdater.UpdateFromVault(this, this.GetState_BlockVaultGUID(), this.GetState_BlockItemRevisionGUID(), schRevisionGuid);
            }
        }

        public override void RemoveParameter(ISchParameter parameter)
        {
            base.RemoveParameter(parameter);
            // Keeps ServerParametersNames in step, so a removed parameter's name stops counting as
            // read-only.
            DataObject.ServerParametersNames.Remove(parameter.GetState_Name());
        }
    }
}
