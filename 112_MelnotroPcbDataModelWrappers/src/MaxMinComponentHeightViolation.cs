/*
 * Wraps a native max-min component height violation and exposes the drawing pieces held by the
 * native object. These are two center lines, a height line, a triangle symbol, a text string and
 * its location. All six are read-only and fetched from the native object on each access, so every
 * read reflects its current values. The constructor that takes aCompHeight uses the
 * height-specific initializer. The others use the generic, no-argument or data-model initializers.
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
    /// Max-Min Component Height Violation managed wrapper
    /// </summary>
    public class  MaxMinComponentHeightViolation  :   CenteredCustomDrawnViolation
    {
        private TCoordLine              GetProperty_CenterLine1()
        {
            // Geometry comes back as the native TCoordLine and TCoordTriangle types with no
            // managed wrapper around them.
            return  Implementation.GetProperty_CenterLine1              ();
        }
        private TCoordLine              GetProperty_CenterLine2()
        {
            return  Implementation.GetProperty_CenterLine2              ();
        }
        private TCoordLine              GetProperty_HeightLine()
        {
            return  Implementation.GetProperty_HeightLine               ();
        }
        private TCoordPointWrapper      GetProperty_TextLocation()
        {
            // The text location is returned as the TCoordPointWrapper the native getter produces.
            return  Implementation.GetProperty_TextLocation             ();
        }
        private TCoordTriangle          GetProperty_TriangleSym()
        {
            return  Implementation.GetProperty_TriangleSym              ();
        }
        private string                  GetProperty_ViolationText()
        {
            // The string is passed through from the native side without any formatting here.
            return  Implementation.GetProperty_ViolationText            ();
        }
        public  TCoordLine      CenterLine1
        {
            get { return GetProperty_CenterLine1(); }
        }
        public  TCoordLine      CenterLine2
        {
            get { return GetProperty_CenterLine2(); }
        }
        public  TCoordLine      HeightLine
        {
            get { return GetProperty_HeightLine(); }
        }
        public  TCoordTriangle  TriangleSym
        {
            get { return GetProperty_TriangleSym(); }
        }
        public  string          ViolationText
        {
            get { return GetProperty_ViolationText(); }
        }
        public  TCoordPointWrapper            TextLocation
        {
            get { return GetProperty_TextLocation(); }
        }
        protected   override BaseImplementation_intf.IBaseImplementation   CreateImplementation()
        {
            // The factory gets IntPtr.Zero, and SetManagedWrapper links the new native object back
            // to this wrapper.
            implementation                                                      = NativeImplementationFactory.Instance.CreateMaxMinComponentHeightViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return  implementation;
        }
        internal    MaxMinComponentHeightViolation_intf.IMaxMinComponentHeightViolationImplementation  Implementation
        {
            // The cast throws InvalidCastException if the shared field holds an object without the
            // height-violation interface.
            get { return    (MaxMinComponentHeightViolation_intf.IMaxMinComponentHeightViolationImplementation)implementation; }
        }

        // Constructors 
        public  MaxMinComponentHeightViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aCompHeight)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // aCompHeight is an int forwarded as given, with no unit conversion or range check in
            // this wrapper.
            Implementation.InitAfterCreation_IMaxMinComponentHeightViolationImplementation(aRule ?.Implementation, prim1 ?.Implementation, prim2 ?.Implementation, aCompHeight);
        }
        public  MaxMinComponentHeightViolation(Primitive aRule, Primitive p1, Primitive p2)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // This overload goes through the generic violation initializer, so no height value is
            // supplied on this path.
            Implementation.InitAfterCreation_IViolationImplementation(aRule ?.Implementation, p1 ?.Implementation, p2 ?.Implementation);
        }
        public  MaxMinComponentHeightViolation()
            :   base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public  MaxMinComponentHeightViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            :   base(false, false)
        {
            InvokeCreateImplementation();
            // This overload initializes from an existing data-model primitive.
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected MaxMinComponentHeightViolation(bool dummy1, bool dummy2)
            :   base(false, false) { }
        /// <summary>
        /// The wrapper returned here has no native object until the implementation field is set.
        /// </summary>
        internal    static  MaxMinComponentHeightViolation CreateDefault() { return    new MaxMinComponentHeightViolation(false, false); }
    }


}
