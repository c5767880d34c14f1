/*
 * Shows one net item's constraint results in a tree row. CalculateValues first clears every value.
 * When the parent net has a usable processed result, it reads this item's impedance, delay,
 * insertion loss and return loss results. It then fills the display strings and violation flags,
 * and sets Status to Failed if any flag is raised. The factory returns the vertical subclass for
 * via items, which exposes the upper layer name, and the plain class for all other items.
 */
using System;
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.UI.Infrastructure.ViewModels;

namespace SIAnalyzer.UI.ViewModels
{
    /// <summary>
    /// Picks the class by ItemType. Via items get NetVerticalItemViewModel with the model cast to
    /// the via interface, and every other item gets the base class.
    /// </summary>
    internal class NetItemViewModelFactory
    {
        public NetItemViewModel Create(INetItemDataModel model, IMessenger messenger, INetConstraintsWrapperDataModel parentModel)
        {
            if (model.ItemType == NetItemType.NetViaItem)
            {
                return new NetVerticalItemViewModel((INetViaItemDataModel)model, messenger, parentModel);
            }

            return new NetItemViewModel(model, messenger, parentModel);
        }
    }

    public class NetItemViewModel : ViewModelBase, IItemTree
    {
        #region Constructors
        public NetItemViewModel(INetItemDataModel model, IMessenger messenger, INetConstraintsWrapperDataModel parentModel) : base(messenger)
        {
            this.parentModel = parentModel;
            this.parentModel = parentModel;
            // A null model is rejected at once, because nearly every member reads from it.
            Model = model ?? throw new ArgumentNullException(nameof(model));
        }

        #endregion

        #region Properties

        public ObservableCollectionEx<IItemTree> Items => default;

        /// <summary>
        /// For a differential pair the two net names are joined with a slash, for example
        /// "CLK_P/CLK_N"; otherwise the parent's name is used alone.
        /// </summary>
        public string NetName => parentModel.IsDifferentialPair ? $"{parentModel.Name}/{parentModel.DiffPairNet.Name}" : parentModel.Name;

        public string Name => Model.Name;

        public string Id => Model.Id;

        public string NetworkId => Model.NetId;
        public NetItemType NetItemType => Model.ItemType;

        /// <summary>
        /// Falls back to 0 when the item has no layer.
        /// </summary>
        public int LayerOrderIndex => Model.Layer?.OrderIndexElectrical ?? 0;

        public string LayerOrderName => Model.Layer?.Name;

        public string Status { get; private set; }

        public double MaxImpedance { get; private set; }

        public double MinImpedance { get; private set; }

        public string ImpedanceDisplayValue { get; private set; }

        public double StartDelay { get; private set; }

        public double EndDelay { get; private set; }

        public double OwnDelay { get; private set; }

        public string DelayDisplayValue { get; private set; }

        public string InsertionLossesDisplayValue { get; private set; }

        public string ReturnLossesDisplayValue { get; private set; }

        private bool isDelayViolation;

        public bool IsDelayViolation
        {
            get => isDelayViolation;
            set => Set(ref isDelayViolation, value);
        }

        private bool isImpedanceViolation;

        public bool IsImpedanceViolation
        {
            get => isImpedanceViolation;
            set => Set(ref isImpedanceViolation, value);
        }

        private bool isInsertionLossesViolation;

        public bool IsInsertionLossesViolation
        {
            get => isInsertionLossesViolation;
            set => Set(ref isInsertionLossesViolation, value);
        }

        private bool isReturnLossesViolation;

        public bool IsReturnLossesViolation
        {
            get => isReturnLossesViolation;
            set => Set(ref isReturnLossesViolation, value);
        }

        #endregion

        protected readonly INetItemDataModel Model;
        private readonly INetConstraintsWrapperDataModel parentModel;

        #region Methods

