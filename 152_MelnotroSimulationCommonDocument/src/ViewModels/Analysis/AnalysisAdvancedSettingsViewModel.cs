/*
 * Exposes an analysis advanced-settings model to a WPF view. Scalar properties read and write
 * straight through to the model and raise a change notification, while each collection is filled
 * once in the constructor from the model's lists with change events suppressed. Add and remove
 * commands call the repository first and change a view collection only when the repository returns
 * a new item or reports success, which keeps each collection in step with its model list. The
 * global parameter list puts the read-only Nsx entries before the editable ones. Its expressions
 * are evaluated together by CalculateGlobalParameterValues, which fills in each row's computed
 * value, display text and error.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class AnalysisAdvancedSettingsViewModel : NotifyPropertyChangedBase
    {
        private readonly SimulationModel simulationModel;
        private readonly AdvancedSettingsModel model;
        private readonly IRepository repository;
        /// <summary>
        /// Each command field is created on first access of its matching command property and then
        /// reused.
        /// </summary>
        private ICommand addParameterCommand;
        private ICommand removeParameterCommand;
        private ICommand addGlobalParameterCommand;
        private ICommand removeGlobalParameterCommand;
        private ICommand addSensitivityParameterCommand;
        private ICommand removeSensitivityParameterCommand;
        private GlobalParameterViewModel selectedGlobalParameter;

        public AnalysisAdvancedSettingsViewModel(AdvancedSettingsModel model, SimulationModel simulationModel, IRepository repository)
        {
            this.model = model;
            this.simulationModel = simulationModel;
            this.repository = repository;

            StartTemperature = new DefValueStringViewModel(model.StartTemperature);
            StopTemperature = new DefValueStringViewModel(model.StopTemperature);
            StepTemperature = new DefValueStringViewModel(model.StepTemperature);
            Parameters = new ObservableCollectionEx<SweepParameterViewModel>();
            // Every sweep row shares the model's AvailableParameters list and the repository
            // passed in here.
            Parameters.AddRangeSuppressChangeEvents(model.Parameters.Select(x => new SweepParameterViewModel(x, model.AvailableParameters, repository)));
            DistributionTypes = [];
            using (DistributionTypes.DeclareSuppressChangeEventsBlock())
            {
                // Each pair holds an enum value's display text as the key and the value itself, so
                // the view can show one and store the other.
                foreach (var value in EnumHelper<MonteCarloDistributionType>.GetValues(MonteCarloDistributionType.Gauss))
                    DistributionTypes.Add(new KeyValuePair<string, MonteCarloDistributionType>(value.GetDisplayValue(), value));
            }
            Tolerances = new ObservableCollectionEx<MonteCarloToleranceViewModel>();
            Tolerances.AddRangeSuppressChangeEvents(model.Tolerances.Select(x => new MonteCarloToleranceViewModel(x)));
            IntegrationMethods = [];
            using (IntegrationMethods.DeclareSuppressChangeEventsBlock())
            {
                foreach (var value in EnumHelper<IntegrationMethodType>.GetValues(IntegrationMethodType.Trapezoidal))
                    IntegrationMethods.Add(new KeyValuePair<string, IntegrationMethodType>(value.GetDisplayValue(), value));
            }

            GlobalParameters = new();
            // Nsx entries go first and are read-only, and editable model.GlobalParameters follow.
            // The add and remove methods rely on this order: view index i, for i at or above the
            // Nsx count, maps to model index i minus that count.
            GlobalParameters.AddRangeSuppressChangeEvents(model.NsxGlobalParameters.Select(x => new GlobalParameterViewModel(x) { IsReadOnly = true } ));
            GlobalParameters.AddRangeSuppressChangeEvents(model.GlobalParameters.Select(x => new GlobalParameterViewModel(x)));

            SensitivityGroups = new ObservableCollectionEx<SensitivityGroupViewModel>();
            SensitivityGroups.AddRangeSuppressChangeEvents(model.SensitivityGroups.Select(x => new SensitivityGroupViewModel(x)));
            SensitivityParameters = new ObservableCollectionEx<SensitivityParameterViewModel>();
            SensitivityParameters.AddRangeSuppressChangeEvents(model.SensitivityParameters.Select(x => new SensitivityParameterViewModel(x, model.AvailableParameters)));

            SpiceOptions = new ObservableCollectionEx<SpiceOptionViewModel>();
            SpiceOptions.AddRangeSuppressChangeEvents(model.SpiceOptions.Select(x => new SpiceOptionViewModel(x)));

            SpiceRefNetName = new DefValueStringViewModel(model.SpiceRefNetName);
            DigitalSupplyVCC = new DefValueStringViewModel(model.DigitalSupplyVCC);
            DigitalSupplyVDD = new DefValueStringViewModel(model.DigitalSupplyVDD);
            StressDeratings = new ObservableCollectionEx<StressDerating>(model.StressDeratings);
        }

        /// <summary>
        /// Backed by model.TempSweep. The setter writes to the model and raises a notification
        /// every time, whether or not the value changed.
        /// </summary>
        public bool Temperature
        {
            get => model.TempSweep;
            set
            {
                model.TempSweep = value;
                OnPropertyChanged(nameof(Temperature));
            }
        }

        public DefValueStringViewModel StartTemperature { get; }

        public DefValueStringViewModel StopTemperature { get; }

        public DefValueStringViewModel StepTemperature { get; }
        
        public bool Sweep
        {
            get => model.Sweep;
            set
            {
                model.Sweep = value;
                OnPropertyChanged(nameof(Sweep));
            }
        }

        public ObservableCollectionEx<SweepParameterViewModel> Parameters { get; }

        public ICommand AddParameterCommand => addParameterCommand ??= new SimpleCommand(AddParameter);

        /// <summary>
        /// The repository creates the model item, and only then is it wrapped and appended, so the
        /// view row and the model entry refer to the same Source.
        /// </summary>
        void AddParameter()
        {
            var newParam = repository.AddSweepParameter(model);
            var viewModel = new SweepParameterViewModel(newParam, model.AvailableParameters, repository);
            Parameters.Add(viewModel);
        }

        public ICommand RemoveParameterCommand => removeParameterCommand ??= new RelayCommand<SweepParameterViewModel>(RemoveParameter, CanRemoveParameter);

        /// <summary>
        /// If the repository refuses the removal, the row stays in the list.
        /// </summary>
        void RemoveParameter(SweepParameterViewModel viewModel)
        {
            if (repository.RemoveSweepParameter(model, viewModel.Source))
                Parameters.Remove(viewModel);
        }

        /// <summary>
        /// Removal is refused when nothing is selected or when one or fewer rows remain.
        /// </summary>
        bool CanRemoveParameter(SweepParameterViewModel viewModel)
        {
            return viewModel != null && Parameters.Count > 1;
        }
        
        public ICommand AddGlobalParameterCommand => addGlobalParameterCommand ??= new SimpleCommand(AddGlobalParameter);

        /// <summary>
        /// The new row is inserted after the selection, and never among the read-only Nsx rows. For
        /// example, with 2 Nsx and 3 editable rows and no selection, index is 4, index2 is 5 and
        /// the model index is 3, which appends it. With the first Nsx row selected, index is lifted
        /// from 0 to 1, index2 is 2 and the model index is 0. With an empty list and no Nsx rows,
        /// index stays -1 and index2 is 0.
        /// </summary>
        void AddGlobalParameter()
        {
            var nsxParamsCount = model.NsxGlobalParameters.Count;
            var index = GlobalParameters.IndexOf(SelectedGlobalParameter);
            if (index == -1)
                index = GlobalParameters.Count - 1;
            
            index = Math.Max(index, nsxParamsCount - 1);
            var index2 = index + 1;
            var newParam = repository.AddGlobalParameter(model, index2 - nsxParamsCount);

            // A null result from the repository leaves the list and the selection unchanged.
            if (newParam == null)
                return;
            
            var viewModel = new GlobalParameterViewModel(newParam);
            GlobalParameters.Insert(index2, viewModel);
            SelectedGlobalParameter = GlobalParameters[index2];
            
            // The values are recomputed because the new row joins the evaluated set.
            CalculateGlobalParameterValues();
        }

        public ICommand RemoveGlobalParameterCommand => removeGlobalParameterCommand ??= new SimpleCommand(RemoveGlobalParameter, CanRemoveGlobalParameter);

        /// <summary>
        /// The command is only enabled for an editable selection, so index normally maps to model
        /// index index minus the Nsx count. For example, with 2 Nsx rows and view index 3 selected,
        /// the model index is 1.
        /// </summary>
        void RemoveGlobalParameter()
        {
            var nsxParamsCount = model.NsxGlobalParameters.Count;
            var index = GlobalParameters.IndexOf(SelectedGlobalParameter);
            if (index == -1)
                index = GlobalParameters.Count - 1;
            
            index = Math.Max(index, nsxParamsCount - 1);
            
            if (repository.RemoveGlobalParameter(model, index - nsxParamsCount))
            {
                GlobalParameters.Remove(GlobalParameters[index]);
                // After a removal the selection moves to the row that took the removed row's
                // place. If the removed row was last, it moves to the previous row, and it becomes
                // null once the list is empty.
                if (index == GlobalParameters.Count)
                    index--;
                
                SelectedGlobalParameter = 0 <= index && index < GlobalParameters.Count ? GlobalParameters[index] : null;
                CalculateGlobalParameterValues();
            }
        }

        bool CanRemoveGlobalParameter()
        {
            // True only for a non-null selection that is editable, so Nsx rows can never be
            // removed through this command.
            return SelectedGlobalParameter is { IsReadOnly: false };
        }

        /// <summary>
        /// Builds parallel name and expression arrays in list order, using an empty string in place
        /// of null. It then lets ExternalDllsHelper fill the values and errors arrays by the same
        /// index and copies each result back onto its row. An empty list returns early and touches
        /// nothing.
        /// </summary>
        public void CalculateGlobalParameterValues()
        {
            if (GlobalParameters.Count == 0)
                return;
            var names = GlobalParameters.Select(x => x.Name ?? string.Empty).ToArray();
            var expressions = GlobalParameters.Select(x => x.Value ?? string.Empty).ToArray();
            
            var values = new double[names.Length];
            var errors = new string[names.Length];
            
            // The names are passed with the expressions, so the whole set is evaluated in one call
            // rather than row by row.
            ExternalDllsHelper.ParseSetOfExpressions(names, expressions, values, errors);

            for (var i = 0; i < names.Length; i++)
            {
                var item = GlobalParameters[i];
                item.CalculatedValue = values[i];
                item.CalculatedDisplayValue = DoubleToDisplayString(values[i]);
                item.IsConstValue = IsConstValue(expressions[i]);
                item.ErrorText = errors[i];
            }
        }

        /// <summary>
        /// The repository refreshes the model's lists first. Both collections are then cleared and
        /// rebuilt with new view models, so any row instances held elsewhere no longer belong to
        /// these collections.
        /// </summary>
        public void UpdateParametricSweepList()
        {
            repository.UpdateParametricSweepList(model, false);
            using (Parameters.DeclareSuppressChangeEventsBlock())
            {
                Parameters.Clear();
                Parameters.AddRange(model.Parameters.Select(x => new SweepParameterViewModel(x, model.AvailableParameters, repository)));
            }
            using (SensitivityParameters.DeclareSuppressChangeEventsBlock())
            {
                SensitivityParameters.Clear();
                SensitivityParameters.AddRange(model.SensitivityParameters.Select(x => new SensitivityParameterViewModel(x, model.AvailableParameters)));
            }
        }
        
        public bool MonteCarlo
        {
            get => model.MonteCarlo;
            set
            {
                model.MonteCarlo = value;
                OnPropertyChanged(nameof(MonteCarlo));
            }
        }
        
        public int NumberOfRuns
        {
            get => model.NumberOfRuns;
            set
            {
                model.NumberOfRuns = value;
                OnPropertyChanged(nameof(NumberOfRuns));
            }
        }
        
        public ObservableCollectionEx<MonteCarloToleranceViewModel> Tolerances { get; }
        
        public ObservableCollectionEx<KeyValuePair<string, MonteCarloDistributionType>> DistributionTypes { get; }

        public MonteCarloDistributionType Distribution
        {
            get => model.Distribution;
            set
            {
                model.Distribution = value;
                OnPropertyChanged(nameof(Distribution));
            }
        }

        public int Seed
        {
            get => model.Seed;
            set
            {
                model.Seed = value;
                OnPropertyChanged(nameof(Seed));
            }
        }

        /// <summary>
        /// Unlike the write-through properties, this value lives only in the view model and is set
        /// through the base class's Set helper.
        /// </summary>
        public GlobalParameterViewModel SelectedGlobalParameter
        {
            get => selectedGlobalParameter;
            set => Set(ref selectedGlobalParameter, value);
        }

        public ObservableCollectionEx<GlobalParameterViewModel> GlobalParameters { get; }

        public bool SensitivityGroupDeviationsEnabled
        {
            get => model.SensitivityGroupDeviationsEnabled;
            set
            {
                model.SensitivityGroupDeviationsEnabled = value;
                OnPropertyChanged(nameof(SensitivityGroupDeviationsEnabled));
            }
        }
        
        public bool SensitivityCustomDeviationsEnabled
        {
            get => model.SensitivityCustomDeviationsEnabled;
            set
            {
                model.SensitivityCustomDeviationsEnabled = value;
                OnPropertyChanged(nameof(SensitivityCustomDeviationsEnabled));
            }
        }
        
        public ObservableCollectionEx<SensitivityGroupViewModel> SensitivityGroups { get; set; }
        
        public ObservableCollectionEx<SensitivityParameterViewModel> SensitivityParameters { get; set; }

        public ICommand AddSensitivityParameterCommand => addSensitivityParameterCommand ??= new SimpleCommand(AddSensitivityParameter);

        /// <summary>
        /// Mirrors AddParameter, except that the sensitivity row is built without the repository.
        /// </summary>
        void AddSensitivityParameter()
        {
            var newParam = repository.AddSensitivityParameter(model);
            var viewModel = new SensitivityParameterViewModel(newParam, model.AvailableParameters);
            SensitivityParameters.Add(viewModel);
        }

        public ICommand RemoveSensitivityParameterCommand => removeSensitivityParameterCommand ??= new RelayCommand<SensitivityParameterViewModel>(RemoveSensitivityParameter, CanRemoveSensitivityParameter);

        void RemoveSensitivityParameter(SensitivityParameterViewModel viewModel)
        {
            if (repository.RemoveSensitivityParameter(model, viewModel.Source))
                SensitivityParameters.Remove(viewModel);
        }

        /// <summary>
        /// The same rule as the sweep rows applies: removal needs a selection and more than one
        /// remaining row.
        /// </summary>
        bool CanRemoveSensitivityParameter(SensitivityParameterViewModel viewModel)
        {
            return viewModel != null && SensitivityParameters.Count > 1;
        }
        
        public ObservableCollectionEx<SpiceOptionViewModel> SpiceOptions { get; }
        
        public ObservableCollectionEx<KeyValuePair<string, IntegrationMethodType>> IntegrationMethods { get; }

        public IntegrationMethodType IntegrationMethod
        {
            get => model.IntegrationMethod;
            set
            {
                model.IntegrationMethod = value;
                OnPropertyChanged(nameof(IntegrationMethod));
            }
        }
        
        public DefValueStringViewModel SpiceRefNetName { get; }

        public DefValueStringViewModel DigitalSupplyVCC { get; }
        
        public DefValueStringViewModel DigitalSupplyVDD { get; }
        
        public ObservableCollectionEx<StressDerating> StressDeratings { get; }

        /// <summary>
        /// These flags each compare OpenMode with a different constant, so at most one of the four
        /// is true.
        /// </summary>
        public bool OpenGeneralTab => model.OpenMode == AdvancedSettingsOpenMode.General;

        public bool OpenGlobalParametersTab => model.OpenMode == AdvancedSettingsOpenMode.GlobalParameters;

        public bool OpenSensitivityTab => model.OpenMode == AdvancedSettingsOpenMode.Sensitivity;

        public bool OpenAdvancedTab => model.OpenMode == AdvancedSettingsOpenMode.Advanced;

        public bool ShowStressTab => Utils.StressEnabledOption;

        /// <summary>
        /// The value is formatted as a SPICE number string, then trailing zeros after the decimal
        /// point are trimmed.
        /// </summary>
        string DoubleToDisplayString(double value)
        {
            return RemoveExtraZerosFromString(ExternalDllsHelper.DoubleToSpiceString(value));
        }

        /// <summary>
        /// Scans from the end of the string. Non-digit characters mark where a suffix starts
        /// (removeStart), zeros move start left, and any other digit stops the scan. When only
        /// zeros follow the dot, the dot is dropped too. For "1.500k", 'k' sets removeStart to 5,
        /// the zeros set start to 3, and '5' stops the scan, so 2 characters are removed, giving
        /// "1.5k". For "2.000", start reaches 2, the dot moves it to 1, and 4 characters are
        /// removed, giving "2".
        /// </summary>
        string RemoveExtraZerosFromString(string value)
        {
            // Without a dot, zeros are significant, so a value such as "100" is returned as is.
            if (!value.Contains('.'))
                return value;

            var start = value.Length;
            var removeStart = value.Length;
            for (var i = value.Length - 1; i >= 0; i--)
            {
                var c = value[i];
                if (c == '.')
                {
                    if (start == i + 1)
                        start = i;
                    break;
                }

                if (!char.IsDigit(c))
                    removeStart = i;
                else if (c == '0')
                    start = i;
                else
                    break;
            }
            
            // No trailing zeros were found before the suffix, so the string is returned unchanged.
            if (start >= removeStart)
                return value;

            return value.Remove(start, removeStart - start);
        }

        /// <summary>
        /// A value counts as constant only when it is a single token: an optional sign, then
        /// letters, digits or dots, which StringToDoubleNaN then turns into a number other than
        /// NaN. Null or blank text gives false, and something like "2*R1" fails on '*' before any
        /// parsing.
        /// </summary>
        bool IsConstValue(string value)
        {
            static bool IsSignSymbol(char c) => c == '-' || c == '+';
            static bool IsValidSymbol(char c) => char.IsLetterOrDigit(c) || c == '.';
            static bool IsValidFirstSymbol(char c) => IsValidSymbol(c) || IsSignSymbol(c);
            
            value = value?.Trim();
            if (string.IsNullOrEmpty(value))
                return false;
            if (!IsValidFirstSymbol(value.First()) || !value.Substring(1).All(IsValidSymbol))
                return false;
            return !double.IsNaN(ExternalDllsHelper.StringToDoubleNaN(value));
        }
    }
}
