/*
 * Server document that hosts the advanced migration editor. Init wires a WPF view to its view
 * model, places the view in a WinForms edit form and registers an editor view with the host.
 * Adding libraries, export, import and reading the selection are forwarded to the view model. Both
 * view model events become selection-changed notifications to the document's views. Init has to
 * run after construction and before the document is used. Dispose broadcasts a notification and
 * then releases the form and the view model.
 */
using LibraryMigrator.Server.Models.Infrastructure;
using RT_ClientServerInterface;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using LibraryMigrator.Server.Models;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Contracts.Integration;
using Melnotro.Dxp.Interfaces;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;
using LibraryMigrator.Server.ViewModels.AdvancedMigration;
using DXP;
using LibraryMigrator.Infrastructure.InversionOfControl;

namespace LibraryMigrator.Server
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class LibraryMigratorServerDocument : ServerDocument, ILibraryMigratorServerDocument, IDisposable
    {
        /// <summary>
        /// Codes passed with this document to the client's broadcast, the first from Init and the
        /// second from Dispose.
        /// </summary>
        private const int ViewOpenedNotificationCode = 36;
        private const int ViewDestroyedNotificationCode = 2;

        private readonly IAdvancedMigrationView view;
        private readonly LibraryMigratorServerEditForm form;
        private readonly AdvancedMigrationViewModel viewModel;

        public AdvancedMigrationEditorView View { get; }

        public bool CanExportConfiguration => viewModel.CanExportConfiguration;

        public bool CanImportConfiguration => viewModel.CanImportConfiguration;

        public LibraryMigratorServerDocument(
            IServerModule argServerModule,
            LibraryMigratorServerEditForm form,
            IAdvancedMigrationView view,
            AdvancedMigrationViewModel viewModel,
            string kind, string fileName)
            : base(argServerModule, kind, fileName)
        {
            this.form = form;
            this.view = view;
            this.viewModel = viewModel;

            // Both view model events end in the same selection-changed notification, so the views
            // re-read the selection after a data refresh as well.
            this.viewModel.LibrarySelectionChanged += LibrarySelectionChangedHandler;
            this.viewModel.DataRefreshed += DataRefreshedHandler;

            View = new AdvancedMigrationEditorView(form, "LibraryMigrator", this);
        }

        public ILibraryMigratorEntity[] GetSelectedEntities()
        {
            return viewModel?.GetSelectedLibraries();
        }

        public void AddLibraries(string[] libraryPathes)
        {
            viewModel.AddLibraries(libraryPathes);
        }

        public void ExportConfiguration()
        {
            viewModel.ExportConfiguration();
        }

        public void ImportConfiguration()
        {
            viewModel.ImportConfiguration();
        }

        #region Overriden Members

        /// <summary>
        /// No file content is read or written here; load and save always report success, so the
        /// host treats the document as loaded and saved.
        /// </summary>
        protected override bool FileLoad()
        {
            return true;
        }

        protected override bool FileSave(string argKind)
        {
            return true;
        }

        #endregion

        #region Private Methods

        internal void Init()
        {
            // DataContext is set before the view can load, so bindings already see the view model
            // when ViewLoaded triggers OnViewLoaded.
            view.DataContext = viewModel;
            view.ViewLoaded += (s, ea) => { viewModel.OnViewLoaded(); };

            form.SetView(view as System.Windows.Controls.UserControl);
            AddView(View);
            GlobalVars.Client.BroadcastNotification(new DocumentNotification(ViewOpenedNotificationCode, this));
        }

        public void Dispose()
        {
            GlobalVars.Client.BroadcastNotification(new DocumentNotification(ViewDestroyedNotificationCode, this));
            form.Dispose();
            viewModel.Dispose();
        }

        private void LibrarySelectionChangedHandler(object sender, EventArgs e)
        {
            NotifyViews(new NotificationSelectionChanged());
        }

        private void DataRefreshedHandler(object sender, EventArgs e)
        {
            NotifyViews(new NotificationSelectionChanged());
        }

        #endregion
    }
}
