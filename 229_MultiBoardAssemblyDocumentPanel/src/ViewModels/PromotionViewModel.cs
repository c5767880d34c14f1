/*
 * Supplies the text shown when a capability is unavailable, choosing the workspace wording when
 * the client product reports the WorkspaceLicensing UI feature and the general wording otherwise.
 */
using System.Windows;
using Melnotro.Controls.Wpf;
using MultiBoardAssembly.DocumentPanel.Properties;

namespace MultiBoardAssembly.DocumentPanel.ViewModels
{
    public class PromotionViewModel : NotifyPropertyChangedBase
    {

        public PromotionViewModel()
        {
        }
        public string CapabilityNotAvailableDescription
        {
            get
            {
                if (DXP.GlobalVars.Client.ProductInfo().SupportsUIFeature("WorkspaceLicensing", false))
                {
                    return Resources.ViewModel_CapabilityNotAvailableDescriptionWorkspace;
                }

                return Resources.ViewModel_CapabilityNotAvailableDescription;
            }
        }
    }
}
