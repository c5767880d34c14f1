using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace DXP
{
    /// <summary>
    /// The base of an options page's data manager: the host moves the page's options
    /// through it. A page whose options pre-R10 preferences or settings files do not hold reads and
    /// writes nothing there.
    /// </summary>
    public class OptionsFormDataManager : IOptionsFormDataManager
    {
        public virtual void SaveSettingsToFiles(IStrings settingsFiles)
        {
        }

        public virtual void LoadSettingsFromFiles(IStrings settingsFiles, string documentsInstallPath)
        {
        }

        public virtual void LoadSettingsFromPreviousVersion(int previousVersionIndex)
        {
        }

        public virtual void LoadSettingsFromPreR10DXPPrefs(string registryPath, string extractedPath)
        {
        }
    }
}
