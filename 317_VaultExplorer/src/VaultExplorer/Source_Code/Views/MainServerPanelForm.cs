using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DXP;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Common.Wpf.EventArguments;
using VaultExplorer.Wpf.ViewModels;
using VaultExplorer.Wpf.Views;

namespace VaultExplorer.Source_Code.Views
{
    /// <summary>
    /// The explorer's panel form as the plug-in's presenters see it: the host's panel form, its main
    /// view model, whether it is shown and active, and its keys.
    /// </summary>
    public interface IMainVaultExplorerServerWinForm
    {
        /// <summary>The panel form the host shows (a ServerPanelForm).</summary>
        Form Form { get; }

        bool Visible { get; }

        bool IsActive { get; }

        event EventHandler VisibleChanged;

        event EventHandler ActiveChanged;

        event EventHandler<KeyDownEventArgs> CustomKeyDown;

        IMainViewModel GetMainViewModel();
    }

    /// <summary>
    /// The explorer's panel (no file of it is in the tree): a panel form holding 321's main view
    /// (WPF in a Windows Forms host) over a panel main view model; active while it holds the focus.
    /// </summary>
    public class MainServerPanelForm : ServerPanelForm, IMainVaultExplorerServerWinForm
    {
        private readonly MainViewModel viewModel = new MainViewModel();

        public MainServerPanelForm()
        {
            var view = new MainView { DataContext = viewModel };
            viewModel.ViewContent = view;
            view.KeyDown += (s, e) => CustomKeyDown?.Invoke(this, new KeyDownEventArgs(e));
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = view });
            Enter += (s, e) => ActiveChanged?.Invoke(this, EventArgs.Empty);
            Leave += (s, e) => ActiveChanged?.Invoke(this, EventArgs.Empty);
        }

        public Form Form => this;

        public bool IsActive => ContainsFocus;

        public event EventHandler ActiveChanged;

        public event EventHandler<KeyDownEventArgs> CustomKeyDown;

        public IMainViewModel GetMainViewModel() => viewModel;
    }
}
