/*
 * A window that shows the main vault explorer view as a dialog and adapts it to the server dialog
 * and form interfaces. The constructor creates the view model, hands it to the presenter, and
 * binds both the window and the inner MainView to it. A close request is turned into hiding, so
 * the same window can be shown again. The OK and Cancel buttons record ModalResult before
 * requesting that close. Key presses and visibility changes are re-raised as the interfaces' own
 * events. The view model's HandleCreated event triggers the presenter's vault-list refresh.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Common.Wpf.EventArguments;
using VaultExplorer.Common.Wpf.Interfaces;
using VaultExplorer.Wpf.ViewModels;
using KeyDownEventArgs = VaultExplorer.Common.Wpf.EventArguments.KeyDownEventArgs;

namespace VaultExplorer.Wpf.Views
{
    public partial class MainViewDialog : IMainVaultExplorerServerDialog, IMainVaultExplorerServerForm
    {
        #region private Members
        private readonly ISingleVaultPresenter vaultPresenter;
        private readonly MainViewModel viewModel;
        #endregion

        #region UI Elements
        public bool IsCompactMode => viewModel.IsCompactMode;
        #endregion

        public IMainViewModel GetMainViewModel()
        {
            return viewModel;
        }

        #region Constructor
        public MainViewDialog(ISingleVaultPresenter presenter)
        {
            viewModel = new MainViewModel(true);
            vaultPresenter = presenter;
            vaultPresenter.MainViewModel = viewModel;
            // Name is read before InitializeComponent, so it holds the window's name at that
            // point, not any value the markup sets.
            vaultPresenter.MainViewModel.Name = Name;
            InitializeComponent();
            DataContext = viewModel;
            MainView.DataContext = viewModel;
            // The inner MainView, not the window, becomes the view model's view content.
            viewModel.ViewContent = this.MainView;
            KeyDown += OnKeyDown;
            Closing += MainViewDialogClosing;
            IsVisibleChanged += OnVisibleChanged;
            // The vault list is refreshed only when the view model raises HandleCreated, not when
            // the constructor runs.
            viewModel.HandleCreated += OnMainUserControlLoaded;
        }
        #endregion

        #region Event Handlers
        public event EventHandler VisibleChanged;
        public event EventHandler<KeyDownEventArgs> CustomKeyDown;
        public bool ModalResult { get; set; }

        private void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs args)
        {
            // Wraps the WPF key event so CustomKeyDown listeners receive the project's own
            // argument type.
            CustomKeyDown?.Invoke(sender, new KeyDownEventArgs(args));
        }

        private void OkButtonClick(object sender, RoutedEventArgs e)
        {
            // ModalResult is set before Close, so the value is already recorded when the closing
            // handler hides the window.
            ModalResult = true;
            Close();
        }

        private void CancelButtonOnClick(object sender, RoutedEventArgs e)
        {
            ModalResult = false;
            Close();
        }

        private void MainViewDialogClosing(object sender, CancelEventArgs e)
        {
            // Cancelling the close keeps the window alive and only hides it, so Visible or
            // ShowDialog can bring it back. Both dialog buttons end up here too.
            e.Cancel = true;
            Visibility = Visibility.Hidden;
        }

        private void OnMainUserControlLoaded(object sender, EventArgs e)
        {
            vaultPresenter.RefreshVaultList();
        }

        private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            VisibleChanged?.Invoke(sender, EventArgs.Empty);
        }

        #endregion

        #region IDialog Implementation
        bool IMainVaultExplorerServerDialog.Visible
        {
            get => Visibility == Visibility.Visible;
            // False maps to Hidden rather than Collapsed, which matches the state the closing
            // handler sets.
            set => Visibility = value ? Visibility.Visible : Visibility.Hidden;
        }

        bool? IMainVaultExplorerServerDialog.ShowDialog()
        {
            // This returns Window.ShowDialog's own result. ModalResult is a separate property that
            // only the buttons set.
            return ShowDialog();
        }

        double IMainVaultExplorerServerDialog.Left
        {
            get => Left;
            set => Left = value;
        }

        double IMainVaultExplorerServerDialog.Top
        {
            get => Top;
            set => Top = value;
        }

        double IMainVaultExplorerServerDialog.Width
        {
            get => Width;
            set => Width = value;
        }

        double IMainVaultExplorerServerDialog.Height
        {
            get => Height;
            set => Height = value;
        }

        string IMainVaultExplorerServerDialog.Title
        {
            get => Title;
            set => Title = value;
        }
        #endregion
    }
}
