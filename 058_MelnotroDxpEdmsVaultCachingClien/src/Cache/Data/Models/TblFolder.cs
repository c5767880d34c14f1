/*
 * Row in the Folders table, keyed by Guid, holding Hrid, parent folder, folder type and a
 * system-folder flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

[Table("Folders")]
internal class TblFolder : TblEntity
{
    [Key]
    public string Guid { get; set; }

    public string Hrid { get; set; }

    public string ParentFolderGuid { get; set; }

    public string FolderTypeGuid { get; set; }

    public bool IsSystemFolder { get; set; }
}
