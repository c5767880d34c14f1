/*
 * Wraps one transmission line element as a display row, taking its name, item type and layer
 * straight from the model. Impedance and delay text, and their violation flags, come from the
 * parent constraints model. They are filled only when CalculateValues runs, and until then the
 * display strings are null. ShowItemCommand hands the element and its parent to the repository to
 * be shown.
 */
using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;

namespace SIAnalyzer.UI.ViewModels
{
    public class TransmissionLineItemViewModel : NotifyPropertyChangedBase
    {
        protected readonly ITransmissionLineElement Model;

        private readonly INetConstraintsWrapperDataModel parentModel;
        private readonly ISIARepository repository;

        private bool isDelayViolation;
        private bool isImpedanceViolation;

        private ICommand showItemCommand;

        public TransmissionLineItemViewModel(ITransmissionLineElement model, INetConstraintsWrapperDataModel parentModel, ISIARepository repository)
        {
            Model = model;

            this.parentModel = parentModel;
            this.repository = repository;
        }

        /// <summary>
        /// The command is created on first read and reused after that.
        /// </summary>
        public ICommand ShowItemCommand => showItemCommand ?? (showItemCommand = new SimpleCommand(() => ShowItemAction()));

        public string Name => Model.Name;

        public NetItemType NetItemType => Model.ItemType;

        public int LayerOrderIndex => Model.LayerIndex;

        public string LayerOrderName => Model.LayerName;

        public string ImpedanceDisplayValue { get; private set; }

        public string DelayDisplayValue { get; private set; }

        public bool IsDelayViolation
        {
            get => isDelayViolation;
            set => Set(ref isDelayViolation, value);
        }

        public bool IsImpedanceViolation
        {
            get => isImpedanceViolation;
            set => Set(ref isImpedanceViolation, value);
        }

        private void ShowItemAction()
        {
            repository.ShowTransmissionLineElement(parentModel, Model);
        }

        public void CalculateValues()
        {
            // Flags are cleared first so that an element without results shows no violation left
            // over from a previous run.
            IsDelayViolation = false;
            IsImpedanceViolation = false;

            if (!Model.HasResults)
            {
                // Returning here leaves the earlier display strings as they were, with no change
                // notification.
                return;
            }

            var (impedanceLower, impedanceUpper, violationImpedance) = parentModel.GetImpedanceForTransmissionLineElement(Model);

            // Any non-null violation object counts as an impedance violation.
            if (violationImpedance != null)
                IsImpedanceViolation = true;

            var iUpper = impedanceUpper;
            var iLower = impedanceLower;

            // Bounds more than 0.01 apart show as a range, for example 48.2 and 51.7 give
            // "48.20-51.70Ohm". Otherwise only the upper value is shown, as in "50.00Ohm".
            ImpedanceDisplayValue = Math.Abs(iUpper - iLower) > 0.01 ? $"{iLower:0.00}-{iUpper:0.00}Ohm" : $"{iUpper:0.00}Ohm";
            // The setter is private and raises nothing, so the change is announced here.
            OnPropertyChanged(nameof(ImpedanceDisplayValue));

            var (delayMin, delayMax, violationDelay) = parentModel.GetDelayForTransmissionLineElement(Model);

            if (violationDelay)
                IsDelayViolation = true;

            // Scaling by 10^12 gives the picosecond figures shown in the text below, so 1.5e-10
            // becomes 150.
            var dMin = delayMin * 1_000_000_000_000;
            var dMax = delayMax * 1_000_000_000_000;
            var dVal = dMax - dMin;

            // The spread is shown first, then the range, so min 100 and max 130 give
            // "30(100-130)ps" and equal bounds give "0(130)ps".
            DelayDisplayValue = Math.Abs(dMax - dMin) > 0.01 ? $"{dVal:0}({dMin:0}-{dMax:0})ps" : $"{dVal:0}({dMax:0})ps";
            OnPropertyChanged(nameof(DelayDisplayValue));
        }
    }
}
