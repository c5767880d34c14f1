/*
 * Wraps a native differential-pairs violation so managed code can build one and read or replace
 * its display polygons. Each public constructor calls InvokeCreateImplementation before it touches
 * Implementation. Implementation only casts the inherited implementation field, which the
 * CreateImplementation override fills with a factory-made native object that is linked back to
 * this wrapper. Only after that does the constructor call one of the native InitAfterCreation
 * methods. The protected two-flag constructor skips both steps, and CreateDefault uses it to get a
 * wrapper with no native object.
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
    /// Differential Pairs Violation managed wrapper
    /// </summary>
    public  class   DiffPairsViolation:  CenteredCustomDrawnViolation
    {
        private LayerToGPCPolygonWrapper GetProperty_ViolDisplayPolygons()
        {
            // The native getter returns an implementation object, and GetManagedWrapper maps it to
            // its LayerToGPCPolygonWrapper so callers receive a managed type.
            return   BaseWrapper.GetManagedWrapper<LayerToGPCPolygonWrapper>                (Implementation.GetProperty_ViolDisplayPolygons());
        }
        private void SetProperty_ViolDisplayPolygons(LayerToGPCPolygonWrapper aValue)
        {
            // The null-conditional access hands null to the native setter when aValue is null,
            // instead of throwing here.
            Implementation.SetProperty_ViolDisplayPolygons                                  (aValue ?.Implementation);
        }
        public  LayerToGPCPolygonWrapper ViolDisplayPolygons
        {
            get { return GetProperty_ViolDisplayPolygons(); }
            set { SetProperty_ViolDisplayPolygons(value); }
        }
        protected  override BaseImplementation_intf.IBaseImplementation     CreateImplementation()
        {
            // IntPtr.Zero is passed to the factory, and the result is stored in the inherited
            // implementation field. SetManagedWrapper then links the native object back to this
            // wrapper before it is returned.
            implementation                                                      = NativeImplementationFactory.Instance.CreateDiffPairsViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return  implementation;
        }
        internal    DifferentialPairsViolation_intf.IDiffPairsViolationImplementation   Implementation
        {
            // This is an explicit cast of the shared field, so it throws InvalidCastException if
            // the field holds an object without this interface. A null field casts to null.
            get { return    (DifferentialPairsViolation_intf.IDiffPairsViolationImplementation)implementation; }
        }

        // Constructors 
        public  DiffPairsViolation(Primitive aRule, Primitive prim1, Primitive prim2, LayerToGPCPolygonWrapper aUncoupledPolys)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // The four-argument form passes the uncoupled polygons along with the rule and both
            // primitives. Any null wrapper becomes a null native argument.
            Implementation.InitAfterCreation_IDiffPairsViolationImplementation(aRule ?.Implementation, prim1 ?.Implementation, prim2 ?.Implementation, aUncoupledPolys ?.Implementation);
        }
        public  DiffPairsViolation(Primitive aRule, Primitive p1, Primitive p2)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // This overload uses the generic violation initializer, so no uncoupled polygons are
            // supplied on this path.
            Implementation.InitAfterCreation_IViolationImplementation(aRule ?.Implementation, p1 ?.Implementation, p2 ?.Implementation);
        }
        public  DiffPairsViolation()
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public  DiffPairsViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // This overload initializes from an existing data-model primitive instead of from a
            // rule and primitives.
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected DiffPairsViolation(bool dummy1, bool dummy2)
            :   base(false, false) { }
        /// <summary>
        /// The wrapper returned here has no native object, so Implementation yields null until the
        /// implementation field is set.
        /// </summary>
        internal    static  DiffPairsViolation           CreateDefault() { return    new DiffPairsViolation(false, false); }
    }


}
