/*
 * Links managed PCB objects to their counterparts in the native PCB data model through COM. A
 * wrapper base class keeps one IPCBDM_ClientMapper reference, exposes it as a raw interface
 * pointer and answers interface queries against it. On disposal or explicit destruction, it clears
 * the mapper's client data handle before dropping the reference. A shared ClientSubscriber
 * receives data-model callbacks. It records mappers reported through OnNonRefClientImplCreated in
 * a concurrent set, builds the matching managed Violation for each new violation and attaches that
 * violation's handler to the mapper. When a client is destroyed, it disposes the handler and fully
 * releases the COM object.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.ClientSubscriber;
using PCBDataModel.Interfaces.Primitive;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Dxp.Interfaces;
using Melnotro.Pcb.DataModel.Common;
using PCBRuleSystem.Interfaces.Rule;
using PCBRuleSystem.Interfaces.Violation;

namespace PCBDMSupport
{
    public class PCBDataModelWrapperImplementation
    : ContainedObjectImplementation
    {
        /// <summary>
        /// The single data-model reference. It is null before SetDataModel and after ReleaseDM, and
        /// the members that use it check for or tolerate null.
        /// </summary>
        private IPCBDM_ClientMapper _pcbdmObject;

        public IPCBDM_ClientMapper PCBDMObject
        {
            get { return _pcbdmObject; }
        }

        public IntPtr PCBDMObjectWeakRef
        {
            get
            {
                // Returns a COM interface pointer for the mapper, or IntPtr.Zero when no mapper is
                // held.
                return _pcbdmObject == null ? IntPtr.Zero : Marshal.GetComInterfaceForObject(_pcbdmObject, typeof(IPCBDM_ClientMapper));
            }

            set
            {
                if (value == IntPtr.Zero)
                {
                    _pcbdmObject = null;
                }
                else
                {
                    // A non-zero pointer is wrapped in a runtime callable wrapper and replaces the
                    // current mapper, while zero clears it.
                    _pcbdmObject = (IPCBDM_ClientMapper)Marshal.GetObjectForIUnknown(value);
                }
            }
        }

        /// <summary>
        /// Releases the mapper before the base disposal runs. Unlike DestroyPCBDMObject, it does
        /// not call RemoveCachedDMPointers first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_pcbdmObject != null)
            {
                ReleaseDM();
            }
            base.Dispose(disposing);
        }

        private void ReleaseDM()
        {
            // Clearing the client handle first removes the mapper's link back to this managed
            // side, and only then is the reference dropped.
            _pcbdmObject.SetClientDataHandle(null);
            _pcbdmObject = null;
        }

        public override void InitAfterCreation()
        {
            base.InitAfterCreation();
        }

        /// <summary>
        /// Hook for subclasses that cache data-model pointers. DestroyPCBDMObject calls it while
        /// the mapper is still set, so overrides can still reach it.
        /// </summary>
        public virtual void RemoveCachedDMPointers()
        {
        }

        public void SetDataModel(IPCBDM_ClientMapper pcbdmObject)
        {
            // Assigns directly, and the client handle of any mapper held before is left as it was.
            _pcbdmObject = pcbdmObject;
        }

        public void DestroyPCBDMObject()
        {
            if (_pcbdmObject != null)
            {
                RemoveCachedDMPointers();
                ReleaseDM();
            }
        }

        public bool SupportsIntfByGuid<T>(Guid iid, out T intf) where T : class
        {
            // Succeeds only when the held mapper implements T. A null mapper gives false with intf
            // null.
            intf = _pcbdmObject as T;

            return intf != null;
        }

        public bool SupportsWeakRef(Guid iid, out IntPtr intfPtr)
        {
            intfPtr = IntPtr.Zero;
            if (_pcbdmObject == null)
            {
                return false;
            }
            IntPtr unk = Marshal.GetComInterfaceForObject(_pcbdmObject, typeof(IPCBDM_ClientMapper));
            // QueryInterface returns 0 (S_OK) when the mapper supports iid, and intfPtr then holds
            // that interface pointer. Any other result means the interface is not available.
            int qiResult = Marshal.QueryInterface(unk, ref iid, out intfPtr);

            return qiResult == 0;
        }
    }

    public sealed class ClientSubscriber : IPCBDM_ClientSubscriber
    {
        /// <summary>
        /// A concurrent set of reported mappers. The bool value is always false, and only
        /// membership matters.
        /// </summary>
        private static readonly ConcurrentDictionary<IPCBDM_ClientMapper, bool> alivePrims = new ConcurrentDictionary<IPCBDM_ClientMapper, bool>();
        /// <summary>
        /// Created eagerly with the type and returned by Instance.
        /// </summary>
        private static readonly ClientSubscriber instance = new ClientSubscriber();


        public static ClientSubscriber Instance
        {
            get
            {
                return instance;
            }
        }

        void IPCBDM_ClientSubscriber.DestroyClient(
            IPCB_ClientDataHandler aClientDataHandle,
            IPCBDM_ClientMapper aDMPrimitive
        )
        {
            // The mapper is removed from the set before anything is released. TryRemove does
            // nothing if the mapper was never added.
            alivePrims.TryRemove(aDMPrimitive, out _);
            if (aClientDataHandle != null)
            {
                // The managed handler is disposed only when one is attached. FinalReleaseComObject
                // then drops every reference the runtime wrapper holds on the primitive, so it
                // must not be used afterwards.
                aClientDataHandle.DoDispose(true);
            }
            Marshal.FinalReleaseComObject(aDMPrimitive);
        }

        void IPCBDM_ClientSubscriber.CreateClientViolation(IPCBDM_Violation aDMViolation)
        {
            // The violation's rule kind selects the managed subclass. The same violation object is
            // also cast to primitive and mapper interfaces, so it must implement both.
            TRuleKind ruleKind = ((IPCBDM_Rule)aDMViolation.GetProperty_Rule()).GetProperty_RuleKind();
            IPCBDM_Primitive dmPrimitive = (IPCBDM_Primitive)aDMViolation;
            Violation violation = GetViolation(aDMViolation, ruleKind, dmPrimitive);
            // The result is null only for a wirebond violation whose kind matches none of the
            // three handled kinds, and then no handle is attached.
            if (violation == null)
            {
                return;
            }
            ((IPCBDM_ClientMapper)aDMViolation).SetClientDataHandle(violation.ClientDataHandler);
        }

        private static Violation GetViolation(IPCBDM_Violation aDMViolation, TRuleKind ruleKind,
            IPCBDM_Primitive dmPrimitive)
        {
            Violation violation = null;
            switch (ruleKind)
            {
                case TRuleKind.eRule_Clearance:
                    violation = new ClearanceViolation(dmPrimitive);
                    break;
                case TRuleKind.eRule_ShortCircuit:
                    violation = new ShortCircuitViolation(dmPrimitive);
                    break;
                case TRuleKind.eRule_RoutingTopology:
                    violation = new RoutingTopologyViolation(dmPrimitive);
                    break;
                case TRuleKind.eRule_Wirebond:
                    // Wirebond rules branch again on the violation kind. For example,
                    // eViolKind_WirebondLength gives a WirebondLengthViolation.
                    switch (((IPCBDM_WirebondViolation)aDMViolation).GetProperty_Kind())
                    {
                        case TViolationKind.eViolKind_WirebondLength:
                            violation = new WirebondLengthViolation(dmPrimitive);
                            break;
                        case TViolationKind.eViolKind_WirebondWireToWireDistance:
                            violation = new WirebondWireToWireViolation(dmPrimitive);
                            break;
                        case TViolationKind.eViolKind_WirebondBondPadToFeatureMargin:
                            violation = new WirebondMarginViolation(dmPrimitive);
                            break;
                    }

                    break;
                case TRuleKind.eRule_ZAxisClearance:
                    violation = new ZAxisClearanceViolation(dmPrimitive);
                    break;
                default:
                    // Any rule kind not listed above gets the base Violation class.
                    violation = new Violation(dmPrimitive);
                    break;
            }

            return violation;
        }

      public void OnNonRefClientImplCreated([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argDMPrimitive)
        {
            // TryAdd returns false for a mapper already present, so duplicate reports keep a
            // single entry.
            alivePrims.TryAdd(argDMPrimitive, false);
        }
    }
}
