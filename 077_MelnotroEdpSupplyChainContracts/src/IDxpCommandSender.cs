/*
 * Sends a named command with one string parameter.
 */
namespace Melnotro.Edp.SupplyChain.Contracts;

public interface IDxpCommandSender
{
    void SendDxpCommand(string dxpCommand, string parameter);
}
