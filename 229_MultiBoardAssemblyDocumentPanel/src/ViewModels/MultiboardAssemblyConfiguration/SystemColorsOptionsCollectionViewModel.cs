/*
 * Lists one view model per system colour repository, and rebuilds that list when the notification
 * publisher reports a section view update. Each child view model is created through
 * CreateViewModel with its repository and the auto-commit setting, which defaults to true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.Properties;
using MultiBoardAssembly.DocumentPanel.Services;
using RT_MBA.Notifications;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration;

public class SystemColorsOptionsCollectionViewModel : ItemsCollectionViewModel<SystemColorOptionViewModel>, IMBA_NotificationSubscriber
{
    private readonly IEnumerable<IMultiboardAssemblyRepository<SystemColorDataObject>> repositories;

    protected bool AutoCommitToRepository { get; }

    public string Name { get; } = Resources.ViewConfiguration_PropertiesGroupSystemColors;

    public SystemColorsOptionsCollectionViewModel(IMBA_NotificationPublisher notificationPuslisher, IEnumerable<IMultiboardAssemblyRepository<SystemColorDataObject>> repositories, bool autoCommitToRepository = true)
    {
        this.repositories = repositories;
        AutoCommitToRepository = autoCommitToRepository;

        // When no publisher is passed, no subscription happens, so Reload then runs only when
        // called directly.
        notificationPuslisher?.Subscribe(this);
    }

    public override void Reload()
    {
        SetViewModels(repositories.Select(c => CreateViewModel(() => new SystemColorOptionViewModel(c, AutoCommitToRepository))));
    }

    public void ReceiveNotification([In][MarshalAs(UnmanagedType.Interface)] IMBA_Notification argNotification)
    {
        // Every other notification kind is ignored.
        if (argNotification.GetKind() == TMBA_NotificationKind.nkUpdateSectionView)
            Reload();
    }
}
