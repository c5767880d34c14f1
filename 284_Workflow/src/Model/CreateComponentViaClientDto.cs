namespace Workflow.Model;

using System.Collections.Generic;
using Workflow.Util;

/// <summary>
/// This class is implementing communication contract between Tasklist and the Web UI.
/// </summary>
public class CreateComponentViaClientDto
{
    /// <summary>
    /// PartSearch manufacturer part translated into a specific DTO
    /// </summary>
    public SupplierSearchResult? SupplierSearchResult { get; set; }

    /// <summary>
    /// List of attachments from CB server that should be copied into Vault.
    /// Each attachment is described by an instance of <code>AttachmentDescriptor</code> class.
    /// </summary>
    public List<AttachmentDescriptor> Attachments { get; set; } = new List<AttachmentDescriptor>();
}
