
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The DrillSpan editor with its internal members (see <see cref="IStackupEntityEditorInternal"/>).
/// </summary>
public interface IDrillSpanEditorInternal : IDrillSpanEditor, IStackupEntityEditorInternal
{
}
