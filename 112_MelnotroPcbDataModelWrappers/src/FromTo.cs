/*
 * Wraps a from-to primitive that carries a net name, a pair of pad names and a container of
 * primitives, with every value held by an implementation object. Construction creates that object
 * through the managed factory and then initializes it, either fresh or from a data-model
 * primitive. The string properties forward through public get and set methods, and the container
 * passes through a null-aware conversion. GetNet, GetFromPad and GetToPad turn the
 * implementation's results back into managed wrappers.
 */
using Melnotro;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

using Basic;

using Fromtobj_intf;
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <!-- xml.Partial start -->


    ///  <summary>FromTo</summary>
    ///  <remarks>This class exposes interface <see cref="Melnotro.Pcb.DataModel.Wrappers.Fromtobj_intf.IFromToImplementation"/>, inherits <see cref="Melnotro.Pcb.DataModel.Wrappers.Primitiveobj_intf.Primitive"/></remarks>
    /// <!-- xml.Partial end -->

    public class FromTo : Primitive
    {
        #region construction / destruction

        
        public FromTo() : base(false, false)
        {
            // Must precede InitAfterCreation, which reaches the implementation through the cast
            // Implementation property.
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation();        
        }

        public FromTo(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation(aDMPrimitive);        
        }

        /// <summary>
        /// Skips creation and initialization; used by CreateDefault.
        /// </summary>
        protected FromTo(bool dummy1, bool dummy2)  : base(false, false) {}

        /// <summary>Utility class to create default instance from managed wrapper class. Used in property getter as result if raw-handle to "wrap" is not valid (= null, empty) </summary>
        internal static new FromTo CreateDefault() 
        { 
            return new FromTo(false, false);
        }

        #endregion


        #region IFromTo interface wrappers


        /// <!-- property IFromToImplementation.PrimitivesList -->
        public Melnotro.Pcb.DataModel.Wrappers.Container PrimitivesList
        {
            get { return GetProperty_PrimitivesList(); }
            // The setter converts the wrapper to its implementation object, and the getter
            // converts back with GetManagedWrapper. What gets passed to the implementation is
            // therefore the implementation object, not the managed Container itself.
            set { SetProperty_PrimitivesList(value); }
        }


        /// <!-- property IFromToImplementation.FromPad -->

        public string FromPad
        {
            // FromPad and ToPad hold pad names as strings; GetFromPad and GetToPad further down
            // return the pad objects instead.
            get { return GetProperty_FromPad(); }
            set { SetProperty_FromPad(value); }
        }


        /// <!-- property IFromToImplementation.ToPad -->

        public string ToPad
        {
            get { return GetProperty_ToPad(); }
            set { SetProperty_ToPad(value); }
        }


        /// <!-- property IFromToImplementation.NetName -->
        /// <returns>returns gp:string value</returns>
        /// <param name="Melnotro.Pcb.DataModel.Wrappers.FromTo.NetName">value type is gp:string</param>
        public string NetName
        {
            get { return GetProperty_NetName(); }
            set { SetProperty_NetName(value); }
        }


        #endregion


        #region IPrimitive implementation
        
        /// <!-- wrapper -->
        internal Fromtobj_intf.IFromToImplementation Implementation { get { return (Fromtobj_intf.IFromToImplementation)implementation; } }
        #endregion


        #region IFromTo method wrappers

 
        /// <!-- wrapper -->
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Unlike the native-factory wrappers, this override hands the wrapper straight to the
            // managed factory and only returns the result. It neither assigns the implementation
            // field nor calls SetManagedWrapper itself, so whatever stores the returned object
            // lies outside this method.
            return ManagedImplementationFactory.Instance.CreateFromToImplementation(this);
        }



        /// <!-- IFromToImplementation.GetProperty_PrimitivesList -->
        private Melnotro.Pcb.DataModel.Wrappers.Container GetProperty_PrimitivesList()
        {
            return (Container)GetManagedWrapper<Container>(Implementation.GetProperty_PrimitivesList());
        }



        /// <!-- IFromToImplementation.SetProperty_PrimitivesList -->
        private void SetProperty_PrimitivesList(Melnotro.Pcb.DataModel.Wrappers.Container aValue)
        {
            // A null Container is passed on as null rather than being dereferenced, so assigning
            // null does not throw in this wrapper.
            Implementation.SetProperty_PrimitivesList((aValue == null)?null:aValue.Implementation);
        }



        /// <!-- IFromToImplementation.GetProperty_NetName -->
        public string GetProperty_NetName()
        {
            // Public, unlike the private accessors of the other wrappers, so callers can use
            // either this method or the NetName property; both reach the same implementation call.
            return Implementation.GetProperty_NetName();
        }



        /// <!-- IFromToImplementation.SetProperty_NetName -->
        public void SetProperty_NetName(string aValue)
        {
            Implementation.SetProperty_NetName(aValue);
        }



        /// <!-- IFromToImplementation.GetProperty_FromPad -->
        public string GetProperty_FromPad()
        {
            return Implementation.GetProperty_FromPad();
        }



        /// <!-- IFromToImplementation.SetProperty_FromPad -->
        public void SetProperty_FromPad(string aValue)
        {
            Implementation.SetProperty_FromPad(aValue);
        }



        /// <!-- IFromToImplementation.GetProperty_ToPad -->
        public string GetProperty_ToPad()
        {
            return Implementation.GetProperty_ToPad();
        }



        /// <!-- IFromToImplementation.SetProperty_ToPad -->
        public void SetProperty_ToPad(string aValue)
        {
            Implementation.SetProperty_ToPad(aValue);
        }
        #endregion


        #region IFromToImplementation method wrappers

        /// <!-- IFromToImplementation.GetNet -->
        /// <returns>returns gp:Net value</returns>

        public Melnotro.Pcb.DataModel.Wrappers.Net GetNet()
        {
            // Wraps the Net object returned by the implementation for managed use; the string
            // NetName property is a separate value.
            return (Net)GetManagedWrapper<Net>(Implementation.GetNet());
        }



        /// <!-- IFromToImplementation.GetFromPad -->
        /// <overloads>Name:GetFromPad, implementation index:3</overloads>
        /// <returns>returns gp:Pad value</returns>
        public Melnotro.Pcb.DataModel.Wrappers.Pad GetFromPad()
        {
            // Returns the pad as a managed Pad, in contrast to the FromPad string.
            return (Pad)GetManagedWrapper<Pad>(Implementation.GetFromPad());
        }



        /// <!-- IFromToImplementation.GetToPad -->
        /// <overloads>Name:GetToPad, implementation index:4</overloads>
        /// <returns>returns gp:Pad value</returns>
        public Melnotro.Pcb.DataModel.Wrappers.Pad GetToPad()
        {
            return (Pad)GetManagedWrapper<Pad>(Implementation.GetToPad());
        }



        /// <!-- IFromToImplementation.GetState_RoutedLength -->
        /// <returns>integer value</returns>
        public int GetState_RoutedLength()
        {
            // Plain int fetched from the implementation on every call; nothing is cached in this
            // wrapper.
            return Implementation.GetState_RoutedLength();
        }
        #endregion

    }
}
