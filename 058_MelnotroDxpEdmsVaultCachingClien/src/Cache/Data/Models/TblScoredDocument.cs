/*
 * Row in the ScoredDocuments table, keyed by Guid, with text, item, category and lifecycle state
 * references; Parameters is a virtual navigation collection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

[Table("ScoredDocuments")]
internal class TblScoredDocument : TblEntity
{
    [Key]
    public string Guid { get; set; }

    public string Text { get; set; }

    public string ItemGuid { get; set; }

    public string CategoryId { get; set; }

    public string LifeCycleStateGuid { get; set; }

    public virtual ICollection<TblScoredDocumentParam> Parameters { get; set; }
}
