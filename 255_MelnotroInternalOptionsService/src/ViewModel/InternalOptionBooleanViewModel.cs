/*
 * Row view model for options the factory maps to "bool". Its only addition is toggling the value
 * when the row is double-clicked.
 */
using Melnotro.InternalOptions.Service.Common;
using Melnotro.InternalOptions.Service.Model;

namespace Melnotro.InternalOptions.Service.ViewModel
{
    /// <summary>
    /// implementation of option with boolean value type.
    /// </summary>
    public sealed class InternalOptionBooleanViewModel : InternalOptionViewModel<InternalOptionModel<bool>, bool>
    {
        public InternalOptionBooleanViewModel(InternalOptionModel<bool> dataModel, IInternalOptionsRepository repository) 
            : base(dataModel, repository)
        {
        }

        protected override bool CanRowDoubleClickCommandExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Reads EditValue as a bool and writes its negation, so each double-click flips true to
        /// false and back.
        /// </summary>
        protected override void RowDoubleClickCommandExecute(object obj)
        {
            bool val = (bool)EditValue;
            EditValue = !val;
        }
    }
}
