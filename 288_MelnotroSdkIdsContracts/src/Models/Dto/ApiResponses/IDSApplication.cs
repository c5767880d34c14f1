/*
 * Data object for an application record: string ids, version, a short status code, creator,
 * creation time and an upgrade flag.
 */
namespace Melnotro.Sdk.Ids.Contracts.Models.Dto.ApiResponses;

using System;

public class IDSApplication
{
    public string Guid { get; set; }
    public string Version { get; set; }
    public short Status { get; set; }
    public string ApplicationGuid { get; set; }
    public string CreatedByGuid { get; set; }
    public DateTime CreatedAt { get; set; }
    public bool NeedUpgrade { get; set; }
}
