/*
 * Modes of the components panel, with integer values fixed explicitly from 0 to 5.
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public enum ComponentsPanelMode
    {
        Normal = 0,
        Replace = 1,
        ManagedSearch = 2,
        ReplaceGenericComponent = 3,
        ServerModelsSearch = 4,
        SimModelsSearch = 5
    }
}
