/*
 * Adds vault and PCB commands shared by the PCB stackup editor views: loading a template from the
 * vault, saving a copy to the vault, and adding the drill pairs used by vias and pads to the
 * selected stack. InitializeCommands creates these commands and registers them by name with the
 * command proxy. Each vault action builds a new VaultStackupDataProvider, using the serializer
 * from LsmComponent and the process factory from the document container.
 */
using System.Linq;
using System.Windows.Input;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.LayerStackManager.UI;
using Melnotro.LayerStackManager.UI.ViewModels;
using Melnotro.LayerStackManager.UI.ViewModels.Commands;
using Melnotro.LayerStackManager.Module.Component;
using Melnotro.LayerStackManager.Module.PcbIntegration;
using Melnotro.LayerStackManager.Module.Services.Impedance;
using Melnotro.LayerStackManager.Module.VaultIntegration;
using Melnotro.LayerStackManager.Services;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Wpf.Dialogs;

namespace Melnotro.LayerStackManager.Module.ViewModels
{
    public abstract class LsmDocumentEditorViewModelBase : DocumentEditorViewModelBase
    {
        public LsmDocumentEditorViewModelBase(IDIContainer documentUIContainer) : base(documentUIContainer)
        {
            // Resolved from the document container when the view model is constructed, so the
            // component must already be registered there.
            LsmModule = documentUIContainer.Resolve<LayerStackManagerModuleComponent>();
        }

        internal LayerStackManagerModuleComponent LsmModule { get; }

        /// <summary>
        /// The as-cast yields null when the component's module is not a LayerStackManagerDxpModule.
        /// </summary>
        internal LayerStackManagerDxpModule DxpModule => LsmModule.DxpModule as LayerStackManagerDxpModule;

        #region Commands

        protected override void InitializeCommands()
        {
            base.InitializeCommands();

            LoadTemplateFromVaultCommand = new SimpleCommand(LoadTemplateFromVaultExecuted, LoadTemplateFromVaultCanExecute);
            SaveCopyToVaultCommand = new SimpleCommand(SaveCopyToVaultVaultExecuted, SaveCopyToVaultCanExecute);
            CreateViaTypesFromViasCommand = new SimpleCommand(() => CreateViaTypesFromViasExecuted(), CreateViaTypesFromViasCanExecute);

            RegisterCommands();
        }

        private void RegisterCommands()
        {
            // With no CommandProxy, registration is skipped and the commands remain reachable only
            // through their properties.
            CommandProxy?.RegisterCommand("SaveToVault", SaveCopyToVaultCommand);
            CommandProxy?.RegisterCommand("OpenFromVault", LoadTemplateFromVaultCommand);
            CommandProxy?.RegisterCommand("CreateViaTypesFromViasCommand", CreateViaTypesFromViasCommand);
        }

        #region Load Template from Vault

        public ICommand LoadTemplateFromVaultCommand { get; private set; }

        private void LoadTemplateFromVaultExecuted()
        {
            UpdateSource("Load Template", delegate
            {
                if (!EDP.Utils.CheckServerConnection())
                    return;

                var uiProcessFactory = DocumentUIContainer.Resolve<IInteractiveProcessFactory>();

                var serializer = LsmComponent.GetDocumentDataSerializer();
                // Opened read-only and not as a new document; a null DocumentData leaves the
                // editor unchanged.
                var provider = new VaultStackupDataProvider(DxpModule, serializer, uiProcessFactory, true, false);
                var data = provider.DocumentData;

                if (data != null)
                    Document.DocumentEditor.LoadDocumentTemplate(data);
            });
        }

        private bool LoadTemplateFromVaultCanExecute()
        {
            // Disabled without a document editor. Otherwise it is disabled only when unavailable
            // server actions are hidden and there is no default vault.
            return Document.DocumentEditor != null && (!UIHelper.HideNonAvailableServerActions || DxpModule.DefaultVault != null);
        }

        #endregion

        #region Save to Vault

        public ICommand SaveCopyToVaultCommand { get; private set; }

        private void SaveCopyToVaultVaultExecuted()
        {
            UIService.ExceptionBarrier(delegate
            {
                if (!EDP.Utils.CheckServerConnection())
                    return;

                var uiProcessFactory = DocumentUIContainer.Resolve<IInteractiveProcessFactory>();
                var serializer = LsmComponent.GetDocumentDataSerializer();

                // Writable and created as a new document; Save is then given the whole current
                // Document.
                var provider = new VaultStackupDataProvider(DxpModule, serializer, uiProcessFactory, false, true);
                provider.Save(Document);
            });
        }

        private bool SaveCopyToVaultCanExecute()
        {
            // Unlike loading, saving does not require a document editor to be enabled.
            return !UIHelper.HideNonAvailableServerActions || DxpModule.DefaultVault != null;
        }

        #endregion

        #region CreateViaTypesFromViasCommand

        public ICommand CreateViaTypesFromViasCommand { get; private set; }

        protected virtual void CreateViaTypesFromViasExecuted()
        {
            UIService.ExceptionBarrier(delegate
            {
                if (SelectedStack != null)
                {
                    // Only a PCB-synchronized provider can list the used vias. With any other
                    // provider, or with no stack selected, the command does nothing.
                    var provider = Document?.DocumentDataProvider as IPcbLsmSynchronizationDataProvider;
                    if (provider != null)
                    {
                        // Asks before changing anything, with No as the default button; answering
                        // No ends the command.
                        if (UIService.DialogService.ShowConfirmation("Add all Drill-Pairs used by vias/pads?", DialogButtons.YesNo, DialogButton.No) == DialogResult.No)
                            return;

                        var spans = provider.GetUsedViasFromDocument(SelectedStack);
                        UpdateSource("Add all Drill-Pairs used by vias/pads", delegate
                        {
                            foreach (var viaspan in spans)
                            {
                                // Each span is tried both as a via span and as a drill span, so an
                                // object implementing both interfaces is inserted by both editors.
                                var viaData = viaspan as IViaSpanData;
                                if (viaData != null)
                                    Document.DocumentEditor.ViaSpanEditor.InsertViaSpan(viaData, SelectedStack.Id, null, false);

                                var holeData = viaspan as IDrillSpan;
                                if (holeData != null)
                                    Document.DocumentEditor.DrillSpanEditor.InsertDrillSpan(holeData, SelectedStack.Id, null, false);
                            }
                        });

                    }
                }
            });
        }

        private bool CreateViaTypesFromViasCanExecute()
        {
            // Enabled only for a PCB-synchronized provider, when the stackup is not of the printed
            // type and the document is not a PCB library.
            return (Document.DocumentDataProvider is IPcbLsmSynchronizationDataProvider && !IsPrintedStackupType && Document?.DocumentDataProvider?.IsPcbLibrary != true);
        }

        #endregion CreateViaTypesFromViasCommand

        #endregion
    }
}
