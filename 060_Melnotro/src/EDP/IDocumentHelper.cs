using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Calls on a document given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IDocumentHelper
    {
        public static IComponent DM_Components(IDocument document, int argIndex) => document.DM_Components(argIndex);

        public static INet DM_Nets(IDocument document, int argIndex) => document.DM_Nets(argIndex);

        public static IDocument DM_PhysicalDocument(IDocument document, int argIndex) => document.DM_PhysicalDocument(argIndex);

        public static IProject DM_Project(IDocument document) => document.DM_Project();

        public static RT_ClientServerInterface.IServerDocument DM_ServerDocument(IDocument document) => document.DM_ServerDocument();
    }
}
