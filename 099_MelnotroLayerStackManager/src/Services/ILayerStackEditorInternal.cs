
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The LayerStack editor with its internal members (see <see cref="IStackupEntityEditorInternal"/>).
/// </summary>
public interface ILayerStackEditorInternal : ILayerStackEditor, IStackupEntityEditorInternal
{
}
