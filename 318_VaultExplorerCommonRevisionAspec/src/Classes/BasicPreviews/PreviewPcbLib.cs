/*
 * Shows one PCB footprint from a library file in a component painter form created by the PCB
 * server. UpdateView exports the named component from the library path into the painter, and
 * ClearView exports an empty name and path to blank it. When a selection manager is supplied, the
 * painter is linked both ways on its first creation: the editor reports selections through a
 * notifier, and pin selections from the manager are drawn as highlighted pins. Dispose removes
 * these links before the base class is disposed.
 */
using System;
using System.IO;
using DXP;
using PCB;
using SCH;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.RevisionAspects.Classes.Args;

namespace VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews
{
    public class PreviewPcbLib : PreviewBaseClass
    {
        private IExternalForm painterForm;
        private ModelEditorSelectionListener selectionListener;

        protected override string PreviewName => "footprint";

        /// <summary>
        /// The form and both selection links are set up once, on the first read while the PCB
        /// server exists.
        /// </summary>
        protected override IExternalForm CurrentExternalForm
        {
            get
            {
                if (Server != null && painterForm == null)
                {
                    painterForm = IPCB_ServerInterfaceHelper.CreateComponentPainter(Server) as IExternalForm;
                    if (painterForm != null && SelectionManager != null)
                    {
                        // ReSharper disable once SuspiciousTypeConversion.Global
                        var acLibEditorNotifier = new ModelEditorSelectionNotifier(SelectionManager, Id);
                        // ReSharper disable once SuspiciousTypeConversion.Global
                        ModelEditor?.RegisterListener(painterForm, acLibEditorNotifier);
                        selectionListener = new ModelEditorSelectionListener();
                        selectionListener.ModelPinSelectionChanged += ModelPinSelectionChanged;
                        SelectionManager.RegisterSelectionListener(selectionListener, Id);
                    }
                }
                return painterForm;
            }
        }

        /// <summary>
        /// Existing highlights are cleared with an empty pin list first, so a null or empty
        /// selection leaves no pins highlighted.
        /// </summary>
        private void ModelPinSelectionChanged(object sender, PinSelectionChangedArgs e)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            ModelEditor?.ShowPinsAsSelected(CurrentExternalForm, string.Empty);
            if (e != null && !string.IsNullOrEmpty(e.SelectedPins))
            {
                // ReSharper disable once SuspiciousTypeConversion.Global
                ModelEditor?.ShowPinsAsSelected(CurrentExternalForm, e.SelectedPins);
            }
        }

        private IPCB_ComponentPainterView PainterView => painterForm as IPCB_ComponentPainterView;
        private IPCB_ServerInterface Server => PCB.GlobalVars.PCBServer;
        /// <summary>
        /// This is null when the server does not implement IHighlightedModelEditor; each use goes
        /// through ?. so highlighting is then skipped.
        /// </summary>
        private IHighlightedModelEditor ModelEditor => Server as IHighlightedModelEditor;

        public PreviewPcbLib(string serverName, IModelEditorSelectionManager selectionManager) : base(serverName, selectionManager)
        {
        }

        public override void UpdateView(string modelPath, string componentName)
        {
            base.UpdateView(modelPath, componentName);
            if (!InitialiseExternalFormComponent())
            {
                return;
            }
            ClearView();
            // An empty component name falls back to the file's base name, e.g. C:\lib\R0603.PcbLib
            // gives R0603.
            var name = string.IsNullOrWhiteSpace(componentName) ? Path.GetFileNameWithoutExtension(modelPath) : componentName;
            base.UpdateView(modelPath, name);
            var painterView = PainterView as object;
            // ComponentName and ModelPath are read back from the base class after the second base
            // call.
            Server.PcbApi_Export_ToPainter(ref painterView, ComponentName, ModelPath);
            CurrentExternalComponent.SetExternalForm(CurrentExternalForm);
        }

        public override void ClearView()
        {
            try
            {
                if (Server == null || CurrentExternalComponent == null)
                {
                    return;
                }
                var componentView = PainterView as object;
                // Exporting an empty name and path blanks the painter; errors are logged and not
                // rethrown.
                Server.PcbApi_Export_ToPainter(ref componentView, "", "");
                CurrentExternalComponent.SetExternalForm(CurrentExternalForm);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, null);
            }
        }

        public override void Dispose()
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            if (painterForm != null)
            {
                ModelEditor?.RegisterListener(painterForm, null);
            }
            // The listener is unregistered from the manager and its event handler detached before
            // the base class is disposed.
            if (selectionListener != null)
            {
                SelectionManager?.UnregisterSelectionListener(selectionListener);
                selectionListener.ModelPinSelectionChanged -= ModelPinSelectionChanged;
            }
            base.Dispose();
        }
    }
}
