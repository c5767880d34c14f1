/*
 * Row in the LifecycleStates table, keyed by Guid, with an IsApplicable flag besides the inherited
 * content.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

[Table("LifecycleStates")]
internal class TblLifecycleState : TblEntity
{
    [Key]
    public string Guid { get; set; }

    public bool IsApplicable { get; set; }
}
