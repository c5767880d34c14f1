
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The ImpedanceProfile editor with its internal members (see <see cref="IStackupEntityEditorInternal"/>).
/// </summary>
public interface IImpedanceProfileEditorInternal : IImpedanceProfileEditor, IStackupEntityEditorInternal
{
}
