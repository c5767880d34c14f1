using DXP = Melnotro.Dxp.Interfaces.Plugin;


namespace Melnotro.Edp.ComponentSearch.Plugin.Settings;


/// <summary>
/// Data manager for the component-types settings page. All of its behaviour comes from the base
/// options form data manager.
/// </summary>
public class ComponentTypesSettingsFormDataManager : DXP.OptionsFormDataManager
{
    private const string SectionNameComponentTypes = "Component Types"; 
    
    public ComponentTypesSettingsFormDataManager() : base()
    {
    }
}
