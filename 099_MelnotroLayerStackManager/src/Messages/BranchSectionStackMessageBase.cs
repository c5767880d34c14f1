/*
 * Base for document messages that also name one branch section stack; the identifier is set once
 * in the constructor and is read-only afterwards.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class BranchSectionStackMessageBase : DocumentMessageBase
    {
        public BranchSectionStackMessageBase(object sender, Guid documentId, BranchSectionStackId branchSectionStackId)
            : base(sender, documentId)
        {
            this.BranchSectionStackId = branchSectionStackId;
        }

        public BranchSectionStackId BranchSectionStackId { get; }
    }
}
