/*
 * Row in the ItemRevisionLinks table, keyed by Guid, which records the Guid of its parent
 * revision.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

[Table("ItemRevisionLinks")]
internal class TblItemRevisionLink : TblEntity
{
    [Key]
    public string Guid { get; set; }

    public string ParentRevisionGuid { get; set; }
}
