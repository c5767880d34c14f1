/*
 * Works against the EDP workspace to resolve open projects by GUID, list their commentable logical
 * documents, and find or wrap a document for commenting. GetProjectByManagedProjectGuid is the
 * shared entry point: document lookups, the ordered document set and the commented-document
 * wrapper all go through it. The remaining extensions decide whether a document kind, a connection
 * state or a project allows commenting. They combine project flags with connection and option
 * checks from DxpHelper and InternalOptionsHelper.
 */
using EDP;
using RT_AnalyticsMonitorInterface;
using RT_ClientServerInterface;
using Rt_EDMS;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Edp.Classes;
using RT_CommonInterfaces;
using Rt_Comments.Interfaces;
using Utils = EDP.Utils;

// ReSharper disable once CheckNamespace
namespace Melnotro.Comments.Helpers
{
    public static class EdpHelper
    {
        /// <summary>
        /// Получить IProject для проекта по его полному пути.
        /// </summary>
        /// <param name="fullPath">Полный путь к проекту (без него получение проекта не будет работать для проектов, location которых = PLACE_ANYWHERE)</param>
        public static IProject? GetProjectFromPath(string fullPath)
        {
            return EdpExtenstions.GetProjectFromPath(fullPath);
        }

        public static IEnumerable<IDocument>? GetProjectDocuments(string managedProjectGuid)
        {
            var project = GetProjectByManagedProjectGuid(managedProjectGuid);
            // Null when no open project matches; the sequence is lazy and reads the project again
            // each time it is enumerated.
            return project?.GetDocuments(document => document.CanBeCommented());
        }
        
        /// <summary>
        /// Возвращает документы проекта упорядоченными по их позиции
        /// </summary>
        /// <param name="managedProjectGuid">GUID проекта</param>
        /// <returns>Документы в порядке позиции в проекте</returns>
        public static DocumentOrderedSet? GetProjectDocumentsOrdered(string managedProjectGuid)
        {
            var project = GetProjectByManagedProjectGuid(managedProjectGuid);
            if (project is not null)
            {
                // Materialised so that the index i below is a stable position in the filtered
                // list.
                var documents = project.GetDocuments(document => document.CanBeCommented()).ToList();
                
                var documentOrderedSet = new DocumentOrderedSet();
                var currentIds = new HashSet<string>();
                for(int i=0; i<documents.Count; ++i)
                {
                    var document = documents[i];
                    var id = document.GetDocumentUniqueId();

                    // Documents without an id are always added, since they cannot be deduplicated;
                    // for a repeated id only the first is kept. The order index is the position in
                    // the filtered list, so skipped documents leave gaps: ids A, B, A, C are added
                    // with indices 0, 1 and 3.
                    if (string.IsNullOrEmpty(id) || !currentIds.Contains(id))
                    {
                        documentOrderedSet.Add(document, i);
                        currentIds.Add(id);
                    }
                }
                
                return documentOrderedSet;
            }

            return null;
        }

        public static IEDMS_Vault? GetInstalledVaultByGUID(string vaultGuid)
        {
            return Utils.GetVaultManager().GetInstalledVaultByGUID(vaultGuid);
        }

        public static IDocument? GetFocusedDocument()
        {
            return GlobalVars.EDPWorkspace.DM_FocusedDocument();
        }

        public static IProject? GetFocusedProject()
        {
            return GlobalVars.EDPWorkspace.DM_FocusedProject();
        }

        public static IDocument? FindDocument(string managedProjectGuid, DocumentIdentity documentRef)
        {
            var project = GetProjectByManagedProjectGuid(managedProjectGuid);
            return project?.FindDocument(documentRef);
        }

        public static ICommentedDocument2? FindCommentedDocument(string managedProjectGuid, DocumentIdentity documentRef)
        {
            var document = FindDocument(managedProjectGuid, documentRef);
            return document?.GetCommentedDocument();
        }

        public static IProject? GetProjectByManagedProjectGuid(string managedProjectGuid)
        {
            foreach (var project in GetOpenedProjects())
            {
                // Reuse blocks match on their file-less item GUID. If that fails they, like every
                // other project, are still tested against the managed and offline GUIDs. All
                // comparisons ignore case, and the first match in workspace order is returned.
                if (project.DM_IsReuseBlock() && project.DM_FileLessItemGUID().SameText(managedProjectGuid))
                    return project;

                if (managedProjectGuid.SameText(project.DM_ManagedProjectGUID())
                    || managedProjectGuid.SameText(project.DM_OfflineProjectGUID()))
                    return project;
            }

            return null;
        }

        private static IEnumerable<IProject> GetOpenedProjects()
        {
            var ws = GlobalVars.EDPWorkspace;
            // The count is read once when enumeration starts, and projects are fetched by index up
            // to it.
            var count = ws.DM_ProjectCount();
            for (var i = 0; i < count; i++)
                yield return ws.DM_Projects(i);
        }

