/*
 * Runs a list of commands as one command: Execute runs the expanded list in order and Rollback
 * undoes it in reverse. CommandsCount counts the commands added directly, not the expanded ones.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Implementation
{
  public class DynamicCommand : CommandBase
  {
    public int CommandsCount => commands.Count;

    private readonly List<ICommand> commands = new List<ICommand>();
    public void AddCommand(ICommand command) => commands.Add(command);

    public override void Execute()
    {
      foreach (var command in CommandHelper.Expand(commands))
      {
        command.Execute();
      }
    }

    public override void Rollback()
    {
      foreach (var command in CommandHelper.Expand(commands).Reverse())
      {
        command.Rollback();
      }
    }
  }
}
