using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Calls on a document given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IDXPDocumentHelper
    {
        public static IDXPProject DM_Project(IDXPDocument document) => document.DM_Project();
    }
}
