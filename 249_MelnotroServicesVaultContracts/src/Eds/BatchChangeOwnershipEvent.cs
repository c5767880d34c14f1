/*
 * Event payload for one ownership change applied to many objects at once, naming the old owner,
 * the new owner and the workspace.
 */
using System.Collections.Generic;

namespace Melnotro.Services.Vault.Contracts.Eds;

public sealed class BatchChangeOwnershipEvent
{
    public string Action { get; set; }
    public string AuthorGuid { get; set; }
    public string OldOwnerGuid { get; set; }
    public string NewOwnerGuid { get; set; }
    public IEnumerable<string> ObjectGuids { get; set; }
    public string WorkspaceName { get; set; }
    public string TimeStamp { get; set; }
}
