using System.Collections.Generic;

namespace LibraryMigrator.Server.Models;

/// <summary>
/// A line of the simple migration's summary: a kind of entity (or a category of components), how
/// many will be migrated, whether it is new on the server, and its sub-lines.
/// </summary>
public class MigrationItemModel
{
    public MigrationItemType Type { get; set; }
    public string Title { get; set; }
    public int Count { get; set; }
    public bool IsNew { get; set; }
    public List<MigrationItemModel> Items { get; } = new List<MigrationItemModel>();
}
