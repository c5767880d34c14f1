/*
 * Declares a progress dialog sized by a total component count, updated with per-entity and overall
 * status, closed explicitly, and raising Cancelled.
 */
using System;

namespace LibraryMigrator.Server.Services.Interfaces;

public interface IMigrationProgressDialog
{
    event EventHandler<EventArgs> Cancelled;

    void Show(int totalComponents);
    void UpdateEntityStatus(string entityStatus);
    void UpdateOverallStatus(string status, int processedComponents);
    void Close();
}
