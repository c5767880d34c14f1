using System.Runtime.InteropServices;
using Melnotro.Designer.SystemDesign.Implementation.Hosting;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// <summary>
    /// What the host creates by name through DotNetSupport (CreateObject(dll, "CSharpPlugin.PluginFactory"))
    /// and asks for the system designer's server module.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PluginFactory
    {
        /// <summary>
        /// The module is made with the host's client; without a user interface (the product's NoGUI
        /// feature, which the module's composition reads too) it runs in its no-UI mode.
        /// </summary>
        public object InvokePluginFactory(IClient client)
        {
            return new SystemDesignServerModule(client, DXP.ProductFeatures.IsNoGUIMode);
        }
    }
}
