/*
 * Placement modes: the default one or automatic positioning.
 */
namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public enum Placement
    {
        Default,
        AutoPosition
    }
}
