/*
 * Windows Forms options page that hosts a WPF property panel in an ElementHost and forwards the
 * page lifecycle to the panel's view model. The view model is the panel's DataContext cast to
 * IOptionsViewModel, so a panel with any other DataContext fails in the constructor. Modified
 * state, defaults, control state and applying are all delegated to that view model. The data
 * manager and the apply action come from the page actions passed in.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.OptionsPages.Service.Interfaces;
using Melnotro.OptionsPages.Service.WinApi;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.OptionsPages.Service.Views.Common;

public class PreferenceFormInteractiveProperty : OptionsForm
{
    private const int CMWANTSPECIALKEY = 0xB01E;

    private readonly IOptionPageActions optionPageActions;
    private readonly IOptionsViewModel viewModel;

    private ContentPresenter contentPresenter;
    private IContainer components;
    private ElementHost elementHost;

    public PreferenceFormInteractiveProperty(System.Windows.Controls.UserControl propertyPanel,
        IOptionPageActions optionPageActions)
    {
        this.optionPageActions = optionPageActions;

        // Creates elementHost, so it must run before the content presenter is assigned as its
        // child.
        InitializeComponent();
        contentPresenter = new ContentPresenter
        {
            Content = propertyPanel
        };

        elementHost.Child = contentPresenter;
        viewModel = (IOptionsViewModel)propertyPanel.DataContext;

        // The help name and server name are attached to the visual parent of the host container;
        // when there is no parent, nothing is registered.
        RegisterHelpPreference();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        var src = System.Windows.PresentationSource.FromVisual(contentPresenter) as HwndSource;
        // The hook is added after the base load runs; if no HwndSource is found for the presenter,
        // no hook is installed.
        src?.AddHook(WndProc);
    }

    private static nint WndProc(nint hwnd, int msg, nint wParam, nint lParam, ref bool handled)
    {
        // Marks the message handled only when its id equals CMWANTSPECIALKEY and the key value
        // taken from wParam equals Keys.None after AppendModifierStates.
        if (msg == CMWANTSPECIALKEY && (AppendModifierStates((Keys)((IntPtr)wParam).ToInt32()) == Keys.None)) handled = true;

        return hwnd;
    }

    private static Keys AppendModifierStates(Keys keyData)
    {
        if (!((KeyboardNativeMethods.GetKeyState(0xA0) & 0x80) != 0 ||
              (KeyboardNativeMethods.GetKeyState(0xA1) & 0x80) != 0))
            return keyData;
        return keyData & Keys.Shift;
    }

    private void RegisterHelpPreference()
    {
        if (elementHost.HostContainer is { } hostContainer)
        {
            var parent = VisualTreeHelper.GetParent(hostContainer);
            if (parent == null)
                return;

            Melnotro.Controls.Wpf.Help.SetName(parent, viewModel.Provider?.HelpTopicName);
            Melnotro.Controls.Wpf.Help.SetServerName(parent, viewModel.Provider?.ServerName);
        }
    }

    public override bool GetModified()
    {
        return viewModel.IsModified;
    }

    public override void SetDefaultState()
    {
        base.SetDefaultState();
        viewModel.SetDefaultState();
    }

    protected override void ClearModified()
    {
        base.ClearModified();
        viewModel.ClearItemsModified();
    }

    public override bool TryApplyFormOptions()
    {
        // Whatever the base returns, the page actions still apply, the modified flags clear, the
        // view model commits and its content cache resets; the base result is then returned
        // unchanged.
        var result = base.TryApplyFormOptions();
        optionPageActions.Apply();
        ClearModified();
        viewModel.CommitChanges();
        viewModel.ResetContentCache();
        return result;
    }

    public override void SetStateControls()
    {
        base.SetStateControls();
        viewModel.SetStateControls();
    }

    protected override IOptionsFormDataManager CreateDataManager()
    {
        return optionPageActions.GetDataManager();
    }

    public override void SetKeywords(string argCommaList)
    {
        contentPresenter.HighlightKeywords(argCommaList);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        elementHost = new ElementHost();
        SuspendLayout();
        //
        // elementHost
        //
        elementHost.Dock = DockStyle.Fill;
        elementHost.Location = new System.Drawing.Point(0, 0);
        elementHost.Margin = new Padding(0);
        elementHost.Name = "elementHost";
        elementHost.Size = new System.Drawing.Size(348, 883);
        elementHost.TabIndex = 0;
        elementHost.Text = "elementHost1";
        elementHost.Child = null;
        //
        // PreferenceFormInteractiveProperty
        //
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.Color.FromArgb(99, 99, 99);
        ClientSize = new System.Drawing.Size(348, 883);
        Controls.Add(elementHost);
        Font = new System.Drawing.Font("Segoe UI", 8F);
        KeyPreview = true;
        Margin = new Padding(4);
        Name = "PreferenceFormInteractiveProperty";
        Text = "Properties";
        ResumeLayout(false);
    }

    #endregion
}
