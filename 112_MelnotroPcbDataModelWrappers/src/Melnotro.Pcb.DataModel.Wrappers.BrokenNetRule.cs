/*
 * Exposes a native broken-net rule as a managed Rule with two boolean switches: highlighting
 * polygons and checking bad connections. Construction creates the native object through the
 * factory, registers this wrapper with it and initialises it. Each property then reads or writes
 * its flag directly on the native object, so the wrapper caches no value.
 */
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{

    public
    class BrokenNetRule : Rule
    {
        // Public constructor
        public BrokenNetRule() : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation();
        }

        // Creates object corresponding DataModel primitive unmanaged pointer
        public BrokenNetRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // dummy constructor to save default behavior of compiler
        protected BrokenNetRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }


        // Creates default instance
        internal static BrokenNetRule CreateDefault()
        {
            return new BrokenNetRule(false, false);
        }

        /// <summary>
        /// The private getter and setter pairs exist only to back the public properties below and
        /// add no checks, so the properties return whatever the native side stores.
        /// </summary>
        private bool GetState_CheckBadConnections()
        {
            return Implementation.GetState_CheckBadConnections();
        }

        private bool GetState_HighlightPolygons()
        {
            return Implementation.GetState_HighlightPolygons();
        }

        private void SetState_CheckBadConnections(bool aValue)
        {
            Implementation.SetState_CheckBadConnections(aValue);
        }

        private void SetState_HighlightPolygons(bool aValue)
        {
            Implementation.SetState_HighlightPolygons(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero is handed to the factory, and the link back to this wrapper is set on
            // the next line before the object leaves this method.
            implementation = NativeImplementationFactory.Instance.CreateBrokenNetRuleImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public bool HighlightPolygons
        {
            get { return GetState_HighlightPolygons(); }
            set { SetState_HighlightPolygons(value); }
        }

        public bool CheckBadConnections
        {
            get { return GetState_CheckBadConnections(); }
            set { SetState_CheckBadConnections(value); }
        }

        internal Rule_BrokenNet_intf.IBrokenNetRuleImplementation Implementation
        {
            get { return (Rule_BrokenNet_intf.IBrokenNetRuleImplementation)implementation; }
        }
    }

} //namespace Melnotro.Pcb.DataModel.Wrappers
