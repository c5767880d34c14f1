/*
 * Design assistant window that can be dragged by a mouse press anywhere on it. It restores its
 * window settings when initialised and saves them when closing, under a key derived from a fixed
 * window name.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Sch.SchematicDialogs.UI.Utils;

namespace Melnotro.Sch.SchematicDialogs.UI.Views.DesignAssistant;

public partial class DesignAssistantDialog : Window
{
    private const string WindowName = "DesignAssistant";

    private string RegKeyName { get; }

    public DesignAssistantDialog()
    {
        // The key is set before InitializeComponent because the Initialized handler reads it, and
        // that event is raised while the XAML content is being loaded.
        RegKeyName = WindowSettingsUtils.GetRegKeyNameForWindow(WindowName);
        InitializeComponent();
    }

    private void DesignAssistantDialog_OnMouseDown(
        object sender,
        MouseButtonEventArgs e)
    {
        DragMove();
    }

    private void DesignAssistantDialog_OnInitialized(
        object sender,
        EventArgs e)
    {
        WindowSettingsUtils.LoadWindowSettings(this, RegKeyName);
    }

    private void DesignAssistantDialog_OnClosing(
        object sender,
        CancelEventArgs e)
    {
        WindowSettingsUtils.SaveWindowSettings(this, RegKeyName);
    }
}
