/*
 * Wraps a multiboard STEP file record as a tree node whose caption reads and writes the record's
 * Name. The parameterless constructor leaves the data model null, so Caption needs a record before
 * it is used.
 */
using Melnotro.OptionsPages.Service.Models.MultiboardAssembly;

namespace Melnotro.OptionsPages.Service.ViewModels.MutliboardAssembly
{
    public class MultiboardStepFileViewModel : MultiboardAssemblyTreeItemViewModelBase<MultiboardStepFileData>
    {
        public MultiboardStepFileViewModel(MultiboardStepFileData dataModel) : base(dataModel)
        {
        }

        public MultiboardStepFileViewModel() : base(null)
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
