/*
 * Static one-line forwards to the IProject passed in. They return documents by index or path, the
 * flattened document, variants, mappings, outputers, options storage and violations, each exactly
 * as the project gives it.
 */
using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Calls on a project given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IProjectHelper
    {
        /// <summary>
        /// The index-based getters pass argIndex through unchecked, so ranges are enforced by the
        /// project, if at all.
        /// </summary>
        public static IDocument DM_LogicalDocuments(IProject project, int argIndex) => project.DM_LogicalDocuments(argIndex);

        public static IDocument DM_GeneratedDocuments(IProject project, int argIndex) => project.DM_GeneratedDocuments(argIndex);

        public static IDocument DM_DocumentFlattened(IProject project) => project.DM_DocumentFlattened();

        public static IDocument DM_GetDocumentFromPath(IProject project, string argDocumentPath) => project.DM_GetDocumentFromPath(argDocumentPath);

        /// <summary>
        /// The type is fully qualified because RT_ClientServerInterface is not among this file's
        /// using directives. The same applies to RT_CommonInterfaces on DM_OptionsStorage.
        /// </summary>
        public static RT_ClientServerInterface.IServerDocument DM_ServerDocument(IProject project) => project.DM_ServerDocument();

        public static IUnifiedDataModel DM_DataModel(IProject project) => project.DM_DataModel();

        public static IProjectVariant DM_CurrentProjectVariant(IProject project) => project.DM_CurrentProjectVariant();

        public static IProjectVariant DM_ProjectVariants(IProject project, int argIndex) => project.DM_ProjectVariants(argIndex);

        /// <summary>
        /// Keyed by an implementation document string rather than by index, just as DM_Outputers is
        /// keyed by a name string.
        /// </summary>
        public static IComponentMappings DM_ComponentMappings(IProject project, string argImplementationDocument) => project.DM_ComponentMappings(argImplementationDocument);

        public static IOutputer DM_Outputers(IProject project, string argName) => project.DM_Outputers(argName);

        public static RT_CommonInterfaces.IOptionsStorage DM_OptionsStorage(IProject project) => project.DM_OptionsStorage();

        public static IViolation DM_Violations(IProject project, int argIndex) => project.DM_Violations(argIndex);
    }
}
