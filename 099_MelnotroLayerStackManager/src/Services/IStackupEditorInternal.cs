
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The Stackup editor with its internal members (see <see cref="IStackupEntityEditorInternal"/>).
/// </summary>
public interface IStackupEditorInternal : IStackupEditor, IStackupEntityEditorInternal
{
}
