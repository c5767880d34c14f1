/*
 * Wraps a system design harness definition and lists its entries, components and connections as
 * wrapper lists. Each list is built from the host interface on first access and then kept, with
 * every item taken from WrapperFactory.Instance, so a host item yields the same wrapper here as
 * anywhere else and Instance must be set before a list is read. Nothing here resets these lists,
 * so host changes made after a list is built are not reflected in it.
 */
using RT_SystemDesign.ECO;

namespace Melnotro.WorkspaceManager.Comparators;

internal class SystemDesignHarnessDefinition : DMObject
{
    private DMObjectList entries;
    private DMObjectList components;
    private DMObjectList connections;

    private IDM_SystemDesignHarnessDefinition HarnessDefinitionIntf { get; set; }

    public DMObjectList Entries => entries ?? (entries = GetEntries());
    public DMObjectList Components => components ?? (components = GetComponents());
    public DMObjectList Connections => connections ?? (connections = GetConnections());

    public SystemDesignHarnessDefinition(IDM_SystemDesignHarnessDefinition harnessDefinition) 
        : base(harnessDefinition)
    {
        HarnessDefinitionIntf = harnessDefinition;
    }

    /// <summary>
    /// Read from the host on each access rather than cached like the lists.
    /// </summary>
    public int SdId => HarnessDefinitionIntf.DM_GetSdId();

    private DMObjectList GetEntries()
    {
        // The list is tied to the same owner document as the harness itself.
        var result = new DMObjectList(OwnerDocument);
        int entryCount = HarnessDefinitionIntf.DM_GetEntryCount();
        for (int i = 0; i < entryCount; i++)
        {
            // Null from the host passes through GetOrCreateWrapper as a null item in the list.
            result.Add(WrapperFactory.Instance.GetOrCreateWrapper(HarnessDefinitionIntf.DM_GetEntry(i)));
        }
        return result;
    }
    private DMObjectList GetComponents()
    {
        var result = new DMObjectList(OwnerDocument);
        int compCount = HarnessDefinitionIntf.DM_GetComponentCount();
        for (int i = 0; i < compCount; i++)
        {
            result.Add(WrapperFactory.Instance.GetOrCreateWrapper(HarnessDefinitionIntf.DM_GetComponent(i)));
        }
        return result;
    }
    private DMObjectList GetConnections()
    {
        var result = new DMObjectList(OwnerDocument);
        int connCount = HarnessDefinitionIntf.DM_GetConnectionCount();
        for (int i = 0; i < connCount; i++)
        {
            result.Add(WrapperFactory.Instance.GetOrCreateWrapper(HarnessDefinitionIntf.DM_GetConnection(i)));
        }
        return result;
    }

    public string Source => HarnessDefinitionIntf.DM_GetSource();
}
