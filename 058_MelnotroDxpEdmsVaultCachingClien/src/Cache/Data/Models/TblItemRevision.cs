/*
 * Row in the ItemRevisions table, keyed by Guid; its content comes from TblEntity.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

[Table("ItemRevisions")]
internal class TblItemRevision : TblEntity
{
    [Key]
    public string Guid { get; set; }
}
