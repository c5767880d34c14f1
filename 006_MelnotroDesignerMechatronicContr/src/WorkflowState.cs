/*
 * Collaboration workflow states with fixed values 0 to 3. The Description attributes hold display
 * text that can be read through reflection, and None has no Description.
 */
using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic.Contracts;

public enum WorkflowState
{
    None = 0,
    // Technical/logic values
    [Description("Sent proposed changes. Waiting for response.")]
    SentProposedChanges = 1,
    [Description("Received proposed changes.")]
    ReceivedProposedChanges = 2,
    [Description("Ready to send or receive changes.")]
    ReadyToSendOrReceiveChanges = 3
}
