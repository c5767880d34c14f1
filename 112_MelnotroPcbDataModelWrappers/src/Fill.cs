using Melnotro;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

using Basic;

using Fillobj_intf;
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <!-- xml.Partial start -->


    ///  <summary>Fill</summary>
    ///  <remarks>This class exposes interface <see cref="Melnotro.Pcb.DataModel.Wrappers.Fillobj_intf.IFillImplementation"/>, inherits <see cref="Melnotro.Pcb.DataModel.Wrappers.Rectangularobj_intf.RectangularPrimitive"/></remarks>
    /// <!-- xml.Partial end -->

    public class Fill : RectangularPrimitive
    {
        #region construction / destruction

        
        /// <summary>
        /// The base is called with (false, false) and creates nothing; the implementation is made
        /// here first, because Implementation is only a cast of that field.
        /// </summary>
        public Fill() : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation();        
        }

        /// <summary>
        /// Binds the wrapper to an existing data-model primitive.
        /// </summary>
        public Fill(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation(aDMPrimitive);        
        }

        /// <summary>
        /// An empty shell with no implementation, used by CreateDefault.
        /// </summary>
        protected Fill(bool dummy1, bool dummy2)  : base(false, false) {}

        /// <summary>Utility class to create default instance from managed wrapper class. Used in property getter as result if raw-handle to "wrap" is not valid (= null, empty) </summary>
        internal static new Fill CreateDefault() 
        { 
            // A placeholder; its Implementation is unset.
            return new Fill(false, false);
        }

        #endregion


        #region IFill property accessors

        /// <!-- IFillImplementation.GetProperty_UseSelectionExpansion -->
        private bool GetProperty_UseSelectionExpansion()
        {
            return Implementation.GetProperty_UseSelectionExpansion();
        }

        /// <!-- IFillImplementation.SetProperty_UseSelectionExpansion -->
        private void SetProperty_UseSelectionExpansion(bool aValue)
        {
            Implementation.SetProperty_UseSelectionExpansion(aValue);
        }

        #endregion


        #region IFill interface wrappers


        /// <!-- property IFillImplementation.UseSelectionExpansion -->
        /// <returns>returns gp:boolean value</returns>
        /// <param name="Melnotro.Pcb.DataModel.Wrappers.Fill.UseSelectionExpansion">value type is gp:boolean</param>
        public bool UseSelectionExpansion
        {
            get { return GetProperty_UseSelectionExpansion(); }
            set { SetProperty_UseSelectionExpansion(value); }
        }


        #endregion


        #region IPrimitive implementation
        
        /// <!-- wrapper -->
        internal Fillobj_intf.IFillImplementation Implementation { get { return (Fillobj_intf.IFillImplementation)implementation; } }
        #endregion


        #region IFill method wrappers

 
        /// <!-- wrapper -->
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Unlike the native-backed wrappers, this uses the managed factory and passes this;
            // the factory must link the wrapper itself, since no SetManagedWrapper call is made
            // here.
            return ManagedImplementationFactory.Instance.CreateFillImplementation(this);
        }

        #endregion

    }
}
