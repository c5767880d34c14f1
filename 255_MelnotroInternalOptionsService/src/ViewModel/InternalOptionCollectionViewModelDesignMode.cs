/*
 * A design-mode variant of the options collection view model, built with no repository, factory or
 * window host. It also holds a static generator of four sample rows, one for each value type.
 */
using Melnotro.InternalOptions.Service.Model;
using System.Collections.Generic;

namespace Melnotro.InternalOptions.Service.ViewModel
{
    /// <summary>
    /// design mode view model.
    /// </summary>
    public class InternalOptionCollectionViewModelDesignMode : InternalOptionCollectionViewModel
    {
        /// <summary>
        /// The base constructor null-checks all three arguments, so passing nulls leaves the beta
        /// and dev flags false, leaves the option list empty and turns the close command into a
        /// no-op.
        /// </summary>
        public InternalOptionCollectionViewModelDesignMode() : base(null, null, null)
        {
        }

        /// <summary>
        /// creates collection of slow instance elements
        /// </summary>
        private static IEnumerable<IInternalOptionViewModel> CreateDesignModeViewModels()
        {
            // Each sample is built with a null repository and covers one of the int, string,
            // double and bool view models.
            yield return new InternalOptionIntegerViewModel(
                new InternalOptionModel<int>()
                {
                    DefaultValue = 1,
                    Name = "PCB.ThreadsCount",
                    Value = 1
                },
                null);

            yield return new InternalOptionStringViewModel(
                new InternalOptionModel<string>()
                {
                    DefaultValue = "DefaultText",
                    Name = "PCB.ThreadsCount",
                    Value = "DefaultText"
                },
                null);

            yield return new InternalOptionDoubleViewModel(
                new InternalOptionModel<double>()
                {
                    DefaultValue = 1,
                    Name = "PCB.Scale",
                    Value = 1.1
                },
                null);

            yield return new InternalOptionBooleanViewModel(
                new InternalOptionModel<bool>()
                {
                    DefaultValue = false,
                    Name = "PCB.UseDirectX",
                    Value = false
                },
                null);
        }
    }
}
