using Melnotro.LayerStackManager.Implementation.DataModel;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    /// <summary>
    /// What a corrector works on: the data model being edited and its stackup.
    /// </summary>
    public class StackupEntityCorrectorContext
    {
        public StackupEntityCorrectorContext(StackupDataModel stackupDataModel)
        {
            StackupDataModel = stackupDataModel;
        }

        public StackupDataModel StackupDataModel { get; }

        public IStackup Stackup => StackupDataModel.Stackup;
    }
}
