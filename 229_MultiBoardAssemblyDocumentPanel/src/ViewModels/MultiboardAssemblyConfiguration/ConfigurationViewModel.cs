/*
 * Builds the document-level configuration form from three option sections: section view, system
 * colors and 3D view. Each section is bound to its own sub-repository of the document repository
 * and gets true as its third argument, while the global page passes false for the 3D section. The
 * base constructor gets an empty array because the sections do not exist yet. SetViewModels
 * installs them once they are built, and search is switched on last.
 */
using MultiBoardAssembly.DocumentPanel.Services;
using RT_MBA.Notifications;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    public class ConfigurationViewModel : FormPanelViewModel
    {
        public ConfigurationViewModel(IMBA_NotificationPublisher notificationPublisher,
                                      IMultiboardAssemblyDocumentRepository repository) :
            base(new MultiboardViewModelBase[] { })
        {
            this.SectionOptionsViewModel = new SectionOptionsViewModel(notificationPublisher, 
                                                                       repository.SectionViewOptionsRepository, true);
            this.SystemColorsOptionsCollectionViewModel = new SystemColorsOptionsCollectionViewModel(notificationPublisher,
                                                                            repository.SystemColorsRepositories, true)
            {
                MinHeight = 190
            };
            this.Document3DOptionsViewModel = new Document3DOptionsViewModel(notificationPublisher, 
                                                                             repository.View3DOptionsRepository, true);

            // Installs the sections in the order the properties were filled above; the
            // constructor's base call could not refer to them.
            SetViewModels(new MultiboardViewModelBase[] { SectionOptionsViewModel,
                                                          SystemColorsOptionsCollectionViewModel,
                                                          Document3DOptionsViewModel });
            IsSearchVisible = true;
        }

        public SectionOptionsViewModel SectionOptionsViewModel { get; }

        public SystemColorsOptionsCollectionViewModel SystemColorsOptionsCollectionViewModel { get; }

        public Document3DOptionsViewModel Document3DOptionsViewModel { get; }
    }
}
