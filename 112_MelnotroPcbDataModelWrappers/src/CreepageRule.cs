/*
 * Wraps a native creepage rule so managed code can read and change its settings and run
 * primitive-to-primitive checks. The public constructors create the native implementation through
 * the factory, attach this wrapper, then initialise it, optionally from a data-model primitive;
 * the protected two-flag overload skips all of that. Settings pass straight through to native
 * state on each access. Check results come back as native containers, which are rewrapped as
 * managed Container objects.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

// <title=Admin: create default object>
// <description>
// Deals, among other things, with creation of default objects.
// </description>
// </title=Admin: create default object>

namespace Melnotro.Pcb.DataModel.Wrappers
{
    //! \brief Wrapper for class 
    // \nocreate// \eonly \xonly
    public class CreepageRule : Rule
    {
        public
        CreepageRule()
        : base(false, false)
        {
            // Precedes InitAfterCreation because Implementation reads the field that
            // CreateImplementation fills.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public
        CreepageRule(
          PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive
        )
        : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected
        CreepageRule(
          bool dummy1, bool dummy2
        )
        : base(false, false)
        {   
        }
        internal static
        CreepageRule
        CreateDefault()
        {
            // Uses the constructor that creates no implementation, so the default object's members
            // rely on the base field being populated before use.
            return new CreepageRule(false, false);
        }

        #region exported implementation interface
        private bool GetState_ApplyToPolygonPour()
        {
            return Implementation.GetState_ApplyToPolygonPour();
        }
        
        private int GetState_CheckDistance()
        {
            return Implementation.GetState_CheckDistance();
        }
        
        private bool GetState_IgnoreInternalLayers()
        {
            return Implementation.GetState_IgnoreInternalLayers();
        }
        
        private void SetState_ApplyToPolygonPour(bool aValue)
        {
            Implementation.SetState_ApplyToPolygonPour(aValue);
        }
        
        private void SetState_CheckDistance(int aValue)
        {
            Implementation.SetState_CheckDistance(aValue);
        }
        
        private void SetState_IgnoreInternalLayers(bool aValue)
        {
            Implementation.SetState_IgnoreInternalLayers(aValue);
        }
        #endregion // exported implementation interface

        protected override
        BaseImplementation_intf.IBaseImplementation
        CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateCreepageRuleImplementation(IntPtr.Zero);
            // Registers this object on the freshly stored implementation, linking the native
            // instance to this wrapper.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        
        public Container ViolatePrimitiveToPrimitive(Primitive p1, Primitive p2, out int creepageDistance)
        {
            // creepageDistance is written by the native call itself. Null primitives are forwarded
            // as null, and the returned container is rewrapped.
            return GetManagedWrapper<Container>(Implementation.ViolatePrimitiveToPrimitive(p1?.Implementation, p2?.Implementation, out creepageDistance));
        }
        
        public Container ActualCheckNetsByPrims(Primitive p1, Primitive p2)
        {
            // ByPrims and ByGraph take the same inputs and differ only in which native check they
            // call; both rewrap the native container result.
            return GetManagedWrapper<Container>(Implementation.ActualCheckNetsByPrims(p1?.Implementation, p2?.Implementation));
        }
        
        public Container ActualCheckNetsByGraph(Primitive p1, Primitive p2)
        {
            return GetManagedWrapper<Container>(Implementation.ActualCheckNetsByGraph(p1?.Implementation, p2?.Implementation));
        }
        
        /// <summary>
        /// An int taken and returned unchanged, with no range check in the wrapper.
        /// </summary>
        public int CheckDistance
        {
           get { return GetState_CheckDistance(); }
           set { SetState_CheckDistance(value); }
        }
        
        public bool IgnoreInternalLayers
        {
           get { return GetState_IgnoreInternalLayers(); }
           set { SetState_IgnoreInternalLayers(value); }
        }
        
        public bool ApplyToPolygonPour
        {
           get { return GetState_ApplyToPolygonPour(); }
           set { SetState_ApplyToPolygonPour(value); }
        }
        
        
        internal Rule_Creepage_intf.ICreepageRuleImplementation Implementation 
        {
            // The cast yields null while the field is unassigned and throws InvalidCastException
            // for any other implementation type.
            get { return (Rule_Creepage_intf.ICreepageRuleImplementation)implementation; } 
        }
    }
}
