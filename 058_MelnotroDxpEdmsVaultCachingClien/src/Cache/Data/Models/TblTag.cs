using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

[Table("Tags")]
internal class TblTag : TblEntity
{
    /// <summary>
    /// Only the key is stored in a column; the tag data is in Content.
    /// </summary>
    [Key]
    public string Guid { get; set; }
}
