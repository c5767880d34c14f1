/*
 * Kinds of special view, where None means no special view applies.
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public enum SpecialViewType
    {
        None,
        GenericComponents,
        FirstWorkspaceConnection,
        NoDataInCategory,
        EmptyWorkspaceLibrary,
        OfflineModeInfo
    }
}
