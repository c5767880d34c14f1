/*
 * Creates a plugin server module for each passed client, with the fixed label "Workflow".
 */
using System.Runtime.InteropServices;



namespace CSharpPlugin
{
    /// <summary>
    /// COM callers reach this class only through IPluginFactory.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory: IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            return new PluginServerModule(client, "Workflow");
        }
    }
}
