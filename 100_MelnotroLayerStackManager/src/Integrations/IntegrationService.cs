/*
 * Service keyed by document id that builds, registers, notifies and clears entity adapters and
 * reports selected entities. ObjectType and NotificationType are stored in one byte each, so
 * ObjectType runs 0 to 6 and NotificationType 0 to 4 in declaration order.
 */
namespace Melnotro.LayerStackManager.Integrations
{
    using System;

    public interface IIntegrationService
    {
        void InitializeAdapter(Guid documentId, ILayerStackManagerEntity adapter);

        /// <summary>
        /// Two Notify overloads: one takes a view id string, the other a notification kind and the
        /// affected adapter.
        /// </summary>
        void Notify(object sender, Guid documentId, string viewId);

        void Notify(object sender, Guid documentId, NotificationType notificationType, ILayerStackManagerEntity adapter);

        ILayerStackManagerEntity[] GetSelectedEntities(Guid documentId);

        ILayerStackManagerEntity ConstructBoardEntityAdapter(IStackupDocument document, object source);

        ILayerStackManagerEntity ConstructEntityAdapter(ObjectType objectType, IStackupDocument document, ILayerStack currentStack, object source);

        void ClearAdapters(Guid documentId);
    }

    public enum ObjectType : byte
    {
        Unknown,
        Stackup,
        Impedance,
        ViaSpan,
        DrillSpan,
        Board,
        EntityBoard
    }

    public enum NotificationType : byte
    {
        SelectionChanged,
        EntityChanged,
        Update,
        ValidationChanged,
        TransactionComplete
    }
}
