/*
 * Lets the host's command system reach the migrator's configuration export and import through the
 * editor view. Each member casts the owning document to LibraryMigratorServerDocument and forwards
 * the call. When the owner is null or of another type, both Can flags read false and both actions
 * do nothing. The same form instance is kept here and given to the base view.
 */
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;
using LibraryMigrator.Server.ViewModels.Interfaces;
using LibraryMigrator.Server.Services.Interfaces;
using RT_ClientServerInterface;
using DXP;

namespace LibraryMigrator.Server
{
    public class AdvancedMigrationEditorView : ServerDocumentEditorView, ILibraryMigratorServerDocumentView
    {
        private readonly LibraryMigratorServerEditForm editForm;

        public AdvancedMigrationEditorView(
            LibraryMigratorServerEditForm argFrm,
            string argViewName,
            IServerDocument argOwnerDocument)
            : base(argFrm, argViewName, argOwnerDocument)
        {
            editForm = argFrm;
        }

        public bool CanExportConfiguration => (OwnerDocument as LibraryMigratorServerDocument)?.CanExportConfiguration ?? false;

        public bool CanImportConfiguration => (OwnerDocument as LibraryMigratorServerDocument)?.CanImportConfiguration ?? false;

        public void ExportConfiguration()
        {
            (OwnerDocument as LibraryMigratorServerDocument)?.ExportConfiguration();
        }

        public void ImportConfiguration()
        {
            (OwnerDocument as LibraryMigratorServerDocument)?.ImportConfiguration();
        }
    }
}
