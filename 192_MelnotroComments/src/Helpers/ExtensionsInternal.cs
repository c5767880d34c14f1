/*
 * Extension helpers that turn host project and document objects into the comment module's own
 * descriptors. GetProjectInfo picks one of three ProjectInfo kinds from the project's state.
 * GetDocumentInfo pairs a document's unique id, file name and kind with its project descriptor.
 * The server-document overloads first reach the underlying project or source document through
 * DxpHelper.
 */
using System;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.ServerModule.Adapters;
using Rt_Comments.Interfaces;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Comments.Helpers;

internal static class ExtensionsInternal
{
    internal static IProject GetProject(this IServerDocument serverDocument)
    {
        return (IProject)DxpHelper.GetDxpProject(serverDocument);
    }

    internal static bool IsFreeDocumentsProject(this IProject project)
    {
        return DxpHelper.IsFreeDocumentsProject((IDXPProject)project);
    }

    internal static IProjectInfo GetProjectInfo(this IProject project)
    {
        // Reuse blocks are checked first, but only while the design reuse option is enabled; the
        // descriptor then carries the file-less item GUID instead of a project GUID.
        if (project.DM_IsReuseBlock() && InternalOptionsHelper.IsOptionEnabled("System.DesignReuse2.0"))
        {
            return ServerModule.ProjectInfo.ReuseBlock(project.DM_FileLessItemGUID(), project.DM_FileLessVaultGUID());
        }

        if (project.DM_ManagedProjectGUID().Defined())
        {
            return ServerModule.ProjectInfo.PcbProject(project.DM_ManagedProjectGUID(), project.DM_VaultGUID(),
                project.DM_IsSharedWithMe(), project.DM_IsVaultFileLessEditing());
        }

        // A project with neither a managed GUID nor an offline GUID gets a freshly generated
        // offline GUID written back onto it, so later calls for the same project return the same
        // id.
        if (project.DM_OfflineProjectGUID().Undefined())
        {
            project.DM_SetOfflineProjectGUID(Guid.NewGuid().ToString());
        }

        return ServerModule.ProjectInfo.OfflineProject(project.DM_OfflineProjectGUID(), project.DM_VaultGUID(),
            project.DM_IsVaultFileLessEditing());
    }

    internal static void AddCommentThread(this ICommentedDocument2 commentedDocument, Contracts.Model.CommentThread thread, IProjectInfo projectInfo, Contracts.Services.IUserManagerService userManagerService)
    {
        var commentThread = CommentThreadListAdapter.CommentThreadAdapterFactory(thread, projectInfo, userManagerService);
        commentedDocument.AddCommentThread(commentThread);
    }

    internal static IDocumentInfo GetDocumentInfo(this IDocument document)
    {
        string documentUniqueId = EdpHelper.GetDocumentUniqueId(document);
        string documentName = document.DM_FileName();
        string documentKind = document.DM_DocumentKind();
        IProject project = document.DM_Project();

        // A document without a project yields a DocumentInfo whose Project is null.
        return new ServerModule.DocumentInfo(documentUniqueId, documentName, documentKind,
            project?.GetProjectInfo());
    }

    internal static IDocumentInfo GetDocumentInfo(this IServerDocument serverDocument)
    {
        var document = (IDocument)DxpHelper.GetSourceDocument(serverDocument);
        // Returns null when the server document has no source document behind it, and the
        // notification handlers check for that null before using the result.
        if (document is null)
        {
            return null;
        }

        return document.GetDocumentInfo();
    }
}
