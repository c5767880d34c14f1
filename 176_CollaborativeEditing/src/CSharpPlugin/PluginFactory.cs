using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// <summary>
    /// The class the host creates by name in the plug-in's dll: it returns the collaborative
    /// editing server module (the Compare command and the panel).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            return new CollaborativeEditing.CollaborativeEditingServerModule();
        }
    }
}
