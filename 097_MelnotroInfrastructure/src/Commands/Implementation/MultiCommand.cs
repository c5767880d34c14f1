/*
 * Collects commands as a container for other code to expand and run. Calling Execute or Rollback
 * on it directly throws. Null entries stay in the list but Commands filters them out.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Implementation
{
  public class MultiCommand : CommandBase, ICommandContainer
  {
    private readonly List<ICommand> commands = new List<ICommand>();

    public MultiCommand()
    { }

    public MultiCommand(IEnumerable<ICommand> commands)
    {
      AddCommands(commands);
    }

    public MultiCommand(params ICommand[] commands)
    {
      AddCommands(commands);
    }

    public void AddCommand(ICommand command) => commands.Add(command);

    /// <summary>
    /// AddRange throws ArgumentNullException when given a null sequence.
    /// </summary>
    public void AddCommands(IEnumerable<ICommand> commands) => this.commands.AddRange(commands);

    /// <summary>
    /// Based on the filtered Commands, so a container that holds only nulls counts as empty.
    /// </summary>
    public bool IsEmpty => !Commands.Any();

    public void Add(ICommand command)
    {
      AddCommand(command);
    }

    public IEnumerable<ICommand> Commands => commands.Where(c => c != null);

    public override void Execute()
    {
      throw new System.Exception("Can't call Execute directly.");
    }

    public override void Rollback()
    {
      throw new System.Exception("Can't call Rollback directly.");
    }
  }
}
