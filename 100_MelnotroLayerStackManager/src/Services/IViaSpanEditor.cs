/*
 * Declares via span editing within a stack, with each position given relative to a reference via
 * span. Each insert, move, update and delete comes with a Can-prefixed bool query.
 * CanViaSpanBeSymmetric also returns a reason string through an out parameter.
 */
namespace Melnotro.LayerStackManager.Services;

public interface IViaSpanEditor : IStackupEntityEditor
{
    #region Via span editing

    /// <summary>
    /// type is nullable, so a default insert can be requested without naming a ViaSpanType.
    /// </summary>
    bool CanInsertDefaultViaSpan(ViaSpanType? type, Guid stackId, Guid? refViaSpanId, bool insertBefore);

    IViaSpan InsertDefaultViaSpan(ViaSpanType? type, Guid stackId, Guid? refViaSpanId, bool insertBefore, Guid? viaSpanId = null);

    bool CanInsertViaSpan(IViaSpanData viaSpanData, Guid stackId, Guid? refViaSpanId, bool insertBefore);

    IViaSpan InsertViaSpan(IViaSpanData viaSpanData, Guid stackId, Guid? refViaSpanId, bool insertBefore);

    bool CanMoveViaSpan(ViaSpanId viaSpanId, Guid refViaSpanId, bool insertBefore);

    void MoveViaSpan(ViaSpanId viaSpanId, Guid refViaSpanId, bool insertBefore);

    bool CanUpdateViaSpan(IViaSpanData viaSpanData, Guid stackId);

    /// <summary>
    /// Unlike CanUpdateViaSpan, this takes an extra untyped context object.
    /// </summary>
    void UpdateViaSpan(IViaSpanData viaSpanData, Guid stackId, object context);

    bool CanDeleteViaSpan(ViaSpanId viaSpanId);

    void DeleteViaSpan(ViaSpanId viaSpanId);

    bool CanViaSpanBeSymmetric(ViaSpanId viaSpanId, out string reason);

    ViaSpanData GetViaSpanData(ViaSpanId viaSpanId);

    #endregion Via span editing
}
