/*
 * Dialog form of the PCB stackup editor. It reports the view id "LsmPcbDialogEditor" and uses
 * LsmPcbDialogSettings, which holds the window position and size, as its settings type. It adds a
 * Cancel command and a Test command to the base editor's commands.
 */
using System;
using System.Windows.Input;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Composition;
using Melnotro.LayerStackManager.Module.Settings;

namespace Melnotro.LayerStackManager.Module.ViewModels
{
    public class LsmPcbDialogViewModel : LsmDocumentEditorViewModelBase
    {
        public const string CViewId = "LsmPcbDialogEditor";

        #region Constructors
        public LsmPcbDialogViewModel(IDIContainer documentUIContainer) : base(documentUIContainer)
        {
        }
        #endregion

        #region IDocumentUIViewModel
        public override string ViewId => CViewId;
        #endregion

        protected override Type RequiredSettingsType => typeof(LsmPcbDialogSettings);

        /// <summary>
        /// Hides the base Settings with a typed view. The cast relies on base.Settings holding an
        /// LsmPcbDialogSettings, which RequiredSettingsType and CreateDefaultSettings declare.
        /// </summary>
        public new LsmPcbDialogSettings Settings => (LsmPcbDialogSettings)base.Settings;

        protected override object CreateDefaultSettings()
        {
            var settings = new LsmPcbDialogSettings();
            return settings;
        }

        #region Commands

        protected override void InitializeCommands()
        {
            base.InitializeCommands();

            CancelCommand = new SimpleCommand(CancelExecuted, CancelCanExecute);
            TestCommand = new SimpleCommand(TestExecuted, TestCanExecute);
        }

        public ICommand CancelCommand { get; private set; }

        private void CancelExecuted()
        {
            // The dialog closes only when PrepareToClose returns true; otherwise Cancel leaves it
            // open.
            if (PrepareToClose())
                OnCloseEvent();
        }

        private bool CancelCanExecute()
        {
            return true;
        }

        public ICommand TestCommand { get; private set; }

        private void TestExecuted()
        {
            // Always throws, and the command is always enabled.
            throw new Exception("Test exception");
        }

        private bool TestCanExecute()
        {
            return true;
        }
        #endregion
    }
}
