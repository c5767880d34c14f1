/*
 * Wraps a multiboard assembly data record as a tree node whose caption reads and writes the
 * record's Name, raising a change notification whenever the caption is set.
 */
using Melnotro.Controls.Wpf;
using Melnotro.OptionsPages.Service.Models.MultiboardAssembly;

namespace Melnotro.OptionsPages.Service.ViewModels.MutliboardAssembly
{
    public class MultiboardAssemblyViewModel : MultiboardAssemblyTreeItemViewModelBase<MultiboardAssemblyData>
    {
        public MultiboardAssemblyViewModel(MultiboardAssemblyData dataModel) : base(dataModel)
        {
        }

        public override string Caption
        {
            get => DataModel.Name;
            set
            {
                DataModel.Name = value;
                OnPropertyChanged(nameof(Caption));
            }
        }
    }
}
