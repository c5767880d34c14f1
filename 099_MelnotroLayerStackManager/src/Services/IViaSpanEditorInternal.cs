
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The ViaSpan editor with its internal members (see <see cref="IStackupEntityEditorInternal"/>).
/// </summary>
public interface IViaSpanEditorInternal : IViaSpanEditor, IStackupEntityEditorInternal
{
}
