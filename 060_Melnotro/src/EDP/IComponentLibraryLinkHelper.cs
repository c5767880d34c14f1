using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Calls on a component's library link given as an argument.
    /// </summary>
    public static class IComponentLibraryLinkHelper
    {
        public static RT_Library.TLibIdentifierKind DM_LibIdentifierKind(IComponentLibraryLink link) => link.DM_LibIdentifierKind();
    }
}
