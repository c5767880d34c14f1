using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace DXP
{
    /// <summary>
    /// The base of an options page's data manager: the host moves the page's options
    /// through it. A page whose options pre-R10 preferences do not hold reads nothing from them.
    /// </summary>
    public abstract class OptionsFormDataManager : IOptionsFormDataManager
    {
        public abstract void SaveSettingsToFiles(IStrings settingsFiles);

        public abstract void LoadSettingsFromFiles(IStrings settingsFiles, string documentsInstallPath);

        public abstract void LoadSettingsFromPreviousVersion(int previousVersionIndex);

        public virtual void LoadSettingsFromPreR10DXPPrefs(string registryPath, string extractedPath)
        {
        }
    }
}
