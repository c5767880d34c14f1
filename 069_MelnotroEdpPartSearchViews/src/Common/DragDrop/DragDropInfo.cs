/*
 * Pairs a drag source with the mouse-button event that began it. The explicit interface member
 * exposes Source as DragDropSourceBase for DragDropManager. Each empty subclass fixes one source
 * type, which gives each converter a distinct result type.
 */
using System.Windows.Input;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Views.Common.DragDrop
{
    internal abstract class DragDropInfo<TSource> : IDragDropInfo where TSource : DragDropSourceBase
    {
        public TSource Source { get; set; }

        public MouseButtonEventArgs EventArgs { get; set; }

        DragDropSourceBase IDragDropInfo.Source => Source;
    }

    internal class ComponentDragDropInfo : DragDropInfo<ComponentDragDropSource>
    {
    }

    internal class ParametersDragDropInfo : DragDropInfo<ParametersDragDropSource>
    {
    }

    internal class SupplierLinksDragDropInfo : DragDropInfo<SupplierLinksDragDropSource>
    {
    }

    internal class DatasheetsDragDropInfo : DragDropInfo<DatasheetsDragDropSource>
    {
    }
}
