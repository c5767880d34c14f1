/*
 * Contract for building the plugin from the host client; callers must cast the untyped object it
 * returns.
 */
using Melnotro.PCB.CollaborateMerge.Module.DxpIntegration;
using Melnotro.PCB.CollaborateMerge.Module.Factories;
using Melnotro.PCB.CollaborateMerge.Module.Factories.Interfaces;
using Melnotro.PCB.CollaborateMerge.Module.Infrastructure;
using RT_ClientServerInterface;

namespace CSharpPlugin;

public interface IPluginFactory
{
    object InvokePluginFactory(IClient client);
}
