using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid
{
    /// <summary>
    /// The model information of a found part (its certified models), busy while it is fetched.
    /// </summary>
    public class ModelInfoViewModel : NotifyPropertyChangedBase
    {
        private ModelInfo modelInfo;
        private bool isBusy;

        public ModelInfo ModelInfo
        {
            get => modelInfo;
            private set => Set(ref modelInfo, value);
        }

        public bool IsBusy
        {
            get => isBusy;
            set => Set(ref isBusy, value);
        }

        public void SetModelInfo(ModelInfo info)
        {
            ModelInfo = info;
        }
    }
}
