using DXP;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Designer.SystemDesign.External.Edp
{
    /// <summary>
    /// The system designer's helpers over the host's workspace: projects by their file or by the
    /// file of one of their documents, compiling and saving them.
    /// </summary>
    internal static class EdpHelper
    {
        /// <summary>
        /// Null without a client or when its workspace is not the workspace manager's.
        /// </summary>
        internal static IWorkspace Workspace => GlobalVars.Client?.GetDXPWorkspace() as IWorkspace;

        internal static IProject GetProjectByFileName(string projectFileName) => Workspace?.DM_GetProjectFromPath(projectFileName);

        /// <summary>
        /// The project that holds the document of the file; null when the workspace does not know the file.
        /// </summary>
        internal static IProject GetProjectByDocumentFileName(string documentFileName) => Workspace?.DM_GetDocumentFromPath(documentFileName)?.DM_Project();

        internal static IProject GetProject(this IServerDocument document) => GetProjectByDocumentFileName(document.GetFileName());

        /// <summary>
        /// Tells the workspace that the document's file changed now (its date modified).
        /// </summary>
        internal static void UpdateDocumentModifiedDate(string documentFileName) => Workspace?.DM_GetDocumentFromPath(documentFileName)?.DM_UpdateDateModified();

        /// <summary>
        /// Checks the managed project's revision out of the vault through the workspace; false (no
        /// path) without a workspace or when the checkout fails.
        /// </summary>
        internal static bool CheckoutManagedProject(string managedProjectGuid, string revisionGuid, out string managedProjectPath)
        {
            managedProjectPath = null;
            var workspace = Workspace;
            return workspace != null && workspace.DM_CheckoutManagedProject(managedProjectGuid, revisionGuid, out managedProjectPath);
        }

        internal static void Compile(IProject project)
        {
            project?.DM_Compile();
        }

        /// <summary>
        /// Compiles the project that holds the document of the file.
        /// </summary>
        internal static void CompileDocument(string documentFileName)
        {
            Compile(GetProjectByDocumentFileName(documentFileName));
        }

        /// <summary>
        /// Saves the project's file in its own format.
        /// </summary>
        internal static void Save(IProject project)
        {
            project?.DM_ServerDocument()?.DoFileSave(string.Empty);
        }

        /// <summary>
        /// Saves the document's file in its own format.
        /// </summary>
        internal static void Save(IDocument document)
        {
            document?.DM_ServerDocument()?.DoFileSave(string.Empty);
        }
    }
}
