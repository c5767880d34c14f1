/*
 * Lists the four auto-pan directions, with AutoPanNone meaning no panning.
 */
namespace Melnotro.Sch.Commands.CommandRunner
{
  public enum AutoPanDirection
  {
    AutoPanNone,
    AutoPanLeft,
    AutoPanRight,
    AutoPanBottom,
    AutoPanTop,
  }
}
