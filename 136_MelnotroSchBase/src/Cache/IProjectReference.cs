/*
 * Registry keyed by project path. A project is first registered with its document relation, then
 * getters for logical, physical, flattened and system design documents are registered under the
 * same path, so the matching Get calls can reach them. FindProject maps a document path back to
 * its owning project. The registry also serves project variant ids and a per-project store of
 * cross-reference info strings keyed by handle.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using RT_Workspace;

namespace Melnotro.Sch.Base.Cache
{
    #region IProjectReference interface

    public interface IProjectReference
    {
        void RegisterProject(string projectPath, IProjectDocumentsRelation documents);
        void UnregisterProject(string projectPath);
        string? FindProject(string documentPath);

        void RegisterDocumentLogicalGetter(string projectPath, Func<string, IDDMDocument?> documentGet);
        void RegisterDocumentLogicalByUniqueIdGetter(string projectPath, Func<string, IDDMDocument?> documentGet);
        /// <summary>
        /// Takes two strings, matching the document path and room name that GetPhysicalDocument
        /// passes after the project path.
        /// </summary>
        void RegisterDocumentPhysicalGetter(string projectPath, Func<string, string, IDDMDocument?> documentGet);
        void RegisterDocumentFlattenedGetter(string projectPath, Func<IDocument?> documentGet);
        /// <summary>
        /// Unlike the other Register methods, the getter itself may be null here.
        /// </summary>
        void RegisterElectronicsSystemDesignDocumentGetter(string projectPath, Func<IElectronicsSystemDesignDocument?>? documentGet);

        IDDMDocument? GetLogicalDocument(string projectPath, string documentPath);
        IDDMDocument? GetLogicalDocumentByUniqueId(string projectPath, string documentUniqueId);
        IDDMDocument? GetPhysicalDocument(string projectPath, string documentPath, string roomName);
        IDocument? GetFlattenedDocument(string projectPath);
        IElectronicsSystemDesignDocument? GetElectronicsSystemDesignDocument(string projectPath);

        /// <summary>
        /// Drops the registered document getters for the project; it is a separate call from
        /// UnregisterProject.
        /// </summary>
        void UnregisterDocumentsProvider(string projectPath);

        (string? projectVariantId, string? activeProjectVariantId) GetProjectVariantId(string projectPath);
        void UpdateCrossRefObjectsInfos(string projectPath, IEnumerable<KeyValuePair<string, string>> crossRefObjectsInfosToUpdate);
        bool TryGetCrossRefObjectsInfo(string projectPath, string handle, out string? crossRefObjectsInfo);
    }

    #endregion
}
