/*
 * Exposes a wrapped Violation through the workspace IViolation interface, mostly by forwarding
 * properties of the underlying object. The two connection-code methods choose a value by testing
 * which Violation subclass is wrapped. Related objects are returned by converting stored
 * ViolationRecord handles into IDMObject interfaces.
 */
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    class ViolationAdapter : ConnectiveAdapter, RT_Workspace.IViolation, Rt_TreeListAdapter.IExportableToListView
    {
        public ViolationAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private Violation AdaptedObject => this.GetAdaptedObject<Violation>();

        public void DM_AddRelatedObject(RT_Workspace.IDMObject argnObject)
        {
            // A null argument is forwarded as null; otherwise the interface is converted back to
            // its Connective.
            AdaptedObject.AddRelatedObject((Connective)(
                argnObject != null ? Adapters.ToClass<Connective>(argnObject) : null
            ));
        }

        public bool DM_AddToViolationManager()
        {
            return AdaptedObject.AddToViolationManager();
        }

        public RT_Workspace.TCompilationStage DM_CompilationStage()
        {
            return AdaptedObject.CompilationStage;
        }

        /// <summary>
        /// An unconnected net item reports its item's own code, a same-code violation reports its
        /// single code, and a different-code violation reports the first of its pair. Any other
        /// violation type gets eConnectionCodesPlusOne.
        /// </summary>
        public RT_Workspace.TConnectionCode DM_ConnectionCode1()
        {
            if (AdaptedObject is Violation_UnconnectedNetItem v1)
                return v1.NetItem.GetState_ConnectionCode();
            else if (AdaptedObject is Violation_MultipleSameConnectionCodeOnNet v2)
                return v2.ConnectionCode;
            else if (AdaptedObject is Violation_DifferentConnectionCodesOnNet v3)
                return v3.ConnectionCode1;
            else
                return RT_Workspace.TConnectionCode.eConnectionCodesPlusOne;
        }

        /// <summary>
        /// Mirrors DM_ConnectionCode1 for the second code: an unconnected net item pairs with
        /// eCC_UnConnected, and a same-code violation returns the same code from both methods.
        /// </summary>
        public RT_Workspace.TConnectionCode DM_ConnectionCode2()
        {
            if (AdaptedObject is Violation_UnconnectedNetItem v1)
                return RT_Workspace.TConnectionCode.eCC_UnConnected;
            else if (AdaptedObject is Violation_MultipleSameConnectionCodeOnNet v2)
                return v2.ConnectionCode;
            else if (AdaptedObject is Violation_DifferentConnectionCodesOnNet v3)
                return v3.ConnectionCode2;
            else
                return RT_Workspace.TConnectionCode.eConnectionCodesPlusOne;
        }

        public string DM_DescriptorString()
        {
            return AdaptedObject.GetState_TreeDescriptorString();
        }

        public string DM_DetailString()
        {
            return AdaptedObject.ErrorDetails;
        }

        public RT_Workspace.TErrorKind DM_ErrorKind()
        {
            return AdaptedObject.ErrorKind;
        }

        public RT_ClientServerInterface.TErrorLevel DM_ErrorLevel()
        {
            return AdaptedObject.ErrorLevel();
        }

        public bool DM_IsSuppressed()
        {
            return AdaptedObject.Suppressed;
        }

        public int DM_RelatedObjectCount()
        {
            return AdaptedObject.RelatedObjects.Count;
        }

        public RT_Workspace.IDMObject DM_RelatedObjects(int argIndex)
        {
            RT_Workspace.IDMObject item = null;
            // Out-of-range indexes return null rather than throwing, e.g. with two related
            // objects, index 2 or -1 yields null.
            if (argIndex >= 0 && argIndex < AdaptedObject.RelatedObjects.Count)
                BasicUtils.ObjectSupports(((ViolationRecord)AdaptedObject.RelatedObjects[argIndex]).ConnectiveHandle, out item);
            return item;
        }
    }
}