        /// <summary>
        /// Resets every value and announces the cleared display strings first, so stale results
        /// disappear even when the method returns early.
        /// </summary>
        public void CalculateValues(bool allowOutdatedResult)
        {
            IsImpedanceViolation = false;
            IsDelayViolation = false;
            IsInsertionLossesViolation = false;
            IsReturnLossesViolation = false;
            MaxImpedance = 0;
            MinImpedance = 0;
            ImpedanceDisplayValue = null;
            StartDelay = 0;
            EndDelay = 0;
            OwnDelay = 0;
            DelayDisplayValue = null;
            InsertionLossesDisplayValue = null;
            ReturnLossesDisplayValue = null;
            Status = "Passed";
            OnPropertyChanged(nameof(ImpedanceDisplayValue));
            OnPropertyChanged(nameof(DelayDisplayValue));
            OnPropertyChanged(nameof(InsertionLossesDisplayValue));
            OnPropertyChanged(nameof(ReturnLossesDisplayValue));
            OnPropertyChanged(nameof(Status));

            // && binds tighter than ||. The method therefore returns when there is no result at
            // all, or when the result is outdated and outdated results are not allowed. With
            // allowOutdatedResult true, an outdated result is still shown.
            if (parentModel.ProcessedResult == null || !allowOutdatedResult && parentModel.ProcessedResult.IsOutdated)
            {
                return;
            }

            var impedance = parentModel.GetImpedanceForNetItem(Model);

            if (impedance.Violation != null)
            {
                IsImpedanceViolation = true;
            }

            MaxImpedance = impedance.Max;
            MinImpedance = impedance.Min;
            // A range is shown only when min and max differ by more than 0.01. For example, 48.5
            // and 50.25 give "48.50-50.25Ohm", while 50 and 50 give "50.00Ohm".
            ImpedanceDisplayValue = Math.Abs(MaxImpedance - MinImpedance) > 0.01 ? $"{MinImpedance:0.00}-{MaxImpedance:0.00}Ohm" : $"{MaxImpedance:0.00}Ohm";
            OnPropertyChanged(nameof(ImpedanceDisplayValue));

            var delay = parentModel.GetDelayForNetItem(Model);

            if (delay.Violation)
            {
                IsDelayViolation = true;
            }

            // Multiplying by 1e12 turns seconds into the picoseconds printed below. For example,
            // 1.2e-10 becomes 120.
            StartDelay = delay.Delay.StartDelay * 1e12;
            EndDelay = delay.Delay.EndDelay * 1e12;
            OwnDelay = delay.Delay.OwnDelay * 1e12;
            // Start and end are both shown only when they differ by more than 0.01 ps. For
            // example, own 35, start 100 and end 135 give "35(100-135)ps"; otherwise the text is
            // "35(135)ps".
            DelayDisplayValue = Math.Abs(EndDelay - StartDelay) > 0.01 ? $"{OwnDelay:0}({StartDelay:0}-{EndDelay:0})ps" : $"{OwnDelay:0}({EndDelay:0})ps";
            OnPropertyChanged(nameof(DelayDisplayValue));

            var insertionLosses = parentModel.GetInsertionLossesCheckedResultForNetItem(Model);

            // A null result leaves the display string null and raises no violation for this loss
            // kind.
            if (insertionLosses != null)
            {
                if (insertionLosses.MostDeviatedLossesViolation.HasValue)
                {
                    IsInsertionLossesViolation = true;
                }

                InsertionLossesDisplayValue = $"{insertionLosses.Magnitude:0}dB, {insertionLosses.Frequency:0}GHz";
                OnPropertyChanged(nameof(InsertionLossesDisplayValue));
            }

            var returnLosses = parentModel.GetReturnLossesCheckedResultForNetItem(Model);

            if (returnLosses != null)
            {
                if (returnLosses.MostDeviatedLossesViolation.HasValue)
                {
                    IsReturnLossesViolation = true;
                }

                ReturnLossesDisplayValue = $"{returnLosses.Magnitude:0}dB, {returnLosses.Frequency:0}GHz";
                OnPropertyChanged(nameof(ReturnLossesDisplayValue));
            }

            // Status stays Passed unless one of the four flags was raised above.
            if (IsImpedanceViolation || IsDelayViolation || IsInsertionLossesViolation || IsReturnLossesViolation)
            {
                Status = "Failed";
                OnPropertyChanged(nameof(Status));
            }
        }

        #endregion
    }

    /// <summary>
    /// Adds the upper layer name for via items, which is null when the item has no upper layer. The
    /// cast in HighLayerOrderName relies on the constructor accepting only INetViaItemDataModel.
    /// </summary>
    public class NetVerticalItemViewModel : NetItemViewModel
    {
        public string HighLayerOrderName => ((INetViaItemDataModel)Model).LayerHigh?.Name;
        public NetVerticalItemViewModel(INetViaItemDataModel model, IMessenger messenger, INetConstraintsWrapperDataModel parentModel) : base(model, messenger, parentModel)
        {
        }
    }
}
