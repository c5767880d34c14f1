/*
 * Shows a modal LayerEditorDialog for a layer pair or a mechanical layer, with the given view
 * model as its data context. Both edit methods build a new dialog and pass it to EditLayer, which
 * reports whether the user accepted.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.ServiceInterfaces;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Services
{
    public class LayerEditorService : ServiceBase, ILayerEditorService
    {
        /// <summary>
        /// ShowDialog returns a nullable bool, and null counts as cancel, so only an explicit true
        /// result yields true.
        /// </summary>
        public bool EditLayer(LayerEditorDialog dialog) =>
            dialog.ShowDialog() ?? false;

        public bool EditLayerPair(
            LayerPairEditorViewModel layerPairViewModel)
        {
            var dialog = new LayerEditorDialog();

            // Appends to the dialog's existing title instead of replacing it; a LayerName of Top
            // adds "Layers Pair Top".
            dialog.Title += $"Layers Pair {layerPairViewModel.LayerName}";
            dialog.DataContext = layerPairViewModel;

            return EditLayer(dialog);
        }

        public bool EditMechanicalLayer(
            MechanicalLayerEditorViewModel mechanicalLayerViewModel)
        {
            var dialog = new LayerEditorDialog();

            dialog.Title += $"Layer {mechanicalLayerViewModel.LayerName}";
            dialog.DataContext = mechanicalLayerViewModel;

            return EditLayer(dialog);
        }
    }
}
