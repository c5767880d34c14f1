/*
 * Places a billboard label with the substack's name beside its model, offset in X to 60% of the
 * model's width and raised in Z above its first layer model.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using HelixToolkit.Wpf;

namespace Melnotro.LayerStackManager.Visualization;

/// <summary>Encapsulates a 3D caption (text label) for a SubStack model</summary>
internal class SubStackCaption : BillboardTextVisual3D
{
    /// <summary>The SubStackModel to display a caption for</summary>
    public SubStackModel SubStackModel { get; }
    public SubStackCaption(SubStackModel subStackModel) : base()
    {
        this.SubStackModel = subStackModel;
        var lastLayerModel = this.SubStackModel.LayerModels.FirstOrDefault();
        // With layers, Z is the first layer's Z offset plus its height plus half the caption's own
        // Height; with none, it is 10% of the substack's length.
        var posZ = lastLayerModel != null ? lastLayerModel.Transform.Value.OffsetZ + lastLayerModel.Height + Height * 0.5 : this.SubStackModel.Length * 0.1;
        Position = new System.Windows.Media.Media3D.Point3D(this.SubStackModel.Width * 0.6, 0, posZ);
        HorizontalAlignment = HorizontalAlignment.Center;
        VerticalAlignment = VerticalAlignment.Center;
        Background = new SolidColorBrush(Colors.LightGray);
        BorderBrush = new SolidColorBrush(Colors.Black);
        Padding = new Thickness(2);
        Text = subStackModel.SubStack.Name;

    }
}
