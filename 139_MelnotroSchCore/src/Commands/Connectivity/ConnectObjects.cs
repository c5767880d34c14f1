/*
 * Abstract base shared by the two-object connect commands; adds nothing to Command.
 */
using Melnotro.Sch.Core.Editor;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public abstract class ConnectObjects : Command
    { }
}
