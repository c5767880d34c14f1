/*
 * Gives managed code an object-style handle on an embedded primitive whose data lives in a
 * separate implementation object. Each public constructor creates that implementation and then
 * initializes it, either fresh or from an existing data-model primitive. After that, Name and
 * Description forward every read and write through private accessors to the implementation.
 * CreateImplementation gets the object from the native factory and registers this wrapper on it,
 * while CreateDefault yields an instance that skips both creation and initialization.
 */
using System;

using Melnotro;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

using Basic;

using Embedobj_intf;
namespace Melnotro.Pcb.DataModel.Wrappers
{

    /// <!-- xml.Partial start -->


    ///  <summary>Embedded</summary>
    ///  <remarks>This class exposes interface <see cref="Melnotro.Pcb.DataModel.Wrappers.Embedobj_intf.IEmbeddedImplementation"/>, inherits <see cref="Melnotro.Pcb.DataModel.Wrappers.Primitiveobj_intf.Primitive"/></remarks>
    /// <!-- xml.Partial end -->

    public class Embedded : Primitive
    {
        #region construction / destruction

        
        public Embedded() : base(false, false)
        {
            // Creation must come before the next call, because Implementation only casts the
            // inherited implementation field, and this class's CreateImplementation is what fills
            // that field.
            InvokeCreateImplementation();
            
            // Called with no argument, in contrast to the other constructor, which hands over an
            // existing data-model primitive.
            Implementation.InitAfterCreation();        
        }

        public Embedded(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            
            // Initializes from the supplied data-model primitive; a null argument is passed on
            // unchanged, since nothing here checks it.
            Implementation.InitAfterCreation(aDMPrimitive);        
        }

        /// <summary>
        /// Runs neither creation nor initialization; CreateDefault is its caller here, and this
        /// body ignores both boolean arguments.
        /// </summary>
        protected Embedded(bool dummy1, bool dummy2)  : base(false, false) {}

        /// <summary>Utility class to create default instance from managed wrapper class. Used in property getter as result if raw-handle to "wrap" is not valid (= null, empty) </summary>
        internal static new Embedded CreateDefault() 
        { 
            return new Embedded(false, false);
        }

        #endregion


        #region IEmbedded property accessors

        /// <!-- IEmbeddedImplementation.GetProperty_Description -->
        private string GetProperty_Description()
        {
            return Implementation.GetProperty_Description();
        }

        /// <!-- IEmbeddedImplementation.SetProperty_Description -->
        private void SetProperty_Description(string aValue)
        {
            Implementation.SetProperty_Description(aValue);
        }

        /// <!-- IEmbeddedImplementation.GetProperty_Name -->
        private string GetProperty_Name()
        {
            return Implementation.GetProperty_Name();
        }

        /// <!-- IEmbeddedImplementation.SetProperty_Name -->
        private void SetProperty_Name(string aValue)
        {
            Implementation.SetProperty_Name(aValue);
        }

        #endregion


        #region IEmbedded interface wrappers


        /// <!-- property IEmbeddedImplementation.Name -->
        /// <returns>returns gp:string value</returns>
        /// <param name="Melnotro.Pcb.DataModel.Wrappers.Embedded.Name">value type is gp:string</param>
        public string Name
        {
            get { return GetProperty_Name(); }
            set { SetProperty_Name(value); }
        }


        /// <!-- property IEmbeddedImplementation.Description -->
        /// <returns>returns gp:string value</returns>
        /// <param name="Melnotro.Pcb.DataModel.Wrappers.Embedded.Description">value type is gp:string</param>
        public string Description
        {
            get { return GetProperty_Description(); }
            set { SetProperty_Description(value); }
        }


        #endregion


        #region IPrimitive implementation
        
        /// <!-- wrapper -->
        internal Embedobj_intf.IEmbeddedImplementation Implementation { get { return (Embedobj_intf.IEmbeddedImplementation)implementation; } }
        #endregion


        #region IEmbedded method wrappers

 
        /// <!-- wrapper -->
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // The handle argument is IntPtr.Zero rather than an existing pointer, and the result
            // is stored in the inherited field that Implementation casts.
            implementation = NativeImplementationFactory.Instance.CreateEmbeddedImplementation(System.IntPtr.Zero);
            // Registers this wrapper on the new object before it is returned, linking the
            // implementation back to the managed side.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

    }
}
