
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The Board editor with its internal members (see <see cref="IStackupEntityEditorInternal"/>).
/// </summary>
public interface IBoardEditorInternal : IBoardEditor, IStackupEntityEditorInternal
{
}
