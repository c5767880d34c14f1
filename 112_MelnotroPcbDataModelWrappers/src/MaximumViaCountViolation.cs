/*
 * Wraps a native maximum via count violation and adds nothing beyond its native object and
 * constructors. Each public constructor creates the native object and then initializes it. It uses
 * either the generic rule-and-primitives form, the no-argument form or a data-model primitive.
 */
using System;
using RT_BasicTypes;
using RT_PCB;
using RT_DynamicStructs;
using DXP_DataStructures;
using Melnotro.Pcb.Datamodel.Interfaces.Common;




using System.Runtime.InteropServices.CustomMarshalers;


namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Maximum Via Count Violation managed wrapper
    /// </summary>
    public class  MaximumViaCountViolation    :   BaseCustomDrawnViolation
    {
        protected   override BaseImplementation_intf.IBaseImplementation   CreateImplementation()
        {
            // The factory gets IntPtr.Zero, and SetManagedWrapper links the native object back to
            // this wrapper before it is stored.
            implementation                                                      = NativeImplementationFactory.Instance.CreateMaximumViaCountViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return  implementation;
        }
        internal    MaximumViaCountViolation_intf.IMaximumViaCountViolationImplementation        Implementation
        {
            // The cast throws InvalidCastException if the shared field holds an object without
            // this interface.
            get { return    (MaximumViaCountViolation_intf.IMaximumViaCountViolationImplementation)implementation; }
        }

        // Constructors 
        public  MaximumViaCountViolation(Primitive aRule, Primitive p1, Primitive p2)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // Null rule or primitive wrappers become null native arguments.
            Implementation.InitAfterCreation_IViolationImplementation(aRule ?.Implementation, p1 ?.Implementation, p2 ?.Implementation);
        }
        public  MaximumViaCountViolation()
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public  MaximumViaCountViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // This overload initializes from an existing data-model primitive.
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected MaximumViaCountViolation(bool dummy1, bool dummy2)
            :   base(false, false) { }
        /// <summary>
        /// The wrapper returned here has no native object, so Implementation yields null until one
        /// is set.
        /// </summary>
        internal    static  MaximumViaCountViolation     CreateDefault() { return    new MaximumViaCountViolation(false, false); }
    }


}
