/*
 * Wraps a native store of smart unions that transfers them between itself and a Board, creates
 * them on a board, cancels a board's registration, exports to and imports from an IParameterList,
 * and copies into another store. It derives straight from BaseWrapper, with no constructor taking
 * a data-model primitive.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using System;
    using System.Collections.Generic;
    using Complib_intf;
    using RT_ParameterList;

    public class SmartUnionsStorage : BaseWrapper
    {
        public SmartUnionsStorage() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();        
        }

        protected SmartUnionsStorage(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static SmartUnionsStorage CreateDefault()
        {
            return new SmartUnionsStorage(false, false);
        }

        /// <summary>
        /// Each board-taking method forwards a null Board as null; none of them checks the board
        /// here.
        /// </summary>
        public void TransferSmartUnionsBackFromBoard(Board aBoard)
        {
            Implementation.TransferSmartUnionsBackFromBoard(aBoard?.Implementation);
        }

        public void TransferSmartUnionsOntoBoard(Board aBoard)
        {
            Implementation.TransferSmartUnionsOntoBoard(aBoard?.Implementation);
        }

        /// <summary>
        /// CreateSmartUnions and CancelBoardRegistration are independent calls in this wrapper,
        /// which tracks no registration state of its own.
        /// </summary>
        public void CreateSmartUnions(Board aBoard)
        {
            Implementation.CreateSmartUnions(aBoard?.Implementation);
        }

        public void CancelBoardRegistration(Board aBoard)
        {
            Implementation.CancelBoardRegistration(aBoard?.Implementation);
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
        /// This store is the source and p the target.
        /// </summary>
        public void CopyTo(SmartUnionsStorage p)
        {
            Implementation.CopyTo(p?.Implementation);
        }

        /// <summary>
        /// Same creation steps as the other wrappers: factory with IntPtr.Zero, SetManagedWrapper,
        /// return.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSmartUnionsStorageImplementation(IntPtr.Zero); 
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        internal ISmartUnionsStorageImplementation Implementation
        {
            get
            {
                return (ISmartUnionsStorageImplementation)implementation;
            }
        }
    }

}
