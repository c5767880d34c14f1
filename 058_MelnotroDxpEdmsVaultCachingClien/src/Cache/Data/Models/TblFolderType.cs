/*
 * Row in the FolderTypes table, keyed by Guid; its content comes from TblEntity.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

[Table("FolderTypes")]
internal class TblFolderType: TblEntity
{
    [Key]
    public string Guid { get; set; }
}
