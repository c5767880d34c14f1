/*
 * Edits drill spans in a stack: insert a default span or one from data, move, update and delete,
 * each with a matching Can check taking the same arguments except UpdateDrillSpan's extra context.
 * refDrillSpanId is nullable for inserts but required for moves, and insertBefore picks whether
 * the span goes before or after it.
 */
namespace Melnotro.LayerStackManager.Services
{
    using System;

    using Melnotro.Infrastructure.Validation;

    public interface IDrillSpanEditor : IStackupEntityEditor
    {
        bool CanInsertDefaultDrillSpan(DrillSpanType? type, Guid stackId, Guid? refDrillSpanId, bool insertBefore);
        IDrillSpan InsertDefaultDrillSpan(DrillSpanType? type, Guid stackId, Guid? refDrillSpanId, bool insertBefore);

        bool CanInsertDrillSpan(IDrillSpanData drillSpanData, Guid stackId, Guid? refDrillSpanId, bool insertBefore);
        IDrillSpan InsertDrillSpan(IDrillSpanData drillSpanData, Guid stackId, Guid? refDrillSpanId, bool insertBefore);

        bool CanMoveDrillSpan(DrillSpanId drillSpanId, Guid refDrillSpanId, bool insertBefore);
        void MoveDrillSpan(DrillSpanId drillSpanId, Guid refDrillSpanId, bool insertBefore);

        bool CanUpdateDrillSpan(IDrillSpanData drillSpanData, Guid stackId);
        /// <summary>
        /// Only UpdateDrillSpan takes an optional context object; CanUpdateDrillSpan has no such
        /// parameter.
        /// </summary>
        void UpdateDrillSpan(IDrillSpanData drillSpanData, Guid stackId, object context = null);

        bool CanDeleteDrillSpan(DrillSpanId drillSpanId);
        void DeleteDrillSpan(DrillSpanId drillSpanId);

        bool CanDrillSpanBeSymmetric(DrillSpanId drillSpanId, out string reason);

        DrillSpanData GetDrillSpanData(DrillSpanId drillSpanId);
    }

}
