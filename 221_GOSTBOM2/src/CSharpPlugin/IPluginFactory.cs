/*
 * Declares one factory call that takes a DXP client and returns an untyped object.
 */
using Melnotro.DX.Framework;
using Melnotro.DX.RemotingConfiguration;
using DXP = Melnotro.SDK.DXP;

namespace CSharpPlugin
{
    public interface IPluginFactory
    {
        object InvokePluginFactory(DXP.IClient client);
    }
}
