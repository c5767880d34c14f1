

/*
 * Options-form data manager for the component types settings. Each file and previous-version hook
 * is overridden with an empty body, so nothing is written or read locally.
 */
namespace Melnotro.Edp.ComponentSearch.Plugin.Settings;


public class ComponentTypesSettingsFormDataManager : DXP.OptionsFormDataManager
{
    private const string SectionNameComponentTypes = "Component Types"; 
    
    public ComponentTypesSettingsFormDataManager() : base()
    {
    }

    /// <summary>The component types are the server's: no file of this machine keeps them.</summary>
    public override void SaveSettingsToFiles(RT_CommonInterfaces.IStrings settingsFiles)
    {
    }

    public override void LoadSettingsFromFiles(RT_CommonInterfaces.IStrings settingsFiles, string documentsInstallPath)
    {
    }

    /// <summary>
    /// Nothing is carried over from an earlier version, whatever index is passed.
    /// </summary>
    public override void LoadSettingsFromPreviousVersion(int previousVersionIndex)
    {
    }
}
