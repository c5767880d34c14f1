using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.Services;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    /// <summary>
    /// One system colour: its name, whether it is on, and its one or two colours.
    /// </summary>
    public class SystemColorOptionViewModel : MultiboardAssemblyRepositoryViewModel<SystemColorDataObject, IMultiboardAssemblyRepository<SystemColorDataObject>>
    {
        public SystemColorOptionViewModel(IMultiboardAssemblyRepository<SystemColorDataObject> repository, bool autoCommitToRepository)
            : base(repository, autoCommitToRepository)
        {
        }

        public string Name => DataObject.Name;

        public bool IsSingleColor => DataObject.IsSingleColor;

        public bool IsEnabled => DataObject.IsEnabled;

        public bool IsChecked
        {
            get => DataObject.IsChecked;
            set => Set(value);
        }

        public uint Color
        {
            get => DataObject.Color;
            set => Set(value);
        }

        public uint Color2
        {
            get => DataObject.Color2;
            set => Set(value);
        }
    }

    /// <summary>
    /// The system colours of the default primitives, on the global options page: changes wait
    /// for the page's Apply.
    /// </summary>
    public class SystemColorsOptionsCollectionDefaultPrimitivesViewModel : SystemColorsOptionsCollectionViewModel
    {
        public SystemColorsOptionsCollectionDefaultPrimitivesViewModel(RT_MBA.Notifications.IMBA_NotificationPublisher notificationPublisher,
            System.Collections.Generic.IEnumerable<IMultiboardAssemblyRepository<SystemColorDataObject>> repositories)
            : base(notificationPublisher, repositories, false)
        {
        }
    }
}
