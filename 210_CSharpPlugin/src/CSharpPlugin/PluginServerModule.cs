/*
 * Creates the plugin's server module, which on construction installs a bundled integrated library
 * into the client's library folder; it registers no commands and creates no documents.
 */
using System.IO;
using System.Reflection;
using DXP;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// A class for creating a client plugin module interface.
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
    public class PluginServerModule : ServerModule
    {
        public PluginServerModule(IClient argClient, string argModuleName) : base(argClient, argModuleName)
        {
            CopyIntLibrary(argClient);
        }

        private static void CopyIntLibrary(IClient argClient)
        {
            // The source is the Library subfolder next to this assembly's own file, not the
            // working directory.
            string argSourcePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Library", "Microchip Touch Sensors.IntLib");
            string libraryFolder = IClientHelper.GetClientAPI(argClient).SpecialFolder_MelnotroLibrary();
            string argDestinationPath = Path.Combine(libraryFolder, "MicrochipTouch", "Microchip Touch Sensors.IntLib");
            // The copy is skipped without notice when the bundled file is absent or the client's
            // library folder does not exist.
            if (File.Exists(argSourcePath) && Directory.Exists(libraryFolder))
            {
                try
                {
                    // Creates the target subfolder if needed; the copy overwrites an existing
                    // file, and errors are swallowed.
                    Directory.CreateDirectory(Path.GetDirectoryName(argDestinationPath));
                    File.Copy(argSourcePath, argDestinationPath, true);
                }
                catch
                {
                }
            }
        }

        protected override void InitializeCommands()
        { } 
 
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        } 
    }
}
