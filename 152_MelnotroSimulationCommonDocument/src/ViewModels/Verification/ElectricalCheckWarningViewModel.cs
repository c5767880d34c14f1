/*
 * Presents one electrical-check warning with its check type, its count and a cached display text
 * for that type. Its one command shows the warning's messages under the electrical-rule-check
 * section. It picks the global-parameters editor callback for global parameter errors and the
 * component editor callback for every other type.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Verification;
using Melnotro.Simulation.Common.DocumentViews.Properties;
using System.Windows.Input;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Verification
{
    public class ElectricalCheckWarningViewModel : NotifyPropertyChangedBase
    {
        private readonly ElectricalCheckWarning model;

        private string warningType;
        private ICommand navigateToWarningCommand;

        public ElectricalCheckWarningViewModel(ElectricalCheckWarning model)
        {
            this.model = model;
        }
        public string WarningType => warningType ??= EnumHelper.GetDisplayValue(model.CheckType);

        public ElectricalCheckType CheckType => model.CheckType;

        public int WarningCount => model.Count;

        public ICommand NavigateToWarningCommand
        {
            get
            {
                return navigateToWarningCommand ??= new SimpleCommand(NavigateToWarning);
            }
        }

        private void NavigateToWarning()
        {
            string section = Resources.VerificationStep_Section_ElectricalRuleCheck;
            string callbackName = CheckType == ElectricalCheckType.GlobalParamErrors
                ? "SIM:EditGlobalParameters"
                : "SIM:EditComponent";
            // Unlike the component warning, nothing is sent to a module here; only the messages
            // are shown.
            Messenger.ShowMessages(model.SchDocument, section, callbackName, model.Messages, true);
        }
    }
}
