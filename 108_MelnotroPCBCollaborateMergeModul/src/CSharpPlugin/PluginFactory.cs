using System.Runtime.InteropServices;
using Melnotro.PCB.CollaborateMerge.Module.Factories;
using RT_ClientServerInterface;

namespace CSharpPlugin;

/// <summary>
/// The class the host creates by name in the plug-in's dll (not in the first commit; written as the
/// other plug-ins' factories): it returns the compare-and-merge server module.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class PluginFactory : IPluginFactory
{
    public object InvokePluginFactory(IClient client)
    {
        return new CollaborateCompareMergeServerModule(client);
    }
}
