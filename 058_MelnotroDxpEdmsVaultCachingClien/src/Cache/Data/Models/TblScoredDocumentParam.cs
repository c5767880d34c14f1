/*
 * One named parameter of a scored document, stored in ScoredDocumentParams with a text value, an
 * optional numeric value and a navigation back to its document.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

[Table("ScoredDocumentParams")]
[SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
internal class TblScoredDocumentParam : TblEntity
{
    [Key]
    public string Guid { get; set; }

    [Required]
    public string ScoredDocumentGuid { get; set; }

    [Required]
    public DtoFieldType ParamType { get; set; }

    /// <summary>
    /// The index is non-unique, so several rows may share a ParamName, such as the same parameter
    /// on different documents.
    /// </summary>
    [Required]
    [Index(IsUnique = false)]
    public string ParamName { get; set; }

    public string ParamValue { get; set; }

    public double? ParamValueNorm { get; set; }

    public virtual TblScoredDocument ScoredDocument { get; set; }
}
