/*
 * Wraps one pin of a load for display and editing. It holds the pin's current load in amps and an
 * enabled flag, both of which raise change notifications when set. Identity and naming come
 * straight from the underlying pin model on every read.
 */
using Melnotro.Data.Dimensional;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.UI.Infrastructure.ViewModels;

namespace PDNAnalyzer.UI.ViewModels
{
    public class LoadPinViewModel : ViewModelBase
    {
        private readonly IPinDataModel pinDataModel;
        private ElectricCurrentValue load;
        private bool enabled;

        public LoadPinViewModel(IPinDataModel pinDataModel, double currentLoad, bool enabled, IMessenger messenger)
            : base(messenger)
        {
            this.pinDataModel = pinDataModel;
            this.Enabled = enabled;
            // The given number is taken as amps.
            this.Load = new ElectricCurrentValue(currentLoad, ElectricCurrentUnit.Amp);
        }

        public IPinDataModel Model => this.pinDataModel;

        public string Id => this.Model.Id;

        public ElectricCurrentValue Load
        {
            get { return this.load; }
            set { this.Set(ref this.load, value, "Load"); }
        }
        public bool Enabled
        {
            get { return this.enabled; }
            set { this.Set(ref this.enabled, value, "Enabled"); }
        }

        /// <summary>
        /// Combines the designator with the pin name in parentheses. For example, designator U1 and
        /// pin name VCC give "U1 (VCC)".
        /// </summary>
        public string Name => this.pinDataModel.Designator + " (" + this.pinDataModel.Name + ")";

        /// <summary>
        /// Null when the pin has no net.
        /// </summary>
        public string NetName => this.pinDataModel.Net?.Name;

        public string Designator => Model.Designator;

        public override string ToString()
        {
            return $"{this.Designator} Load:{this.Load} Enabled:{this.Enabled}";
        }
    }
}
