/*
 * Reads the primary display's device transform through a temporary window source and reports
 * whether its DPI reaches the large-scaling threshold.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog.Helpers;

public static class DpiScalingHelper
{
    private const int DpiScalingLargeSize = 144;
    private const int DpiDefaultValue = 96;

    public static DpiScaling GetDpiScaling()
    {
        // A unit point times the scale and 96 gives the effective DPI, for example 150% scaling
        // gives 144.
        var screenDpi = TransformDpiToPixels(new Point(1, 1));
        // Both axes must be below 144 for normal scaling, so 125% (120) is normal.
        if ((int)screenDpi.X < DpiScalingLargeSize && (int)screenDpi.Y < DpiScalingLargeSize)
        {
            return DpiScaling.DpiNormal;
        }
        return DpiScaling.DpiScale2;
    }

    private static Point TransformDpiToPixels(Point pointInDpi)
    {
        var transformToDevice = Matrix.Identity;

        var hwndSource = new HwndSource(new HwndSourceParameters());
        try
        {
            // With no composition target the identity matrix stays, giving 96 and normal scaling.
            if (hwndSource.CompositionTarget != null)
            {
                var m = hwndSource.CompositionTarget.TransformToDevice;
                transformToDevice.Scale(m.M11, m.M22);
            }
        }
        finally
        {
            hwndSource?.Dispose();
        }

        var resPoint = transformToDevice.Transform(pointInDpi);

        resPoint.X = resPoint.X * DpiDefaultValue;
        resPoint.Y = resPoint.Y * DpiDefaultValue;

        return resPoint;
    }
}
