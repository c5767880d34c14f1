/*
 * Adds no members of its own: it carries the inherited document Guid and branch section stack
 * identifier, and its type tells it apart.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class BranchSectionStackRemovedMessage : BranchSectionStackMessageBase
    {
        public BranchSectionStackRemovedMessage(object sender, Guid documentId, BranchSectionStackId branchSectionStackId)
            : base(sender, documentId, branchSectionStackId)
        {
        }
    }
}
