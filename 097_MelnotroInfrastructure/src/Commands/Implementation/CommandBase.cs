/*
 * Abstract ICommand base that leaves both Execute and Rollback to subclasses.
 */
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Implementation;

public abstract class CommandBase : ICommand
{
    public abstract void Execute();
    public abstract void Rollback();
}
