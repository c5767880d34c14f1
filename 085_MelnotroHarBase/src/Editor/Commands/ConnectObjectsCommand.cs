/*
 * Abstract base for connect commands, adding nothing to Command itself.
 */
namespace Melnotro.Har.Base.Editor.Commands
{
    public abstract class ConnectObjectsCommand : Command
    {
    }
}
