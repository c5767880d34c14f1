using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melnotro.PCB.Dialogs.FabricationDialog.ViewModels;

namespace Melnotro.Common.Dialogs.FabricationDialog.Views
{
    /// <summary>
    /// The dialog that edits one aperture of the legacy Gerber settings: a field for each of its
    /// values; OK closes it with true, Cancel with false.
    /// </summary>
    public class GerberApertureDetailView : Controls.Wpf.Window
    {
        public GerberApertureDetailView(GerberApertureViewModel viewModel)
        {
            DataContext = viewModel;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            var fields = new StackPanel { Margin = new Thickness(12) };
            foreach (var name in new[] { nameof(ApertureInfo.Dcode), nameof(ApertureInfo.Shape), nameof(ApertureInfo.Usage), nameof(ApertureInfo.Xsize), nameof(ApertureInfo.Ysize),
                nameof(ApertureInfo.HoleSize), nameof(ApertureInfo.Xoffset), nameof(ApertureInfo.Yoffset), nameof(ApertureInfo.Angle), nameof(ApertureInfo.HoleType) })
            {
                var box = new TextBox { MinWidth = 120 };
                box.SetBinding(TextBox.TextProperty, new Binding(name));
                fields.Children.Add(new DockPanel { Children = { new TextBlock { Text = name, Width = 80 }, box } });
            }
            var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 8, 8, 0) };
            ok.Click += (sender, e) => DialogResult = true;
            fields.Children.Add(new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Children = { ok, new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(0, 8, 0, 0) } } });
            Content = fields;
        }
    }
}
