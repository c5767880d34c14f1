/*
 * View model for the PCB import options, exposing the three import fields for binding. Every
 * getter reads the base's DataObject, and every setter hands the value to the base's Set with the
 * repository and auto-commit flag from the constructor.
 */
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.Services;
using RT_MBA.Notifications;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    /// <summary>
    /// The PCB import options: whether free 3D bodies are imported and the component height
    /// limit.
    /// </summary>
    public class PCBImportOptionsViewModel : MultiboardAssemblyRepositoryViewModel<PCBImportDataObject, IMultiboardAssemblyRepository<PCBImportDataObject>>
    {
        public PCBImportOptionsViewModel(IMBA_NotificationPublisher notificationPublisher,
            IMultiboardAssemblyRepository<PCBImportDataObject> repository, bool autoCommitToRepository)
            : base(repository, autoCommitToRepository)
        {
        }

        public bool ImportFree3DBodies
        {
            get => DataObject.ImportFree3DBodies;
            set => Set(value);
        }

        public bool ImportUseComponentHeightLimit
        {
            get => DataObject.ImportUseComponentHeightLimit;
            set => Set(value);
        }

        /// <summary>
        /// The limit stays editable whatever ImportUseComponentHeightLimit holds, because the two
        /// are independent properties here.
        /// </summary>
        public int ImportComponentHeightLimit
        {
            get => DataObject.ImportComponentHeightLimit;
            set => Set(value);
        }
    }
}
