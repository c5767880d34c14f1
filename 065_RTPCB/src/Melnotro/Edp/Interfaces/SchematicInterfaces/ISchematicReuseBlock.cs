/*
 * State interface for a schematic reuse block, with all its members in one region. It sets the
 * design item id and the vault, item, revision and snippet GUID strings. It also holds a document
 * file name mapping and a main file path, exposes power objects with a name mapping, and answers
 * whether a parameter is read-only. Of the GUIDs, only the revision GUID can also be read back
 * through this interface.
 */
using System.Collections.Generic;
using Rt_Schematic;

namespace Melnotro.Edp.Interfaces.SchematicInterfaces
{
    public interface ISchematicReuseBlock
    {
        #region Reuse Block

        void CalculateAndSetNewReuseBlockName(HashSet<string> usedNames);
        void SetState_DesignItemId(string designItemId);
        void SetState_BlockVaultGUID(string vaultGuid);
        void SetState_BlockItemGUID(string itemGuid);
        string GetState_RevisionGUID();
        void SetState_RevisionGUID(string revisionGuid);
        void SetState_SchSnippetItemGUID(string itemGuid);
        void SetState_SchSnippetItemRevisionGUID(string revisionGuid);
        void SetState_PcbSnippetItemGUID(string itemGuid);
        void SetState_PcbSnippetItemRevisionGUID(string revisionGuid);

        void ClearDocumentFileNameMapping();
        void AddDocumentFileNameMapping(string originalDocFileName, string mappedDocFileName);
        /// <summary>
        /// Exposed read-only, so through this interface the only changes come from the clear and
        /// add methods above.
        /// </summary>
        IReadOnlyDictionary<string, string> DocumentFileMapping { get; }
        string MainFilePath { get; set; }

        /// <summary>
        /// Both power object members are nullable, so callers must check for null before using
        /// them.
        /// </summary>
        IReadOnlyList<ISch_PowerObject>? PowerObjectsBelongingTo { get; }
        IReadOnlyDictionary<string, string>? PowerObjectsNameMappings { get; }
        string SetPowerObjectName(string originalName, string newName);

        bool IsParameterReadOnly(string paramName);
        #endregion
    }
}
