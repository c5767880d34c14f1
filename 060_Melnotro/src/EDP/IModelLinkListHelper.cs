using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on the model links of a component set given as an argument.
    /// </summary>
    public static class IModelLinkListHelper
    {
        public static IModelLink FindOrCreate(IModelLinkList list, string vaultGuid, string revisionGuid) => list.FindOrCreate(vaultGuid, revisionGuid);
    }
}
