namespace Melnotro.Sch.Core.Commands.Layer1Related;

/// <summary>
/// A command that acts on a data model (layer 1) object of the canvas.
/// </summary>
public interface ILayer1Command
{
}
