namespace Melnotro.WorkspaceManager.DataModel
{
    using RT_Workspace;
    using System;
    using IInterfaceList = RT_InterfaceListAdapter.IInterfaceListAdapter;
    using IStrings = RT_CommonInterfaces.IStrings;

    /// <summary>
    /// This class function as an adapter from DXP.HarnessDefinition to RT_Workspace.IHarnessDefinition.
    /// </summary>
    internal class HarnessDefinitionAdapter : ConnectiveAdapter, RT_Workspace.IHarnessDefinition
    {
        public HarnessDefinitionAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private HarnessDefinition AdaptedObject => GetAdaptedObject<HarnessDefinition>();

        public System.String DM_GetState_Entry(System.Int32 argIndex)
        {
            // The index goes to Entries unchecked; EntryCount below gives the matching count for
            // iteration.
            return AdaptedObject.Entries(argIndex);
        }

        public System.Int32 DM_GetState_EntryCount()
        {
            // Together with DM_GetState_Entry this forms an index pair over the definition's
            // entries.
            return AdaptedObject.EntryCount();
        }

        public System.String DM_GetState_HarnessID()
        {
            return AdaptedObject.HarnessID;
        }

        public System.IntPtr DM_ObjectAddress()
        {
            // Uses this adapter's own hash code, whereas GeneralReportAdapter wraps the adapted
            // object's.
            return new IntPtr(this.GetHashCode());
        }
    }
}
