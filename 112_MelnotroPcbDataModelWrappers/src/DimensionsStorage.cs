/*
 * Wraps a native dimensions store that moves dimension data between itself and a Board, to and
 * from an IParameterList, and into another store. It derives straight from BaseWrapper and has no
 * constructor taking a data-model primitive, so a live instance starts empty from the
 * parameterless constructor.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using System;
    using System.Collections.Generic;
    using Complib_intf;
    using RT_ParameterList;

    public class DimensionsStorage : BaseWrapper
    {
        public DimensionsStorage() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();        
        }

        protected DimensionsStorage(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static DimensionsStorage CreateDefault()
        {
            return new DimensionsStorage(false, false);
        }

        /// <summary>
        /// TransferDimensionsBackFromBoard and TransferDimensionsOntoBoard are mirror calls; a null
        /// board is forwarded as null.
        /// </summary>
        public void TransferDimensionsBackFromBoard(Board board)
        {
            Implementation.TransferDimensionsBackFromBoard(board?.Implementation);
        }

        public void TransferDimensionsOntoBoard(Board board)
        {
            Implementation.TransferDimensionsOntoBoard(board?.Implementation);
        }

        public void Export_ToParameters(IParameterList parameters)
        {
            Implementation.Export_ToParameters(parameters);
        }

        public void Import_FromParameters(IParameterList parameters)
        {
            Implementation.Import_FromParameters(parameters);
        }

        /// <summary>
        /// This store is the source and p the target; a null target is forwarded as null.
        /// </summary>
        public void CopyTo(DimensionsStorage p)
        {
            Implementation.CopyTo(p?.Implementation);
        }

        private IParameterList GetProperty_Params()
        {
            return Implementation.GetProperty_Params();
        }
        /// <summary>
        /// Exposes the parameter list the implementation returns, not a copy made here.
        /// </summary>
        public IParameterList Params
        {
            get
            {
                return GetProperty_Params();
            }
        }

        /// <summary>
        /// Creation order as in the other wrappers: factory call with IntPtr.Zero, pairing via
        /// SetManagedWrapper, then return.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateDimensionsStorageImplementation(IntPtr.Zero); 
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        internal IDimensionsStorageImplementation Implementation
        {
            get
            {
                return (IDimensionsStorageImplementation)implementation;
            }
        }
    }

}
