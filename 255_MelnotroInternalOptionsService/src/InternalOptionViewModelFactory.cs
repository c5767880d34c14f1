using Melnotro.InternalOptions.Service.Common;
using Melnotro.InternalOptions.Service.Model;
using Melnotro.InternalOptions.Service.ViewModel;
using System;
using System.Collections.Generic;

namespace Melnotro.InternalOptions.Service
{
    /// <summary>
    /// abstract class for factory region dependent on option value type.
    /// defines that class has correspondent IInternalOptionViewModel descendant constructor.
    /// </summary>
    public class InternalOptionViewModelFactory<T> : IInternalOptionViewModelFactory where T : IComparable
    {
        private const string OpenBetaPrefix = "[Open Beta]";
        /// <summary>
        /// variable represents IInternalOptionViewModel implementation getter.
        /// </summary>
        private readonly Type viewModelType;

        /// <summary>
        /// default value of parameter providing of slow instance of element.
        /// Needs in case of null InternalOptionValue parameter and is used for slow instance elements export
        /// to initialize view model.
        /// </summary>
        private readonly T defaultValue;

        /// <summary>
        /// Dxp InternalOptionsRepository instance.
        /// </summary>
        protected IInternalOptionsRepository OptionsRepository { get; }

        /// <summary>
        /// default constructor initializing IInternalOptionViewModel getter.
        /// </summary>
        /// <param name="viewModelType"></param>
        /// <param name="optionsRepository">Options repository instance.</param>
        /// <param name="defaultValue">Not null default value for instance options.</param>
        public InternalOptionViewModelFactory(Type viewModelType, IInternalOptionsRepository optionsRepository, T defaultValue)
        {
            this.viewModelType = viewModelType;
            this.OptionsRepository = optionsRepository;
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// creates IInternalOptionViewModel instance of needable option.
        /// In case of not exist option value returns with default value.
        /// </summary>
        /// <param name="optionName"></param>
        /// <returns></returns>
        public IInternalOptionViewModel CreateOptionViewModel(string optionName)
        {
            // For a value type T the null check can never be true, so the fallback only takes
            // effect for reference types such as string.
            var value = OptionsRepository.ReadValue<T>(optionName);
            value = (value == null) ? defaultValue : value;

            // Description is used below with Contains, so the repository must return a non-null
            // description or creation throws.
            var description = OptionsRepository.GetOptionDescription(optionName);

            var optionDefaultValue = OptionsRepository.ReadDefaultValue<T>(optionName);

            var result = new InternalOptionModel<T>
            {
                DefaultValue = optionDefaultValue,
                Name = optionName,
                Value = value,
                Description = description,
                IsBetaFeature = OptionsRepository.GetOptionBetaState(optionName),
                IsDevFeature = OptionsRepository.GetOptionDevState(optionName),
                IsOpenBetaFeature = description.Contains(OpenBetaPrefix),
                IsReleasedFeature = OptionsRepository.GetOptionReleasedState(optionName)
            };

            var repository = OptionsRepository;
            // The view model type must expose a public constructor taking (InternalOptionModel<T>,
            // IInternalOptionsRepository) in that order, otherwise CreateInstance throws at
            // runtime.
            return Activator.CreateInstance(viewModelType, new object[] { result, repository }) as IInternalOptionViewModel;
        }
    }

    /// <summary>
    /// Base implementation of option view model factory.
    /// </summary>
    public class InternalOptionViewModelFactory : IInternalOptionViewModelFactory
    {
        /// <summary>
        /// Dxp InternalOptionsRepository instance.
        /// </summary>
        protected IInternalOptionsRepository OptionsRepository { get; }

        /// <summary>
        /// Creates concrete view model by option name.
        /// Important! Add here (as "viewModelFactories" parameter) correspondence between option name and it's creating factory
        /// if creation of special view model is needed (if option type is not primitive type).
        /// By default InternalOptionViewModelFactory instance has suitable implementations for primitive types (bool, string, int, double).
        /// </summary>
        /// <param name="optionsRepository">IInternalOptionsRepository instance.</param>
        public InternalOptionViewModelFactory(IInternalOptionsRepository optionsRepository)
        {
            OptionsRepository = optionsRepository;

            // Keys must match exactly the type names returned by GetOptionType; an unregistered
            // type name makes CreateOptionViewModel throw KeyNotFoundException.
            viewModelFactories.Add("bool", new InternalOptionViewModelFactory<bool>(typeof(InternalOptionBooleanViewModel), optionsRepository, false));
            viewModelFactories.Add("string", new InternalOptionViewModelFactory<string>(typeof(InternalOptionStringViewModel), optionsRepository, ""));
            viewModelFactories.Add("int", new InternalOptionViewModelFactory<int>(typeof(InternalOptionIntegerViewModel), optionsRepository, 0));
            viewModelFactories.Add("double", new InternalOptionViewModelFactory<double>(typeof(InternalOptionDoubleViewModel), optionsRepository, 0));
        }

        private Dictionary<string, IInternalOptionViewModelFactory> viewModelFactories = new Dictionary<string, IInternalOptionViewModelFactory>();

        /// <summary>
        /// Implementation of concrete view model creation.
        /// </summary>
        /// <param name="optionName">Option name.</param>
        /// <returns>IInternalOptionViewModel instance.</returns>
        public IInternalOptionViewModel CreateOptionViewModel(string optionName)
        {
            var type = OptionsRepository.GetOptionType(optionName);
            // Dictionary indexer throws KeyNotFoundException for an unknown type name rather than
            // returning null.
            return viewModelFactories[type].CreateOptionViewModel(optionName);
        }
    }
}
