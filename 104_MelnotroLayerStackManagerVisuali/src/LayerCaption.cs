/*
 * Shows one billboard label with a layer's name and, when the layer has a thickness, that
 * thickness, pinned beside the layer. The constructor sets up the single text item and its
 * styling, and UpdatePos places it on the left or right side.
 */
using System;
using HelixToolkit.Wpf;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Collections.Generic;
using System.Windows;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.LayerStackManager.Visualization
{
    class LayerCaption : BillboardTextGroupVisual3D
    {
        public enum RelativePosition
        {
            Left,
            Right
        }
        public LayerModel LayerModel { get; }
        public RelativePosition Side { get; set; }
        public LayerCaption(LayerModel layerModel)
        {
            this.LayerModel = layerModel;

            var item = new BillboardTextItem();

            Items = new List<BillboardTextItem> { item };

            Background = new SolidColorBrush(Colors.LightGray);
            BorderBrush = new SolidColorBrush(Colors.Black);
            PinBrush = new SolidColorBrush(Colors.LightGray);
            PinWidth = 1;

            Padding = new Thickness(2);
            IsEnabled = true;

            UpdateText();
        }
        /// <summary>
        /// Left mirrors the right-side placement: the anchor moves to -Length/2 on Y, the offset
        /// turns negative, and the text is right-aligned so it grows away from the layer.
        /// </summary>
        public void UpdatePos()
        {
            var item = Items[0];

            HorizontalAlignment horAlign = HorizontalAlignment.Left;
            double y = LayerModel.Length * 0.5;
            double xOffset = LayerModel.Length * 0.7;
            if(Side == RelativePosition.Left)
            {
                y = -y;
                xOffset = -xOffset;
                horAlign = HorizontalAlignment.Right;
            }

            item.Position = new Point3D(LayerModel.Width * 0.25, y, LayerModel.Center.Z);
            item.HorizontalAlignment = horAlign;
            item.VerticalAlignment = VerticalAlignment.Center;
            Offset = new Vector(xOffset, 0);
        }
        public void UpdateText()
        {
            var item = Items[0];

            var layer = LayerModel.Layer;
            // Thickness is shown only when the layer has its own Thickness entry, and it is
            // formatted with the metadata from the layer type's defaults.
            if(layer.Properties.GetOrDefault("Thickness") != null)
            {
                var metadata = layer.Type.DefaultProperties.Dictionary.GetOrDefault("Thickness");
                var thickness = Utils.ValueToString(layer.Thickness, metadata);
                item.Text = layer.Name + " " + thickness;
            }
            else
            {
                item.Text = layer.Name;
            }

            UpdateVisual();
        }
        /// <summary>
        /// Clearing Items and setting it back forces the visual to redraw, which assigning the same
        /// list again would not do.
        /// </summary>
        private void UpdateVisual()
        {
            var cap = this.Items;
            this.Items = null;
            this.Items = cap;
        }
    }
}
