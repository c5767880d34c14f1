/*
 * Opens the migrator's two user interfaces. The simple dialog is resolved from the container it is
 * given. The advanced migrator document is reused if the client has one at its fixed path, or else
 * created by running the workspace open command and reading the active view. Both paths record a
 * feature-usage mode; the advanced one is recorded only when a new document is opened.
 */
using LibraryMigrator.Server.Services.Interfaces;
using RT_ClientServerInterface;
using System;
using DXP;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Infrastructure.InversionOfControl;

namespace LibraryMigrator.Server.Services
{
    internal class UIFactory : IUIFactory
    {
        #region Constants

        private const string FeatureNameMode = "Mode";

        #endregion

        //---------------------------------------------------------------------------

        #region IUIFactory Members

        public CloseReason ShowSimpleMigrationDialog(string libraryPath, string folderGuid, DependencyContainer container)
        {
            CommonHelper.TrackFeature(FeatureNameMode, "Simple");

            var dialog = container.Resolve<ISimpleMigrationDialog>();
            dialog.ShowDialog(libraryPath, folderGuid);

            // The close reason is read after ShowDialog returns, so it reflects how the user left
            // the dialog.
            return dialog.CloseReason;
        }

        public ILibraryMigratorServerDocument ActivateOrOpenNewMigratorDocument()
        {
            if (TryFindDocument(out var document))
            {
                ActivateDocument(document);
                return document;
            }

            CommonHelper.TrackFeature(FeatureNameMode, "Advanced");
            return OpenNewDocument();
        }

        #endregion

        //---------------------------------------------------------------------------

        #region Private Methods

        private bool TryFindDocument(out ILibraryMigratorServerDocument document)
        {
            // Found by path, not by kind; a document at that path that is not a migrator document
            // counts as not found.
            var path = "Library Migrator";
            document = GlobalVars.Client.GetDocumentByPath(path) as ILibraryMigratorServerDocument;
            return document != null;
        }

        private void ActivateDocument(ILibraryMigratorServerDocument document)
        {
            GlobalVars.Client.ShowDocument(document as IServerDocument);
        }

        private ILibraryMigratorServerDocument OpenNewDocument()
        {
            DXP.Utils.RunCommand(@"WorkspaceManager:OpenObject", @"ObjectKind=NewAnything|Kind=LibraryMigrator");
            // Relies on the command having made the new document's view current; otherwise
            // InvalidOperationException is thrown.
            var document = GetActiveDocument();
            return document ?? throw new InvalidOperationException("Cannot get active Library Importer document");
        }

        private ILibraryMigratorServerDocument GetActiveDocument()
        {
            var activeView = GlobalVars.Client.GetCurrentView();
            return activeView?.GetOwnerDocument() as ILibraryMigratorServerDocument;
        }

        #endregion
    }
}
