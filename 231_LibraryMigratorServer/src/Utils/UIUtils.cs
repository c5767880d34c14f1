/*
 * Offers a WPF way to let pending dispatcher work run, and converts WPF colours to System.Drawing
 * colours.
 */
using System.Windows.Threading;
using System.Drawing;

namespace LibraryMigrator.Server.Utils;

internal static class UIUtils
{
	public static void DoEvents()
	{
		var frame = new DispatcherFrame();
		// Queued at Background priority, so higher-priority items already queued run first;
		// ExitFrame then ends the nested loop that PushFrame starts.
		Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), frame);
		Dispatcher.PushFrame(frame);
	}

	private static object ExitFrame(object frame)
	{
		((DispatcherFrame)frame).Continue = false;
		return null;
	}

	public static Color ConvertColor(System.Windows.Media.Color color)
	{
		return Color.FromArgb(color.A, color.R, color.G, color.B);
	}
}
