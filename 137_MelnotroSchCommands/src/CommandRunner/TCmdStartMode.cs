/*
 * Records whether the macro manager or an outside caller started a command.
 */
namespace Melnotro.Sch.Commands.CommandRunner
{
  public enum TCmdStartMode
  {
    eStartedByMacroManager,
    eStartedExternally,
  }
}
