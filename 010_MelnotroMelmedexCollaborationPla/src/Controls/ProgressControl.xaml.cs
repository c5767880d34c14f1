/*
 * Keeps a progress view visually current while its ProgressVM changes, even when those changes
 * arrive while the UI thread is busy. The control holds one subscription to the view model's
 * PropertyChanged. It moves that subscription when the DataContext changes and drops or restores
 * it as visibility flips. Every notification runs UpdateControl, which forces layout and rendering
 * and then briefly pumps the dispatcher.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.Mechatronic.Contracts.UI;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;

namespace Melnotro.Melmedex.Collaboration.Platform.WpfViews.Controls;

public partial class ProgressControl : UserControl
{
    /// <summary>
    /// The view model currently subscribed to, kept separately so the old handler can still be
    /// removed after DataContext has already changed.
    /// </summary>
    private ProgressVM? capturedVM;

    public ProgressVM? ViewModel => DataContext as ProgressVM;

    public ProgressControl()
    {
        this.InitializeComponent();
        this.DataContextChanged += this.ProgressControl_DataContextChanged;
        this.IsVisibleChanged += this.ProgressControl_IsVisibleChanged;
    }

    private void ProgressControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Detaches from the previous view model first, so a replaced view model no longer drives
        // this control.
        if (this.capturedVM != null)
        {
            this.capturedVM.PropertyChanged -= this.ViewModel_PropertyChanged;
            this.capturedVM = null;
        }

        if (ViewModel == null)
        {
            return;
        }

        this.capturedVM = ViewModel;
        this.capturedVM.PropertyChanged += this.ViewModel_PropertyChanged;
        this.UpdateControl(this);
    }

    private void ProgressControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (e.OldValue is not bool oldValue || e.NewValue is not bool newValue)
        {
            return;
        }

        // Becoming visible re-attaches only when nothing is captured, which avoids a second
        // subscription; no refresh is forced here.
        if (oldValue is false && newValue is true)
        {
            // if from hidden to visible
            if (ViewModel != null && this.capturedVM == null)
            {
                this.capturedVM = ViewModel;
                this.capturedVM.PropertyChanged += this.ViewModel_PropertyChanged;
            }
        }
        else if (oldValue is true && newValue is false)
        {
            // if from visible to hidden
            if (this.capturedVM != null)
            {
                this.capturedVM.PropertyChanged -= this.ViewModel_PropertyChanged;
            }

            this.capturedVM = null;
        }
    }

    private void ViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        this.UpdateControl(this);
    }

    private void UpdateControl(Control control)
    {
        if (this.Visibility != Visibility.Visible)
        {
            return;
        }

        if (control != null)
        {
            control.UpdateLayout();
            control.InvalidateVisual();
            control.Dispatcher.Invoke(() => { });
        }

        // Pumps a nested dispatcher frame that ends when the queued Background-priority callback
        // runs, so layout and render work at higher priority is processed first. The counter is
        // static and shared by all instances. Only the caller that raises it from 0 to 1 pushes a
        // frame; any nested call just undoes its increment, so frames never stack.
        if (1 == Interlocked.Increment(ref pendingUpdateCount))
        {
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                new DispatcherOperationCallback(f =>
                {
                    if (f is DispatcherFrame finishedFrame)
                    {
                        finishedFrame.Continue = false;
                    }

                    Interlocked.Decrement(ref pendingUpdateCount);
                    return null;
                }), frame);
            Dispatcher.PushFrame(frame);
        }
        else
        {
            Interlocked.Decrement(ref pendingUpdateCount);
        }
    }

    private static int pendingUpdateCount;
}
