/*
 * Saves a window's normal-state bounds under a key when it closes and applies them when the window
 * is created again with that key. The constructor hooks SourceInitialized to apply and Closing to
 * record; the store keeps the bounds.
 */
using System;
using System.Windows;
using Rect = Melnotro.Controls.Wpf.WindowPlacement.Rect;

namespace Melnotro.Controls.Wpf.Controllers
{
    /// <summary>
    /// Gives a window back the place and size it had when it last closed: the placement is read from
    /// the store when the window is created and written when it closes. A saved placement that lies
    /// wholly off the current screens is not used.
    /// </summary>
    public class WindowPlacementController
    {
        private readonly System.Windows.Window window;
        private readonly string settingsKey;
        private readonly WindowPlacementStore store;

        public WindowPlacementController(System.Windows.Window window, string settingsKey, WindowPlacementStore store)
        {
            this.window = window ?? throw new ArgumentNullException(nameof(window));
            this.settingsKey = settingsKey;
            this.store = store ?? throw new ArgumentNullException(nameof(store));
            window.SourceInitialized += OnSourceInitialized;
            window.Closing += OnClosing;
        }

        private void OnSourceInitialized(object sender, EventArgs e)
        {
            var saved = store.Load(settingsKey);
            if (saved == null || !IsOnScreen(saved.Value))
                return;
            var placement = saved.Value;
            // Manual start-up keeps a startup location such as centring from overriding Left and
            // Top.
            window.WindowStartupLocation = WindowStartupLocation.Manual;
            window.Left = placement.Left;
            window.Top = placement.Top;
            // Size is restored only when content does not size the window; Rect holds edges, so
            // 100, 50, 900, 650 give 800 by 600.
            if (window.SizeToContent == SizeToContent.Manual)
            {
                window.Width = placement.Right - placement.Left;
                window.Height = placement.Bottom - placement.Top;
            }
        }

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A close cancelled by an earlier handler leaves the window open, so nothing is saved.
            if (e.Cancel)
                return;
            // Maximized or minimized windows save RestoreBounds, their normal-state bounds.
            var bounds = window.WindowState == WindowState.Normal
                ? new System.Windows.Rect(window.Left, window.Top, window.ActualWidth, window.ActualHeight)
                : window.RestoreBounds;
            if (bounds.IsEmpty)
                return;
            // The int casts drop fractional parts of the edges.
            store.Save(settingsKey, new Rect((int)bounds.Left, (int)bounds.Top, (int)bounds.Right, (int)bounds.Bottom));
        }

        private static bool IsOnScreen(Rect placement)
        {
            var screen = new System.Windows.Rect(SystemParameters.VirtualScreenLeft, SystemParameters.VirtualScreenTop,
                SystemParameters.VirtualScreenWidth, SystemParameters.VirtualScreenHeight);
            // The virtual screen spans every monitor; a placement needs positive width and height
            // and must overlap it at least in part.
            return placement.Right > placement.Left && placement.Bottom > placement.Top
                && screen.IntersectsWith(new System.Windows.Rect(placement.Left, placement.Top, placement.Right - placement.Left, placement.Bottom - placement.Top));
        }
    }
}
