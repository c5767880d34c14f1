/*
 * Binding wrapper over a DefValueString. Each setter writes straight to the model and then raises
 * PropertyChanged for that property, even when the value has not changed. The view model holds no
 * state of its own beyond the model reference.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class DefValueStringViewModel : NotifyPropertyChangedBase
    {
        private readonly DefValueString model;

        public DefValueStringViewModel(DefValueString model)
        {
            this.model = model;
        }

        public string Value
        {
            get => model.Value;
            set
            {
                model.Value = value;
                OnPropertyChanged(nameof(Value));
            }
        }

        public string DefaultValue
        {
            get => model.DefaultValue;
            set
            {
                model.DefaultValue = value;
                OnPropertyChanged(nameof(DefaultValue));
            }
        }
    }
}
