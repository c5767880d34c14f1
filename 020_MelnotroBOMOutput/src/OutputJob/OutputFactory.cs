/*
 * COM-visible entry point through which the host obtains the objects of an output job: the
 * settings, the host that generates files, the settings dialog and the metafile helper. Initialize
 * stores the client in a static property, so every factory instance shares it and the last call
 * wins.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_Outputs;

namespace Melnotro.BOM.Output.OutputJob
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class OutputFactory
    {
        public static IClient Client { get; private set; }

        public void Initialize(IClient client)
        {
            Client = client;
        }

        public OutputSettings CreateSettings(IOutputGenerator outputGenerator)
        {
            return new OutputSettings(outputGenerator);
        }
        
        public OutputHost CreateHost(OutputSettings settings, string targetFolder)
        {
            return new OutputHost(settings, targetFolder);
        }
        
        public OutputSettingsDialog CreateSettingsDialog()
        {
            return new OutputSettingsDialog();
        }

        public OutputMetafileHelper CreateMetafileHelper(OutputSettings settings)
        {
            return new OutputMetafileHelper(settings);
        }
    }
}
