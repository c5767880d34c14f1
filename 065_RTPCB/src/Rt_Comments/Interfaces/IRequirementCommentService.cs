using System;
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces
{
    /// <summary>
    /// What the requirements module offers the comments: requirement items by id or the one to
    /// place a comment on, setting a verification item's status, and being told that the comment
    /// threads placed on requirement items changed.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRequirementCommentService
    {
        IRequirementsItemInfo GetRequirementsItem(string argItemID);
        IRequirementsItemInfo GetRequirementsItemToPlace();
        void OnRequirementThreadsChanged(string argManagedProjectGuid, RT_CommonInterfaces.IStrings argRequirementItemIds);
        IRequirementsItemInfo SetVerificationStatus(string argRequirementItemId, IRequirementVerificationItemInfo argVerificationItem);
    }
}
