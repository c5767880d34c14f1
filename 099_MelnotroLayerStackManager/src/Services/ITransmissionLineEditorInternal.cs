
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The TransmissionLine editor with its internal members (see <see cref="IStackupEntityEditorInternal"/>).
/// </summary>
public interface ITransmissionLineEditorInternal : ITransmissionLineEditor, IStackupEntityEditorInternal
{
}
