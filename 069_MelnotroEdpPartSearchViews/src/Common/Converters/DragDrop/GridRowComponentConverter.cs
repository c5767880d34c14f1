/*
 * Turns a mouse event on the found-parts grid into drag data. If the event args carry a row, that
 * row is returned as is. Otherwise a grid-specific converter looks up the row, and the result is a
 * ComponentDragDropInfo for the part's selected component.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.PartSearch.Views.Common.DragDrop;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;

namespace Melnotro.Edp.PartSearch.Views.Common.Converters.DragDrop
{
    /// <summary>
    /// Gets <see cref="Melnotro.Edp.PartSearch.Views.Common.DragDrop.ComponentDragDropInfo"/> from mouse event.
    /// </summary>
    [ValueConversion(typeof(object), typeof(ComponentDragDropInfo))]
    public sealed class GridRowComponentConverter : EventArgsConverterBase<MouseEventArgs>
    {
        protected override object Convert(object sender, MouseEventArgs args)
        {
            // With yields null when args is not an IDataRowEventArgs, so this falls through to the
            // converter path.
            object row = (args as IDataRowEventArgs).With(x => x.Row);

            if (row != null)
            {
                return row;
            }

            IDataRowEventArgsConverter converter =
                EventArgsConverterHelper.GetSpecificConverter<IDataRowEventArgsConverter>(args);

            // Only button events continue, because ComponentDragDropInfo stores
            // MouseButtonEventArgs.
            var eventArgs = args as MouseButtonEventArgs;

            if (converter == null || eventArgs == null)
            {
                return null;
            }

            if (converter.GetDataRow(eventArgs) is not FoundPartViewModel component)
            {
                return null;
            }

            // A part with no selected component gives no drag data.
            PlacementDescriptor componentId = component.GetSelectedComponent();

            if (componentId == null)
            {
                return null;
            }

            // No image creator is passed, so MakeRequest receives no drag picture for components.
            return new ComponentDragDropInfo
            {
                EventArgs = eventArgs,
                Source = new ComponentDragDropSource(component.BusyIndicator, null, componentId)
            };
        }
    }
}
