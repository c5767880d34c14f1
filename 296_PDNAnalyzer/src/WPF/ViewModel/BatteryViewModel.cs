/*
 * Shows a battery source in the network view: the value column holds the configured voltage, and
 * the result column holds the actual output current once a source result exists.
 */
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.WPF.Dialogs;
using PDNAnalyzer.Data;
using PDNAnalyzer.Source_Code.Simulate_Method;
using PDNAnalyzer.Source_Code.Circuit;
using PDNAnalyzer.Common;

namespace PDNAnalyzer.WPF.ViewModel
{
    public class BatteryViewModel : PowerGroundElementViewModel
    {
        #region Properties

        public BatterySourceModel BatteryModel
        {
            get
            {
                // Null when Model is not a BatterySourceModel, and the overrides below use it
                // without a check.
                return this.Model as BatterySourceModel;
            }
        }
        #endregion
    

        public override void SetStateFromModel()
        {
            base.SetStateFromModel();
            ElementValue = StringUtils.ToEngineerVoltageString(BatteryModel.VoltageParameter);
        }

        protected override void UpdateElementResult(CompPinResult modelResult)
        {
            base.UpdateElementResult(modelResult);
            // Other result types leave whatever the base class set.
            if (modelResult is SourceResult)
                ElementResult = StringUtils.ToEngineerCurrentString(((SourceResult)modelResult).ActualOutputCurrent);
        }
    }
}
