using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using UserControl = System.Windows.Controls.UserControl;

namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// A server's modal dialog that shows a WPF view over its view model: the window is made on
/// each show, owned by the host's main window, sized by <see cref="SetSize"/> and closed when
/// the view model's result is set.
/// </summary>
public abstract class WpfServerDialog
{
    private readonly UserControl view;
    private readonly IDialogViewModel viewModel;

    protected WpfServerDialog(UserControl view, IDialogViewModel viewModel)
    {
        this.view = view;
        this.viewModel = viewModel;
    }

    public string Title { get; set; } = string.Empty;

    /// <summary>The help topic of the dialog within the server's help.</summary>
    public string HelpName { get; set; } = string.Empty;

    public Size Size { get; set; } = Size.Empty;

    public Size MinimumSize { get; set; } = Size.Empty;

    /// <summary>A fixed border (FixedDialog, FixedSingle ...) makes the window not resizable.</summary>
    public System.Windows.Forms.FormBorderStyle FormBorderStyle { get; set; } = System.Windows.Forms.FormBorderStyle.Sizable;

    /// <summary>Sets <see cref="Size"/> and <see cref="MinimumSize"/> before the window is made.</summary>
    protected abstract void SetSize();

    /// <summary>The last settings of the window before it is shown.</summary>
    protected virtual void ConfigureWindow(Window window)
    {
    }

    public bool? ShowUserDialog()
    {
        var window = CreateWindow();
        window.ShowDialog();
        return viewModel.DialogResult;
    }

    public void Show()
    {
        CreateWindow().Show();
    }

    private Window CreateWindow()
    {
        SetSize();
        var window = new Window
        {
            Title = Title,
            Content = view,
            DataContext = viewModel,
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            ShowInTaskbar = false,
            ResizeMode = FormBorderStyle is System.Windows.Forms.FormBorderStyle.Sizable or System.Windows.Forms.FormBorderStyle.SizableToolWindow
                ? ResizeMode.CanResize : ResizeMode.NoResize,
        };
        if (!Size.IsEmpty)
        {
            window.Width = Size.Width;
            window.Height = Size.Height;
        }
        if (!MinimumSize.IsEmpty)
        {
            window.MinWidth = MinimumSize.Width;
            window.MinHeight = MinimumSize.Height;
        }
        using (var process = Process.GetCurrentProcess())
            new WindowInteropHelper(window).Owner = process.MainWindowHandle;

        EventHandler<WpfServerDialogResultArgs> onResult = (s, e) => window.Close();
        viewModel.OnDialogResultSet += onResult;
        // The view is the content of one window at a time.
        window.Closed += (s, e) =>
        {
            viewModel.OnDialogResultSet -= onResult;
            window.Content = null;
        };
        ConfigureWindow(window);
        return window;
    }
}
