using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Calls on a project given as an argument.
    /// </summary>
    public static class IDXPProjectHelper
    {
        public static IDXPDocument DM_LogicalDocuments(IDXPProject project, int index) => project.DM_LogicalDocuments(index);
    }
}
