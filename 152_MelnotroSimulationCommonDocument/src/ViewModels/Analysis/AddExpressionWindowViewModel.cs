/*
 * Backs a dialog that builds an output expression. It holds two expression strings, X and Y, and
 * only the active one receives text inserted from the wave and function lists; those lists are
 * swapped whenever a category is selected. Plain properties pass straight through to
 * AddExpressionWindowModel and raise change notifications. The plot and axis choosers list the
 * indices 1 to N followed by a trailing "new" entry; picking that entry increments the model's
 * total, inserts the new number before it and selects that number. Measurements are kept both in
 * the model list and in a view-model list, added and removed together, and given unique default
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class AddExpressionWindowViewModel : NotifyPropertyChangedBase
    {
        #region Attributes

        /// <summary>
        /// All dialog state lives in this model. The properties below are thin wrappers over it,
        /// apart from the collections built here.
        /// </summary>
        private AddExpressionWindowModel model;

        private ICommand addMeasurementCommand;
        private ICommand removeMeasurementCommand;
        /// <summary>
        /// Set only while a new plot or axis number is being inserted, so that a selection change
        /// raised by the combo box during the insert is ignored by the Plot and Axis setters.
        /// </summary>
        private bool suppressComboBox;
        #endregion

        public AddExpressionWindowViewModel(AddExpressionWindowModel model)
        {
            this.model = model;
            // The current selections are used as keys into the model's wave and function tables,
            // so those selections must already be set in the model before construction.
            Waves = new ObservableCollectionEx<string>(model.Waves[SelectedWaveCaregory]);
            Functions = new ObservableCollectionEx<string>(model.Functions[SelectedFunctionCaregory]);

            WaveCaregories = new ObservableCollectionEx<string>(model.WaveCaregories);
            FunctionCaregories = new ObservableCollectionEx<string>(model.FunctionCaregories);
            DataTypes = new ObservableCollectionEx<WaveDataTypeModel>(model.DataTypes);
            AvailablePlotIndices = new ObservableCollectionEx<string>();
            using (AvailablePlotIndices.DeclareSuppressChangeEventsBlock())
            {
                // For example, a TotalPlots of 3 gives "1", "2", "3" followed by the new-plot
                // entry. A TotalPlots of 0 leaves only that entry.
                for (var i = 1; i <= model.TotalPlots; i++)
                {
                    AvailablePlotIndices.Add(i.ToString());
                }
                // The new-plot entry must stay last, because the Plot setter recognises it by
                // comparing against LastOrDefault.
                AvailablePlotIndices.Add(Resources.AddExpressionWindow_Item_NewPlot);
            }
            AvailableAxisIndices = new ObservableCollectionEx<string>();
            using (AvailableAxisIndices.DeclareSuppressChangeEventsBlock())
            {
                for (var i = 1; i <= model.TotalAxes; i++)
                {
                    AvailableAxisIndices.Add(i.ToString());
                }
                AvailableAxisIndices.Add(Resources.AddExpressionWindow_Item_NewAxis);
            }
            Measurements = new ObservableCollectionEx<MeasurementViewModel>();
            Measurements.AddRangeSuppressChangeEvents(model.Measurements.Select(x => new MeasurementViewModel(x)));
            AvailableMeasurementTypes = new ObservableCollectionEx<string>(model.AvailableMeasurementTypes);
        }

        #region - Methods -

        public void OnWaveClicked(string wave, int cursorPos)
        {
            AddTextToExpression(wave, cursorPos);
        }

        public void OnFunctionClicked(string function, int cursorPos)
        {
            //Remove space from function name
            function = function?.Replace(" ", "");

            AddTextToExpression(function, cursorPos);
        }

        public int GetCursorPos()
        {
            // Finds the first empty argument slot by trying the patterns in order and returning
            // the position just after the pattern's first character. IndexOf returns -1 when a
            // pattern is absent, which the +1 turns into 0, the "not found" test. For
            // "max(V(out),)" only ",)" matches, at position 10, so the result is 11, between the
            // comma and ")". For "db()" the result is 3.
            var index = ActiveExpression.IndexOf("()", StringComparison.Ordinal) + 1;
            if (index == 0)
            {
                index = ActiveExpression.IndexOf("(,)", StringComparison.Ordinal) + 1;
            }
            if (index == 0)
            {
                index = ActiveExpression.IndexOf("(,,)", StringComparison.Ordinal) + 1;
            }
            if (index == 0)
            {
                index = ActiveExpression.IndexOf(",,)", StringComparison.Ordinal) + 1;
            }
            if (index == 0)
            {
                index = ActiveExpression.IndexOf(",)", StringComparison.Ordinal) + 1;
            }
            if (index == 0)
            {
                index = ActiveExpression.IndexOf("?:", StringComparison.Ordinal) + 1;
            }
            if (index == 0)
            {
                // When no slot is found, the cursor goes to the end of the expression, which
                // AddTextToExpression accepts as a valid insert position.
                index = ActiveExpression.Length;
            }

            return index;
        }

        private string ActiveExpression
        {
            get
            {
                // Reads and writes go through the public ExpressionX and ExpressionY properties,
                // so edits made here raise the matching change notification.
                return IsExpressionXActive ? ExpressionX : ExpressionY;
            }
            set
            {
                if (IsExpressionXActive)
                {
                    ExpressionX = value;
                }
                else
                {
                    ExpressionY = value;
                }
            }
        }

        #endregion - Methods -

        #region IsExpressionXActive property

        public bool IsExpressionXActive
        {
            get { return model.IsExpressionXActive; }
            set
            {
                model.IsExpressionXActive = value;
                OnPropertyChanged(nameof(IsExpressionXActive));
                // SelectedDataType reads the model's data type for the active expression, so it is
                // announced again after the active expression switches.
                OnPropertyChanged(nameof(SelectedDataType));
            }
        }

        #endregion

        #region ExpressionX property

        public string ExpressionX
        {
            get { return model.ExpressionX; }
            set
            {
                model.ExpressionX = value;
                OnPropertyChanged(nameof(ExpressionX));
            }
        }

        #endregion ExpressionX property

        #region ExpressionY property

        public string ExpressionY
        {
            get { return model.ExpressionY; }
            set
            {
                model.ExpressionY = value;
                OnPropertyChanged(nameof(ExpressionY));
            }
        }

        #endregion ExpressionY property

        #region Name property

        public string Name
        {
            get { return model.Name; }
            set
            {
                model.Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        #endregion Name property

        #region Units property

        public string Units
        {
            get { return model.Units; }
            set
            {
                model.Units = value;
                OnPropertyChanged(nameof(Units));
            }
        }

        #endregion Units property

        #region Plot property

        public string Plot
        {
            // Exposed as a string because the combo box items are strings, including the
            // non-numeric new-plot entry.
            get { return model.Plot.ToString(); }
            set
            {
                // Don't allow the selection changed event to fire
                // when item collection is being bound to combo box.
                if (suppressComboBox)
                {
                    return;
                }

                int newIndex;
                // For example, with items "1", "2" and "new", picking "new" raises TotalPlots from
                // 2 to 3, inserts "3" before "new" and selects "3", so model.Plot becomes 3.
                if (value == AvailablePlotIndices.LastOrDefault())
                {
                    var newIndexString = (++model.TotalPlots).ToString();
                    suppressComboBox = true;
                    AvailablePlotIndices.Insert(AvailablePlotIndices.Count - 1, newIndexString);
                    suppressComboBox = false;
                    value = newIndexString;
                }
                // A value that isn't numeric leaves model.Plot unchanged. The notification is
                // still raised, so the combo box reads the current value back.
                if (int.TryParse(value, out newIndex))
                {
                    model.Plot = newIndex;
                }

                OnPropertyChanged(nameof(Plot));
            }
        }

        #endregion Plot property

        #region Axis property

        public string Axis
        {
            get { return model.Axis.ToString(); }
            set
            {
                // Don't allow the selection changed event to fire
                // when item collection is being bound to combo box.
                if (suppressComboBox)
                {
                    return;
                }

                int newIndex;
                // Works the same way as Plot. Picking the trailing new-axis entry adds the next
                // axis number, and that number becomes the selected axis.
                if (value == AvailableAxisIndices.LastOrDefault())
                {
                    var newIndexString = (++model.TotalAxes).ToString();
                    suppressComboBox = true;
                    AvailableAxisIndices.Insert(AvailableAxisIndices.Count - 1, newIndexString);
                    suppressComboBox = false;
                    value = newIndexString;
                }
                if (int.TryParse(value, out newIndex))
                {
                    model.Axis = newIndex;
                }

                OnPropertyChanged(nameof(Axis));
            }
        }

        #endregion Axis property

        #region Color property

        public uint Color
        {
            get { return model.Color; }
            set
            {
                model.Color = value;
                OnPropertyChanged(nameof(Color));
            }
        }

        #endregion Color property

        #region Waves property

        public ObservableCollectionEx<string> Waves { get; set; }

        #endregion Waves property

        #region Functions property

        public ObservableCollectionEx<string> Functions { get; set; }

        #endregion Functions property

        #region SelectedWaveCaregory property

        public string SelectedWaveCaregory
        {
            get { return model.SelectedWaveCaregory; }
            set
            {
                model.SelectedWaveCaregory = value;
                OnPropertyChanged(nameof(SelectedWaveCaregory));
                // A new collection replaces Waves and is announced here. Assigning Waves directly
                // through its public setter raises no notification.
                Waves = new ObservableCollectionEx<string>(model.Waves[SelectedWaveCaregory]);
                OnPropertyChanged(nameof(Waves));
            }
        }

        #endregion SelectedWaveCaregory property

        #region SelectedFunctionCaregory property

        public string SelectedFunctionCaregory
        {
            get { return model.SelectedFunctionCaregory; }
            set
            {
                model.SelectedFunctionCaregory = value;
                OnPropertyChanged(nameof(SelectedFunctionCaregory));
                // A new collection replaces Functions and is announced here. Assigning Functions
                // directly through its public setter raises no notification.
                Functions = new ObservableCollectionEx<string>(model.Functions[SelectedFunctionCaregory]);
                OnPropertyChanged(nameof(Functions));
            }
        }

        #endregion SelectedFunctionCaregory property

        #region WaveCaregories property

        public ObservableCollectionEx<string> WaveCaregories { get; }

        #endregion WaveCaregories property

        #region FunctionCaregories property

        public ObservableCollectionEx<string> FunctionCaregories { get; }

        #endregion FunctionCaregories property

        #region SelectedDataType property

        public WaveDataType SelectedDataType
        {
            get
            {
                return model.ActiveExpressionDataType;
            }
            set
            {
                model.ActiveExpressionDataType = value;
                OnPropertyChanged(nameof(SelectedDataType));
            }
        }

        #endregion SelectedDataType property

        #region DataTypes property

        public ObservableCollectionEx<WaveDataTypeModel> DataTypes { get; }

        #endregion DataTypes property

        #region ComplexFunctionsVisibility property

        /// <summary>
        /// Read from the model on each get. No code in this class raises a change for this
        /// property.
        /// </summary>
        public Visibility ComplexFunctionsVisibility => model.IsComplex ? Visibility.Visible : Visibility.Collapsed;

        #endregion ComplexFunctionsVisibility property

        #region AdvancedParametersVisibility

        public Visibility AdvancedParametersVisibility => model.ShowAdvanced ? Visibility.Visible : Visibility.Collapsed;
        #endregion

        #region AvailablePlotIndices property

        public ObservableCollectionEx<string> AvailablePlotIndices { get; }

        #endregion AvailablePlotIndices property

        #region AvailableAxisIndices property

        public ObservableCollectionEx<string> AvailableAxisIndices { get; }

        #endregion AvailableAxisIndices property

        #region Measurements property

        public ObservableCollectionEx<MeasurementViewModel> Measurements { get; }

        #endregion

        #region AvailableMeasurementTypes property

        public ObservableCollectionEx<string> AvailableMeasurementTypes { get; }

        #endregion

        #region ExpressionFieldsEnabled property

        public bool ExpressionFieldsEnabled
        {
            get { return !model.DisableExpressionFields; }
        }

        #endregion ExpressionFieldsEnabled property

        #region ShowMeasurementsTab property

        public bool ShowMeasurementsTab
        {
            get
            {
                return Utils.MeasurementEnabledOption;
            }
        }

        #endregion

        #region ActivateMeasurementsTab property

        public bool ActivateMeasurementsTab
        {
            get
            {
                return model.ActivateMeasurements;
            }
        }

        #endregion

        #region IsMeasurementListEmpty property

        /// <summary>
        /// Computed on every read. AddMeasurement and RemoveMeasurement announce it after changing
        /// the list.
        /// </summary>
        public bool IsMeasurementListEmpty { get { return Measurements.Count == 0; } }

        #endregion

        #region AddMeasurementCommand property

        public ICommand AddMeasurementCommand => addMeasurementCommand ?? (addMeasurementCommand = new SimpleCommand(AddMeasurement));

        private void AddMeasurement()
        {
            //establish unique name
            int unique = 1;
            var uniqueName = $"meas{unique}";
            // Names are compared ignoring case. With "meas1" and "MEAS2" already present, "meas1"
            // and "meas2" are both rejected and the result is "meas3".
            while (model.Measurements.Any(x => string.Equals(x.Name, uniqueName, StringComparison.OrdinalIgnoreCase)))
            {
                unique++;
                uniqueName = $"meas{unique}";
            }
            // When no measurement types are available, the type is null.
            var type = AvailableMeasurementTypes.FirstOrDefault(); //use first available type
            var measurement = new Measurement(uniqueName, type); //create measurement and view-model wrapper
            var viewModel = new MeasurementViewModel(measurement);
            // The measurement is added to the model list and to the view list in the same order,
            // which keeps the two lists aligned.
            model.Measurements.Add(measurement);
            Measurements.Add(viewModel);
            OnPropertyChanged(nameof(IsMeasurementListEmpty));
        }

        #endregion

        #region RemoveMeasurementCommand property

        public ICommand RemoveMeasurementCommand => removeMeasurementCommand ?? (removeMeasurementCommand = new RelayCommand<MeasurementViewModel>(RemoveMeasurement));

        private void RemoveMeasurement(MeasurementViewModel viewModel)
        {
            // The model entry is removed by reference through the wrapper's Model, and then the
            // wrapper itself is removed from the view list.
            model.Measurements.Remove(viewModel.Model);
            Measurements.Remove(viewModel);
            OnPropertyChanged(nameof(IsMeasurementListEmpty));
        }

        #endregion

        #region - Private Methods -

        private void AddTextToExpression(string text, int index)
        {
            // An out-of-range position is clamped to the end, so -1 appends the text. A position
            // equal to Length is valid as it stands.
            if (index < 0 || index > ActiveExpression.Length)
            {
                index = ActiveExpression.Length;
            }
            // Strings are immutable, so the result of Insert is assigned back through
            // ActiveExpression, whose setter raises the change notification.
            ActiveExpression = ActiveExpression.Insert(index, text);
        }
        #endregion - Private Methods -
    }
}
