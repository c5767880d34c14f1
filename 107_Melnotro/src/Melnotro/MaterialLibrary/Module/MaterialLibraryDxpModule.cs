/*
 * Host server module that exposes the material library. It registers a Show command that opens the
 * library dialog. It forwards the IMaterialLibrary and IEntityLibraryUIProvider calls to the
 * component held by MlModuleComponent, and it registers an options page. That component is created
 * in the constructor from this module, so every forwarded call and the dialog depend on it. The
 * options page gets a data manager built from the component container's settings source, the host
 * options manager and a fixed list of sections to export and import. No server documents are
 * created here.
 */
using System;
using System.Collections.Generic;
using RT_ClientServerInterface;
using DXP;
using System.Runtime.InteropServices;
using System.Windows;
using System.Text;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Settings;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf.Services;
using Melnotro.Infrastructure.Wpf.Windows;
using Melnotro.MaterialLibrary.Component;
using Melnotro.MaterialLibrary.Module.Component;
using Melnotro.MaterialLibrary.Module.Settings;
using Melnotro.MaterialLibrary.Module.Settings.OptionsPage;
using Melnotro.MaterialLibrary.Module.Views;
using Melnotro.MaterialLibrary.UiTheming;
using Melnotro.MaterialLibrary.Abstractions;

namespace Melnotro.MaterialLibrary.Module
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class MaterialLibraryDxpModule : DXP.ServerModule, IMaterialLibrary, IEntityLibraryUIProvider
    {
        /// <summary>
        /// Passes the module name to the base and keeps the host client. The component is created
        /// last and is handed this module.
        /// </summary>
        public MaterialLibraryDxpModule(RT_ClientServerInterface.IClient client)
            : base("MaterialLibrary")
        {
            this.Client = client;
            this.MlModuleComponent = new MaterialLibraryModuleComponent(this);
        }

        internal IClient Client { get; }

        const string ServerName = "MaterialLibrary";
        const string MaterialLibrarySettingsOptionsPageName = "MaterialLibrarySettingsOptionsPage";

        private MaterialLibraryModuleComponent MlModuleComponent { get; }

        /// <summary>
        /// Binds the host command name "Show" to ShowCommand. It is the only command this module
        /// registers.
        /// </summary>
        protected override void InitializeCommands()
        {
            this.CommandLauncher.RegisterCommand("Show", ShowCommand, null);
        }

        /// <summary>
        /// Returns null for every kind and file name, so this module opens no documents of its own.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string argKind, string argFileName)
        {
            return null;
        }

        /// <summary>
        /// Ignores the view and the parameters, and discards the dialog's result.
        /// </summary>
        private void ShowCommand(IServerDocumentView document, StringBuilder argParameters)
        {
            ShowDialog();
        }

        /// <summary>
        /// The explicit cast means the component must implement IMaterialLibrary, or the call
        /// throws InvalidCastException.
        /// </summary>
        void IMaterialLibrary.SetSources(IEnumerable<ISourceDefinition> sources)
        {
            ((IMaterialLibrary)MlModuleComponent.MlComponent).SetSources(sources);
        }

        IEntityLibrary IMaterialLibrary.Library => ((IMaterialLibrary)MlModuleComponent.MlComponent).Library;


        /// <summary>
        /// Opens the dialog modally. It returns true only when LibraryView exists and its
        /// PropertiesChangesCommitted is true; a null view or a false flag gives false.
        /// </summary>
        public bool ShowDialog()
        {
            var dlg = new MlDialogView(MlModuleComponent);
            dlg.ShowDialog();
            return dlg.LibraryView?.PropertiesChangesCommitted == true;
        }

        #region IEntityLibraryUIProvider Members

        IEntityLibrary IEntityLibraryUIProvider.Library => ((IEntityLibraryUIProvider)MlModuleComponent.MlComponent).Library;
        /// <summary>
        /// Forwards to the component. The cast requires the component to implement
        /// IEntityLibraryUIProvider.
        /// </summary>
        EntityReference? IEntityLibraryUIProvider.SelectEntityDialog(Guid typeId, IUIService uiservice)
        {
            return ((IEntityLibraryUIProvider)MlModuleComponent.MlComponent).SelectEntityDialog(typeId, uiservice);
        }

        #endregion

        /// <summary>
        /// Keeps the base registrations, then adds a creator under the page name. The lambda builds
        /// a new data manager each time the host creates the page.
        /// </summary>
        protected override void RegisterOptionsPages()
        {
            base.RegisterOptionsPages();
            RegisterOptionsPageCreator(MaterialLibrarySettingsOptionsPageName , () => new MaterialLibraryDxpOptionsPage(GetMaterialLibrarySettingsDataManager()));
        }

        /// <summary>
        /// Sections copied on export, import and upgrade. They cover the library, the dialog view
        /// model, the selector and three grid layouts keyed by path. Every id shares the component
        /// key "MaterialLibraryModule", so DxpSettingsStorage stores all of them under
        /// Components\MaterialLibraryModule.
        /// </summary>
        static readonly SettingsSectionId[] settingsToExportImport = new SettingsSectionId[]
        {
            new SettingsSectionId("MaterialLibraryModule", "/MaterialLibrary"),
            new SettingsSectionId("MaterialLibraryModule", "/MlDialogViewModel"),
            new SettingsSectionId("MaterialLibraryModule", "/MaterialLibrary/MainGrid/c3befca0-1ed4-44c1-bd65-1f78fc15dd56"),
            new SettingsSectionId("MaterialLibraryModule", "/MaterialSelector"),
            new SettingsSectionId("MaterialLibraryModule", "/MaterialSelector/MainGrid/968469a9-c799-46e2-bc61-c05b2553ab48"),
            new SettingsSectionId("MaterialLibraryModule", "/MaterialSelector/MainGrid/27d70fdc-4c4e-4774-bfac-7efbb48cde47"),
        };

        /// <summary>
        /// Resolves the settings source from the component container on each call. The module name
        /// becomes the manager's settings name, which is also the page name and the base name of
        /// the export ini file.
        /// </summary>
        public IOptionsFormDataManager GetMaterialLibrarySettingsDataManager()
        {
            var settingsDataSource = MlModuleComponent.ComponentContainer.Resolve<ISettingsDataSource>();
            return new MaterialLibraryDxpOptionsFormDataManager(this.ModuleName, settingsToExportImport, Client.GetOptionsManager(), settingsDataSource, MlModuleComponent.MlComponent);
        }
    }
}
