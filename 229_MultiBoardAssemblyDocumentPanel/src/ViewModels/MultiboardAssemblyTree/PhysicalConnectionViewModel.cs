/*
 * Tree item for a physical connection, captioned with its designator and net name, or "No Net"
 * when the net name is null or empty. The caption is computed on every read. UpdateObjectState
 * therefore only refreshes the designator from the core model and raises the caption change; the
 * net name is not copied here.
 */
using MultiBoardAssembly.DocumentPanel.Contracts;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyTree;
using RT_MBA.DataModel;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyTree
{
    public class PhysicalConnectionViewModel : AssemblyTreeItemViewModelBase
    {
        private PhysicalConnectionDataObject physicalConnectionDataModel;

        public PhysicalConnectionViewModel(IAssemblyTreeViewModel parentTreeViewModel, Melnotro.Designer.MultiBoardAssembly.Contracts.IDataObject dataModel):
                base(parentTreeViewModel, dataModel)
        {
            this.physicalConnectionDataModel = dataModel as PhysicalConnectionDataObject;
        }

        private string GetNetName()
        {
            // For example, designator "W3" with an empty net name gives the caption "W3 (No Net)".
            return string.IsNullOrEmpty(this.physicalConnectionDataModel.NetName) ? 
                "No Net" : this.physicalConnectionDataModel.NetName;
        }

        public override string Caption => this.physicalConnectionDataModel.Designator + " (" + GetNetName() + ")";
        
        public override void UpdateObjectState(IMBA_CoreObjectDataModel source)
        {
            base.UpdateObjectState(source);

            var srcPhysicalConnection = source as IMBA_PhysicalConnectionDataModel;
                        
            // The source is expected to be an IMBA_PhysicalConnectionDataModel; any other type
            // leaves the cast null and this call throws.
            this.physicalConnectionDataModel.Designator = srcPhysicalConnection.GetECOProperties().GetDesignator();
            OnPropertyChanged(nameof(Caption));
        }
    }
}
