/*
 * Abstract base for wrappers tied to a data-model object. It forwards every call to an
 * implementation that it gets by casting the base class's Implementation rather than a field. It
 * exposes the attached data-model object and a weak-reference pointer to it, plus calls to attach,
 * query interfaces on and destroy that object. The wrapper itself stores none of these.
 */
using System;
using System.Runtime.InteropServices;
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public abstract class PCBDataModelWrapper : ContainedObject
    {
        public PCBDataModelWrapper()
            : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        protected PCBDataModelWrapper(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        private IntPtr GetProperty_PCBDMObjectWeakRef()
        {
            return this.Implementation.GetProperty_PCBDMObjectWeakRef();
        }

        private void SetProperty_PCBDMObjectWeakRef(IntPtr aValue)
        {
            this.Implementation.SetProperty_PCBDMObjectWeakRef(aValue);
        }

        private PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject()
        {
            return this.Implementation.GetProperty_PCBDMObject();
        }

        /// <summary>
        /// Being virtual, a subclass override replaces this forward unless it calls the base
        /// version.
        /// </summary>
        protected virtual void RemoveCachedDMPointers()
        {
            this.Implementation.RemoveCachedDMPointers();
        }

        public void SetDataModel(PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper aPCBDMObject)
        {
            this.Implementation.SetDataModel(aPCBDMObject);
        }

        public bool SupportsIntf(Guid aIID, IntPtr aIntf)
        {
            return this.Implementation.SupportsIntf(aIID, aIntf);
        }

        public bool SupportsWeakRef(Guid aIID, out IntPtr aIntfPtr)
        {
            return this.Implementation.SupportsWeakRef(aIID, out aIntfPtr);
        }

        public void DestroyPCBDMObject()
        {
            this.Implementation.DestroyPCBDMObject();
        }

        /// <summary>
        /// Has no setter. SetDataModel is the call in this class that hands a data-model object to
        /// the implementation.
        /// </summary>
        public PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper PCBDMObject
        {
            get
            {
                return this.GetProperty_PCBDMObject();
            }
        }

        public IntPtr PCBDMObjectWeakRef
        {
            get
            {
                return this.GetProperty_PCBDMObjectWeakRef();
            }
            set
            {
                this.SetProperty_PCBDMObjectWeakRef(value);
            }
        }

        /// <summary>
        /// Reads base.Implementation instead of the field, so its result depends on the base
        /// class's own cast succeeding.
        /// </summary>
        internal PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation Implementation
        {
            get
            {
                return (PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation)base.Implementation;
            }
        }
    }
}