        public static IEnumerable<IDocument> GetDocuments(this IProject project, Func<IDocument, bool>? predicate = null)
        {
            // Same pattern as GetOpenedProjects: the count is fixed at the start, the predicate is
            // applied per document, and a null predicate keeps everything.
            var count = project.DM_LogicalDocumentCount();
            for (var i = 0; i < count; i++)
            {
                var document = project.DM_LogicalDocuments(i);
                if (predicate == null || predicate(document))
                    yield return document;
            }
        }

        /// <summary>
        /// Получает ID документа. Учитывает ReuseBlock — в таком случае возвращает GUID ReuseBlock'а.
        /// </summary>
        public static string? GetDocumentUniqueId(this IDocument document)
        {
            return document.DM_DocumentID();
        }
        
        /// <summary>
        /// Получает ID документа. Учитывает ReuseBlock — в таком случае возвращает GUID ReuseBlock'а.
        /// </summary>
        public static string? GetDocumentUniqueId(this IServerDocument serverDocument)
        {
            return ((IDocument?)DxpHelper.GetSourceDocument(serverDocument))?.GetDocumentUniqueId();
        }

        public static ICommentedDocument2? GetCommentedDocument(this IDocument document)
        {
            // Uses the attached server document, or else asks the client for one by full path.
            // Documents with graphical comment support get a GdiCommentedDocument wrapper. The
            // rest are returned directly if they implement ICommentedDocument2, and otherwise null
            // is returned.
            var serverDocument = document.DM_ServerDocument() ?? DXP.GlobalVars.Client.GetDocumentByPath(document.DM_FullPath());
           
            if (serverDocument.GraphicalCommentLayerSupport())
                return new GdiCommentedDocument(serverDocument);

            return serverDocument as ICommentedDocument2;
        }

        public static string? GetDocumentKind(string documentName)
        {
            // The name "BOM" in any casing maps straight to the kind "BOM" without asking the
            // client.
            if (documentName.SameText("BOM"))
                return "BOM";

            return DXP.GlobalVars.Client.GetDocumentKindFromDocumentFileName(documentName, true);
        }

        public static bool CanBeCommented(this IDocument document)
        {
            // A document needs an id or a file name before its kind is checked against
            // DocumentsSupportComments, which ignores case.
            if (string.IsNullOrEmpty(document.GetDocumentUniqueId()) && string.IsNullOrEmpty(document.DM_FileName()))
                return false;

            return DocumentsSupportComments.Contains(document.DM_DocumentKind());
        }

        public static bool ConnectionProvidesCommenting(this ConnectionState connectionState)
        {
            // Only Connected and OfflineMode allow commenting; every other state returns false.
            return connectionState switch
            {
                ConnectionState.Connected=>true,
                ConnectionState.OfflineMode=>true,
                _=>false,
            };
        }

        public static bool GraphicalCommentLayerSupport(this IServerDocument? document)
        {
            if (document == null)
                return false;
            
            // Обертки MBA-Shape документов находятся в проекте как IProject-IDocument и для них будут работать графические комментарии
            if (document is RT_MBA.ICommentedMbaDocument)
                return true;
            
            // For PCB documents, graphical comments depend on this boolean internal option, and
            // missing options count as false; any other kind returns false.
            if (document.GetKind().SameText("PCB"))
                return DXP.GlobalVars.Client.GetInternalOptions()?.ReadBoolean("PCB.GraphiteView") ?? false;

            return false;
        }

        public static bool SameDocument(this IServerDocument document, IServerDocument? otherDocument)
        {
            // Compares the source-document ids of both sides ignoring case; a null otherDocument
            // is compared as a null id.
            return GetDocumentUniqueId(document).SameText(otherDocument is null ? null : GetDocumentUniqueId(otherDocument));
        }

        public static bool Get_AllowCommenting(this IProject project)
        {
            return project.DM_IsReuseBlock() ? project.Get_AllowReuseBlockCommenting() : project.Get_AllowProjectCommenting(); 
        }
        
        public static bool Get_AllowProjectCommenting(this IProject project)
        {
            // Даже если нет соединения с A365 и нет IsOfflineCommentsSupported, можно комментить offline Melnotro documents
            if (project.DM_ManagedProjectGUID().Undefined() && project.DM_OfflineProjectGUID().Defined())
                return DxpHelper.IsOfflineCommentsSupported;
            
            return project.DM_IsSharedWithMe() || DxpHelper.IsConnectedToProjectServer(project.DM_VaultGUID());
        }

        public static bool Get_AllowReuseBlockCommenting(this IProject project)
        {
            // Даже в случае офлайн комментариев, комментить рузблоки можно.
            return InternalOptionsHelper.IsOptionEnabled("System.DesignReuse2.0") && !project.DM_IsFileLessClone() && project.DM_FileLessItemGUID().Defined();
        }
        
        /// <summary>
        /// Kind names that CanBeCommented matches, ignoring case.
        /// </summary>
        private static HashSet<string> DocumentsSupportComments { get; } = new ( StringComparer.OrdinalIgnoreCase)
        {
            "PCB", "SCH", "SdDoc",
            "HarnessWiringDiagram", "HarnessLayoutDrawing", "PcbDrawing", "HarnessDrawing", "MultiBoardDrawing",
            "BOM", "MultiBoardAssembly", "ESD"
        };
    }
}
