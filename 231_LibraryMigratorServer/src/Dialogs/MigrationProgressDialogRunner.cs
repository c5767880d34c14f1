using System;
using System.Threading.Tasks;
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Server.Services.Interfaces;

namespace LibraryMigrator.Server.Dialogs;

/// <summary>
/// Runs the engine's migration with its progress dialog: the dialog shows when the migration
/// begins, follows its steps and the entity at work, and a cancel in it stops the migration; the
/// result is the one the migration ends with. A migration the engine refuses to start (not logged
/// in, nothing to import) ends failed with the engine's message, as one that fails on the way does.
/// </summary>
internal class MigrationProgressDialogRunner : IMigrationProgressDialogRunner
{
    private readonly IMigrationProgressDialog progressDialog;

    public MigrationProgressDialogRunner(IMigrationProgressDialog progressDialog)
    {
        this.progressDialog = progressDialog;
    }

    public async Task<MigrationResult> RunAsync(ILibraryMigratorService migratorService)
    {
        MigrationResult result = null;

        void OnBegin(object sender, BeginMigrationEventArgs e) => progressDialog.Show(e.TotalItemCount);
        void OnUpdate(object sender, UpdateMigrationProgressEventArgs e) => progressDialog.UpdateOverallStatus(e.Description, e.ItemIndex);
        // The engine reports no arguments when no entity is at work.
        void OnEntity(object sender, EntityMigrationProgressEventArgs e) => progressDialog.UpdateEntityStatus(e?.Description);
        void OnEnd(object sender, EndMigrationEventArgs e) => result = e.Result;
        void OnCancelled(object sender, EventArgs e) => migratorService.StopMigration();

        migratorService.BeginMigrationEvent += OnBegin;
        migratorService.UpdateMigrationProgressEvent += OnUpdate;
        migratorService.EntityMigrationProgressEvent += OnEntity;
        migratorService.EndMigrationEvent += OnEnd;
        progressDialog.Cancelled += OnCancelled;
        try
        {
            await migratorService.MigrateAsync();
        }
        catch (Exception ex)
        {
            result = new MigrationResult { IsSucceed = false, ErrorMessage = ex.Message };
        }
        finally
        {
            migratorService.BeginMigrationEvent -= OnBegin;
            migratorService.UpdateMigrationProgressEvent -= OnUpdate;
            migratorService.EntityMigrationProgressEvent -= OnEntity;
            migratorService.EndMigrationEvent -= OnEnd;
            progressDialog.Cancelled -= OnCancelled;
            progressDialog.Close();
        }

        return result;
    }
}
