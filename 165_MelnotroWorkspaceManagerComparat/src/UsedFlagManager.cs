/*
 * Keeps used flags on the wrappers held by the factory, so a flag set for a host object is read
 * back for that same object while the factory still holds its wrapper; clearing the factory loses
 * the flags.
 */
using Comparators.Interfaces;
using DialogManager.Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

internal class UsedFlagManager : IUsedFlagManager, IECOObjectStateManager
{
    private WrapperFactory wrapperFactory;

    public UsedFlagManager(WrapperFactory wrapperFactory)
    {
        this.wrapperFactory = wrapperFactory;
    }

    public bool GetUsed(IDMObject argnObject)
    {
        return wrapperFactory.GetOrCreateWrapper(argnObject).Used;
    }

    public void SetUsed(IDMObject argnObject, bool argFlag)
    {
        wrapperFactory.GetOrCreateWrapper(argnObject).Used = argFlag;
    }
}
