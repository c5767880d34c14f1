/*
 * Opens a non-modal alternate pin functions window for one schematic pin, placed at the mouse
 * cursor. The view model is resolved once in the constructor and reused by every Run call, which
 * first re-initialises it with the pin. The window's Closed event calls Finish on the view model.
 * Run returns true as soon as the window is shown, without waiting for it to close.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using Melnotro.Sch.SchematicDialogs.UI.ViewModels.AlternatePinFunctions;
using Melnotro.Sch.SchematicDialogs.UI.Views.AlternatePinFunctions;
using Autofac;
using SCHInterfaces;

namespace Melnotro.Sch.SchematicDialogs.UI;

public class AlternatePinFunctionsDialogRunner
{
    private readonly IContainer container;
    private readonly AlternatePinFunctionsViewModel dialogViewModel;

    public AlternatePinFunctionsDialogRunner(
        IContainer container)
    {
        this.container = container;
        dialogViewModel = container.Resolve<AlternatePinFunctionsViewModel>();
    }

    public bool Run(ISchPin schPin)
    {
        dialogViewModel.Init(schPin);

        var windowPosition = GetWindowPosition();

        var dialog = new AlternatePinFunctionsDialog
        {
            SnapsToDevicePixels = true,
            DataContext = dialogViewModel,
            Left = windowPosition.X,
            Top = windowPosition.Y
        };

        // Run returns before the window closes, so Finish is reached only through this handler.
        dialog.Closed += (sender, args) => dialogViewModel.Finish();

        dialog.Show();

        return true;
    }

    /// <summary>
    /// Converts the cursor position from device pixels to WPF units by scaling with 96 over the DPI
    /// values read by reflection from non-public static SystemParameters properties. For example,
    /// at 144 DPI the factor is 96/144 ≈ 0.667, so cursor (300, 150) becomes (200, 100).
    /// </summary>
    private Point GetWindowPosition()
    {
        var p = new Point(Cursor.Position.X, Cursor.Position.Y);

        var dpiXProperty = typeof(SystemParameters).GetProperty("DpiX", BindingFlags.NonPublic | BindingFlags.Static);
        var dpiYProperty = typeof(SystemParameters).GetProperty("Dpi", BindingFlags.NonPublic | BindingFlags.Static);

        // If either property cannot be found, the unscaled pixel position is used.
        if (dpiXProperty == null || dpiYProperty == null)
            return p;

        var dpiX = (int)dpiXProperty.GetValue(null, null);
        var dpiY = (int)dpiYProperty.GetValue(null, null);
        var matrix = Matrix.Identity;
        matrix.Scale(96.0 / dpiX, 96.0 / dpiY);

        return matrix.Transform(p);
    }
}
