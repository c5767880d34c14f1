/*
 * View model for the 3D view options. ProjectionType reads the data object held by the repository
 * view model base, and setting it passes the value to the base's Set. The base receives the
 * repository and the auto-commit flag given to the constructor.
 */
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.Services;
using RT_MBA.Notifications;
using RT_MBA.Types;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    /// <summary>
    /// The 3D view options: the projection of the view.
    /// </summary>
    public class Document3DOptionsViewModel : MultiboardAssemblyRepositoryViewModel<View3DOptionsDataObject, IMultiboardAssemblyRepository<View3DOptionsDataObject>>
    {
        public Document3DOptionsViewModel(IMBA_NotificationPublisher notificationPublisher,
            IMultiboardAssemblyRepository<View3DOptionsDataObject> repository, bool autoCommitToRepository)
            : base(repository, autoCommitToRepository)
        {
        }

        public TMBAProjectionType ProjectionType
        {
            get => DataObject.ProjectionType;
            set => Set(value);
        }
    }
}
