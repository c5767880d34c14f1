/*
 * Wraps two native objects: a matched-net-lengths violation and the phase-matching areas it holds.
 * A violation creates new areas through CreatePhaseMatchingViolatedArea, which returns the managed
 * wrapper for the native area. ViolatedAreas returns a raw native-sized integer, not a wrapper. An
 * area carries a layer, a length, a longer-side value and a segment list that grows only through
 * AddSegment, and it can be imported from or exported to a parameter list under a prefix. Neither
 * class keeps managed state, and each member forwards to its native implementation.
 */
using System;
using RT_BasicTypes;
using RT_PCB;
using RT_DynamicStructs;
using DXP_DataStructures;
using Melnotro.Pcb.Datamodel.Interfaces.Common;


using Melnotro.Pcb.Datamodel.Interfaces;


using System.Runtime.InteropServices.CustomMarshalers;


namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Phase-Matching Violated Area for Matched Net Lengths Violation.
    /// </summary>
    public  class   PhaseMatchingViolatedArea   : BaseWrapper
    {
        private TV7_LayerWrapper        GetProperty_Layer()
        {
            return  Implementation.GetProperty_Layer                    ();
        }
        private double                  GetProperty_Length()
        {
            return  Implementation.GetProperty_Length                   ();
        }
        private int                     GetProperty_LongerSide()
        {
            return  Implementation.GetProperty_LongerSide               ();
        }
        private SafeListWrappers_intf.ISafeListWrapperPolySegment GetProperty_Segments()
        {
            // The segment list has no setter, so segments are added only through AddSegment.
            return  Implementation.GetProperty_Segments                 ();
        }
        private void SetProperty_Layer(TV7_LayerWrapper aValue)
        {
            // The layer wrapper is forwarded without a null-conditional, unlike the wrappers
            // passed as .Implementation elsewhere.
            Implementation.SetProperty_Layer                            (aValue);
        }
        private void SetProperty_Length(double aValue)
        {
            // Length is a double and LongerSide an int, and both are forwarded with no validation
            // here.
            Implementation.SetProperty_Length                           (aValue);
        }
        private void SetProperty_LongerSide(int aValue)
        {
            Implementation.SetProperty_LongerSide                       (aValue);
        }
        public  bool                            Import_FromParameters_Shalow(RT_ParameterList.IParameterList parameters, string prefix, TUnit displayUnit)
        {
            // prefix and displayUnit are forwarded unchanged, and the native bool comes back as
            // is. Only the import takes a unit.
            return  Implementation.Import_FromParameters_Shalow         (parameters, prefix, displayUnit);
        }
        public  void                            Export_ToParameters_Shalow(RT_ParameterList.IParameterList parameters, string prefix)
        {
            // The export takes no display unit, only the list and prefix, and returns nothing.
            Implementation.Export_ToParameters_Shalow                   (parameters, prefix);
        }
        public  void                            AddSegment(TPolySegment aSegment)
        {
            // The segment is appended on the native side. Segments reads the native list on each
            // access, so it sees the new segment afterwards.
            Implementation.AddSegment                                   (aSegment);
        }
        public  PolygonalShape                  GetShape()
        {
            // The native shape is mapped to its PolygonalShape wrapper through GetManagedWrapper.
            return  BaseWrapper.GetManagedWrapper<PolygonalShape>       (Implementation.GetShape());
        }
        public  double                      Length
        {
            get { return GetProperty_Length(); }
            set { SetProperty_Length(value); }
        }
        public  int                         LongerSide
        {
            get { return GetProperty_LongerSide(); }
            set { SetProperty_LongerSide(value); }
        }
        public  TV7_LayerWrapper            Layer
        {
            get { return GetProperty_Layer(); }
            set { SetProperty_Layer(value); }
        }
        public  SafeListWrappers_intf.ISafeListWrapperPolySegment           Segments
        {
            get { return GetProperty_Segments(); }
        }
        protected   override BaseImplementation_intf.IBaseImplementation   CreateImplementation()
        {
            // The factory gets IntPtr.Zero, and the new native area is linked back to this wrapper
            // before being stored and returned.
            implementation                                                      = NativeImplementationFactory.Instance.CreatePhaseMatchingViolatedAreaImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return  implementation;
        }
        internal    MatchedNetLengthsViolation_intf.IPhaseMatchingViolatedAreaImplementation     Implementation
        {
            // The cast throws InvalidCastException if the field holds an object without the area
            // interface.
            get { return    (MatchedNetLengthsViolation_intf.IPhaseMatchingViolatedAreaImplementation)implementation; }
        }

        // Constructors 
        public  PhaseMatchingViolatedArea()
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // Only a parameterless public constructor exists. An area starts with whatever
            // InitAfterCreation sets and is then filled through the setters and AddSegment.
            Implementation.InitAfterCreation();
        }
        protected PhaseMatchingViolatedArea(bool dummy1, bool dummy2)
            :   base(false, false) { }
        /// <summary>
        /// The wrapper returned here has no native object until the implementation field is set.
        /// </summary>
        internal    static  PhaseMatchingViolatedArea    CreateDefault() { return    new PhaseMatchingViolatedArea(false, false); }
    }


    /// <summary>
    /// Matched Net Lengths Violation managed wrapper
    /// </summary>
    public  class   MatchedNetLengthsViolation: BaseCustomDrawnViolation
    {
        private nint     GetProperty_ViolatedAreas()
        {
            // The native value is returned as an unwrapped nint, and callers must interpret it
            // themselves.
            return  Implementation.GetProperty_ViolatedAreas            ();
        }
        public  PhaseMatchingViolatedArea      CreatePhaseMatchingViolatedArea()
        {
            // The native violation creates the area, and GetManagedWrapper then supplies its
            // managed PhaseMatchingViolatedArea.
            return  BaseWrapper.GetManagedWrapper<PhaseMatchingViolatedArea>(Implementation.CreatePhaseMatchingViolatedArea());
        }
        public  nint     ViolatedAreas
        {
            get { return GetProperty_ViolatedAreas(); }
        }
        protected   override BaseImplementation_intf.IBaseImplementation   CreateImplementation()
        {
            // The native matched-net-lengths object is created with IntPtr.Zero and linked back to
            // this wrapper.
            implementation                                                      = NativeImplementationFactory.Instance.CreateMatchedNetLengthsViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return  implementation;
        }
        internal    MatchedNetLengthsViolation_intf.IMatchedNetLengthsViolationImplementation    Implementation
        {
            // The cast throws InvalidCastException if the field holds another kind of
            // implementation.
            get { return    (MatchedNetLengthsViolation_intf.IMatchedNetLengthsViolationImplementation)implementation; }
        }

        // Constructors 
        public  MatchedNetLengthsViolation(Primitive aRule, Primitive p1, Primitive p2)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // The generic violation initializer is used here, with null wrappers becoming null
            // arguments.
            Implementation.InitAfterCreation_IViolationImplementation(aRule ?.Implementation, p1 ?.Implementation, p2 ?.Implementation);
        }
        public  MatchedNetLengthsViolation()
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public  MatchedNetLengthsViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected MatchedNetLengthsViolation(bool dummy1, bool dummy2)
            :   base(false, false) { }
        /// <summary>
        /// The wrapper returned here has no native object, so Implementation yields null until the
        /// field is set.
        /// </summary>
        internal    static  MatchedNetLengthsViolation   CreateDefault() { return    new MatchedNetLengthsViolation(false, false); }
    }


}
