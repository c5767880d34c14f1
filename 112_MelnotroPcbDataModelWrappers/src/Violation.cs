/*
 * Wraps a native generic violation that records a rule, two primitives and related display,
 * description and waiver state. Each property and method forwards to the native implementation,
 * and this class keeps no managed state. Primitives go in as their implementation objects and come
 * back through GetManagedWrapper, with null wrappers turned into null native arguments. Each
 * primitive has two routes. Primitive1 and Primitive2 use plain native getters and setters, while
 * GetState_Primitive1/2 and ReplacePrimitive1/2 call separate native methods.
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
    public  class   Violation   :   AbstractViolation
    {
        private Primitive GetPrimitive1()
        {
            // The native primitive is mapped back to its managed Primitive wrapper, and it is read
            // fresh on every access.
            return  BaseWrapper.GetManagedWrapper<Primitive>            (Implementation.GetPrimitive1());
        }
        private Primitive GetPrimitive2()
        {
            return  BaseWrapper.GetManagedWrapper<Primitive>            (Implementation.GetPrimitive2());
        }
        private void SetPrimitive1(Primitive aPrim)
        {
            // The null-conditional access passes null to the native setter when aPrim is null,
            // instead of throwing here.
            Implementation.SetPrimitive1                                (aPrim ?.Implementation);
        }
        private void SetPrimitive2(Primitive aPrim)
        {
            Implementation.SetPrimitive2                                (aPrim ?.Implementation);
        }
        private TCoordRectWrapper GetCustomRect()
        {
            return  Implementation.GetCustomRect                        ();
        }
        private Container GetInvolvedPrims()
        {
            // The native container is returned as its managed Container wrapper, and there is no
            // setter.
            return  BaseWrapper.GetManagedWrapper<Container>            (Implementation.GetInvolvedPrims());
        }
        private void SetCustomRect(TCoordRectWrapper aValue)
        {
            // The rectangle wrapper is forwarded as is, without mapping to an implementation
            // object.
            Implementation.SetCustomRect                                (aValue);
        }
        private bool GetIsWaiveable()
        {
            return  Implementation.GetIsWaiveable                       ();
        }
        private bool GetIsWaived()
        {
            return  Implementation.GetIsWaived                          ();
        }
        private uint GetViolationColor()
        {
            // The colour comes back as a raw uint with no conversion.
            return  Implementation.GetViolationColor                    ();
        }
        private IPCB_WaivedViolationInfo GetWaivedInfo()
        {
            // The waiver info interface passes in both directions without wrapping.
            return  Implementation.GetWaivedInfo                        ();
        }
        private void SetWaivedInfo(IPCB_WaivedViolationInfo aInfo)
        {
            Implementation.SetWaivedInfo                                (aInfo);
        }
        private void SetState_Description(string aValue)
        {
            // Description is stored through the native State_Description accessors, with no
            // trimming or null check here.
            Implementation.SetState_Description                         (aValue);
        }
        private string GetState_Description()
        {
            return  Implementation.GetState_Description                     ();
        }
        private int GetSubPolyIndex1()
        {
            // The sub-polygon indices are plain ints, passed both ways with no range check in this
            // wrapper.
            return  Implementation.GetSubPolyIndex1                     ();
        }
        private int GetSubPolyIndex2()
        {
            return  Implementation.GetSubPolyIndex2                     ();
        }
        private void SetSubPolyIndex1(int aValue)
        {
            Implementation.SetSubPolyIndex1                             (aValue);
        }
        private void SetSubPolyIndex2(int aValue)
        {
            Implementation.SetSubPolyIndex2                             (aValue);
        }
        public  void Init()
        {
            // This calls the native Init_IViolationImplementation, a separate call from the
            // InitAfterCreation methods the constructors use.
            Implementation.Init_IViolationImplementation                ();
        }
        public  void UpdateDisplayForAssociatedPrimitives()
        {
            Implementation.UpdateDisplayForAssociatedPrimitives         ();
        }
        public  void UpdateDisplayForAssociatedPrimitivesWithParams(Primitive aPrimitive1, Primitive aPrimitive2)
        {
            // Either primitive may be null, and a null wrapper is passed on as null.
            Implementation.UpdateDisplayForAssociatedPrimitivesWithParams(aPrimitive1 ?.Implementation, aPrimitive2 ?.Implementation);
        }
        public  bool IsViolationUnary()
        {
            // The result comes straight from the native object.
            return  Implementation.IsViolationUnary                     ();
        }
        public  string GetState_SpecificDetailsString()
        {
            return  Implementation.GetState_SpecificDetailsString       ();
        }
        public  void DoHighlight()
        {
            Implementation.DoHighlight                                  ();
        }
        public  string GetPrimitiveDescription(Primitive aPrimitive)
        {
            // A null primitive wrapper reaches the native description call as null.
            return  Implementation.GetPrimitiveDescription              (aPrimitive ?.Implementation);
        }
        public  string GetPrimitiveKindDescription(Primitive aPrimitive)
        {
            return  Implementation.GetPrimitiveKindDescription          (aPrimitive ?.Implementation);
        }
        public  void RemovePrimitiveFromViolation   (Primitive aPrimitive)
        {
            // The primitive is passed as its implementation object, or null when the wrapper is
            // null.
            Implementation.RemovePrimitiveFromViolation                 (aPrimitive ?.Implementation);
        }
        public  Primitive       GetState_Primitive1()
        {
            // This uses the native GetState_Primitive1, a different call from the one behind the
            // Primitive1 property.
            return  BaseWrapper.GetManagedWrapper<Primitive>            (Implementation.GetState_Primitive1());
        }
        public  Primitive       GetState_Primitive2()
        {
            return  BaseWrapper.GetManagedWrapper<Primitive>            (Implementation.GetState_Primitive2());
        }
        public  bool IsValid()
        {
            return  Implementation.IsValid                              ();
        }
        public  bool IsTheSameViolation(Violation aViolation)
        {
            // The native objects are compared. A null argument is forwarded as null rather than
            // answered with false here.
            return  Implementation.IsTheSameViolation                   (aViolation ?.Implementation);
        }
        public  void ReplacePrimitive1(Primitive aPrimitive)
        {
            // This uses native ReplacePrimitive1, which is separate from the Primitive1 setter
            // path.
            Implementation.ReplacePrimitive1                            (aPrimitive ?.Implementation);
        }
        public  void ReplacePrimitive2(Primitive aPrimitive)
        {
            Implementation.ReplacePrimitive2                            (aPrimitive ?.Implementation);
        }
        public  void AddInvolvedPrimitive(Primitive aPrimitive)
        {
            // InvolvedPrims has no setter, so this native call is the managed route for adding a
            // primitive.
            Implementation.AddInvolvedPrimitive                         (aPrimitive ?.Implementation);
        }
        public  bool IsDirectlyConnectedPrimitive(Primitive aPrimitive)
        {
            // The result comes straight from the native object for the given primitive, which may
            // be null.
            return  Implementation.IsDirectlyConnectedPrimitive         (aPrimitive ?.Implementation);
        }
        public  Primitive       Primitive1
        {
            get { return GetPrimitive1(); }
            set { SetPrimitive1(value); }
        }
        public  Primitive       Primitive2
        {
            get { return GetPrimitive2(); }
            set { SetPrimitive2(value); }
        }
        public  string          Description
        {
            get { return GetState_Description(); }
            set { SetState_Description(value); }
        }
        public  bool            IsWaiveable
        {
            // IsWaiveable, IsWaived and ViolationColor are read-only and reflect native state on
            // each read.
            get { return GetIsWaiveable(); }
        }
        public  bool            IsWaived
        {
            get { return GetIsWaived(); }
        }
        public  uint            ViolationColor
        {
            get { return GetViolationColor(); }
        }
        public  IPCB_WaivedViolationInfo WaivedInfo
        {
            get { return GetWaivedInfo(); }
            set { SetWaivedInfo(value); }
        }
        public  Container       InvolvedPrims
        {
            get { return GetInvolvedPrims(); }
        }
        public  TCoordRectWrapper CustomRect
        {
            get { return GetCustomRect(); }
            set { SetCustomRect(value); }
        }
        public  int             SubPolyIndex1
        {
            get { return GetSubPolyIndex1(); }
            set { SetSubPolyIndex1(value); }
        }
        public  int             SubPolyIndex2
        {
            get { return GetSubPolyIndex2(); }
            set { SetSubPolyIndex2(value); }
        }
        protected   override BaseImplementation_intf.IBaseImplementation   CreateImplementation()
        {
            // The factory gets IntPtr.Zero, and SetManagedWrapper links the new native object to
            // this wrapper before it is stored.
            implementation                                              = NativeImplementationFactory.Instance.CreateViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper                            (this);
            return  implementation;
        }
        internal    GenericViolation_intf.IViolationImplementation      Implementation
        {
            // The cast throws InvalidCastException if the shared field holds an object without the
            // generic violation interface.
            get { return    (GenericViolation_intf.IViolationImplementation)implementation; }
        }

        // Constructors 
        public  Violation(Primitive aRule, Primitive p1, Primitive p2)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // The rule and both primitives go to the native initializer, and any null wrapper
            // becomes null.
            Implementation.InitAfterCreation_IViolationImplementation(aRule ?.Implementation, p1 ?.Implementation, p2 ?.Implementation);
        }
        public  Violation()
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // Without arguments, InitAfterCreation leaves the rule and primitives to be set later
            // through the setters.
            Implementation.InitAfterCreation();
        }
        public  Violation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // This overload initializes from an existing data-model primitive.
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected Violation(bool dummy1, bool dummy2)
            :   base(false, false) { }
        /// <summary>
        /// The wrapper returned here has no native object, so Implementation yields null until the
        /// field is set.
        /// </summary>
        internal    static  Violation                    CreateDefault() { return    new Violation(false, false); }
    }


}
