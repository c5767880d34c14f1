
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The DrillSpan editor with its internal members (see <see cref="IStackupEntityEditorInternal"/>).
/// </summary>
public interface IDrillSpanEditorInternal : IDrillSpanEditor, IStackupEntityEditorInternal
{
    /// <summary>The via span a drill span drills (its start and stop layers).</summary>
    ILayerSpanData GetViaSpan(DrillSpanId drillSpanId);
}
