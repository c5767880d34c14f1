/*
 * Shows a current load in the network view: the value column holds the configured load current,
 * and the result column holds the actual voltage once a load result exists.
 */
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.Common;

namespace PDNAnalyzer.WPF.ViewModel
{
    public class CurrentLoadViewModel : PowerGroundElementViewModel
    {
        #region Properties
        public CurrentLoadModel CurrentModel
        {
            get
            {
                // Null for any other model type; the overrides use it without a check.
                return this.Model as CurrentLoadModel;
            }
        }
        #endregion


        public override void SetStateFromModel()
        {
            base.SetStateFromModel();
            ElementValue = StringUtils.ToEngineerCurrentString(CurrentModel.LoadCurrentParameter);
        }

        protected override void UpdateElementResult(CompPinResult modelResult)
        {
            base.UpdateElementResult(modelResult);
            if (modelResult is LoadResult)
                ElementResult = StringUtils.ToEngineerVoltageString(((LoadResult)modelResult).ActualVoltage);
        }
    }
}
