/*
 * Builds the general configuration form, which holds one section: PCB import options, bound to the
 * PCB import sub-repository of the general-config repository. As in the document configuration
 * form, the base starts empty and SetViewModels installs the section once it is created, then
 * search is turned on.
 */
using MultiBoardAssembly.DocumentPanel.Services;
using RT_MBA.Notifications;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    public class GeneralConfigurationViewModel : FormPanelViewModel
    {
        public GeneralConfigurationViewModel(IMBA_NotificationPublisher notificationPublisher,
                                      IMultiboardAssemblyGeneralConfigRepository repository) :
            base(new MultiboardViewModelBase[] { })
        {
            this.PCBImportOptionsViewModel = new PCBImportOptionsViewModel(notificationPublisher,
                                                                        repository.PCBImportOptionsRepository, true);
            
            SetViewModels(new MultiboardViewModelBase[] { PCBImportOptionsViewModel });
            IsSearchVisible = true;
        }

        public PCBImportOptionsViewModel PCBImportOptionsViewModel { get; }
    }
}
