using System;
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces
{
    /// <summary>
    /// The requirements module's service to the comments module: a requirement item by id, the item to
    /// place, changes of the requirement threads of a project, and a verification item's status set.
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
