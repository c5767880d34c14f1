/*
 * Keeps one lazily created comment provider per project, keyed by managed project GUID without
 * regard to case, and tracks which project is current. Connection events from the app service
 * drive the providers: each clears the user cache and then resets or invalidates only providers
 * whose value has already been created. A NotificationHandler is resolved with this service as its
 * argument and registered for server notifications. Providers are built through
 * CommentsProviderFactory the first time their Lazy value is read, so an unused project never gets
 * a provider instance.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.DataProvider.Notifications;
using Autofac;

namespace Melnotro.Comments.DataProvider
{
  /// <summary>
  /// Provide service for comments maintenance.
  /// </summary>
  internal class CommentServiceInternal : ICommentServiceInternal
  {
    #region fields

    private readonly IComponentContext componentContext;
    private readonly IUserManagerService userManagerService;
    private readonly NotificationHandler notificationHandler;
    /// <summary>
    /// Lazy wrappers let the dictionary hold an entry for a project without building its provider,
    /// and let the reset and invalidate loops skip entries that were never used.
    /// </summary>
    private readonly ConcurrentDictionary<string, Lazy<IProjectCommentServiceInternal>> providers;

    #endregion

    #region constructors and destructors

    public CommentServiceInternal(IComponentContext componentContext,
      ICommentAppService commentAppService, IUserManagerService userManagerService)
    {
      this.componentContext = componentContext;
      this.userManagerService = userManagerService;
      providers = new ConcurrentDictionary<string, Lazy<IProjectCommentServiceInternal>>(StringComparer.OrdinalIgnoreCase);

      commentAppService.ServerConnectionChanged += ServerConnectionChangeHandler;
      commentAppService.PortalConnectionChanged += PortalConnectionChangeHandler;
      commentAppService.NotificationServiceConnectionChanged +=
        NotificationServiceConnectionChangedHandler;

      // PositionalParameter(0, this) passes this service as the handler's first constructor
      // argument; the handler must exist before its callback can be registered on the next line.
      notificationHandler =
        this.componentContext.Resolve<NotificationHandler>(new PositionalParameter(0, this));
      commentAppService.RegisterNotificationHandlerForServer(
        notificationHandler.HandleNotification);
    }

    private void PortalConnectionChangeHandler(object sender, ConnectionChangedArgs args)
    {
      userManagerService.ClearCache();
      // Shared-with-me providers are always reset on a portal change, and offline providers are
      // reset only when the portal connection is lost.
      ResetProjectCommentService(resetSharedWithMe: true, resetOffline: !args.IsConnected);
    }

    private void ServerConnectionChangeHandler(object sender, ConnectionChangedArgs args)
    {
      userManagerService.ClearCache();
      // On reconnect every created provider is invalidated; on disconnect only providers that are
      // neither offline nor shared-with-me are reset.
      if (args.IsConnected)
      {
        InvalidateProjectCommentService();
      }
      else
      {
        ResetProjectCommentService(resetSharedWithMe: false, resetOffline: false);
      }
    }

    /// <summary>
    /// Set when the notification service drops, so that only a reconnect after a real loss
    /// invalidates providers; a connect event without a prior loss does nothing.
    /// </summary>
    private bool isNotificationServiceConnectionLost;

    private void NotificationServiceConnectionChangedHandler(
      object sender, ConnectionChangedArgs args)
    {
      if (args.IsConnected)
      {
        if (isNotificationServiceConnectionLost)
        {
          isNotificationServiceConnectionLost = false;
          InvalidateProjectCommentService();
        }
      }
      else
      {
        isNotificationServiceConnectionLost = true;
      }
    }

    public void DestroyProvider(IProjectInfo project)
    {
      // The entry is removed before Cleanup, so a later GetProvider call for the same GUID builds
      // a fresh provider.
      if (providers.TryRemove(project.ManagedProjectGUID, out var projectCommentService))
      {
        projectCommentService.Value.Cleanup();
      }

      if (string.Equals(project.ManagedProjectGUID, CurrentProject?.ManagedProjectGUID))
      {
        // Assigning null goes through the setter, so CurrentProjectChanged is raised with the
        // destroyed project as the old value.
        CurrentProject = null;
      }
    }

    #endregion


    #region event handling

    private IProjectInfo currentProject;

    public event EventHandler<CurrentProjectChangedArgs> CurrentProjectChanged;

    public IProjectInfo CurrentProject
    {
      get => currentProject;
      set
      {
        // The static object.Equals handles null on either side; assigning the same project again
        // raises no event.
        if (Equals(currentProject, value))
        {
          return;
        }

        var oldProject = currentProject;
        currentProject = value;

        RaiseCurrentProjectChanged(new CurrentProjectChangedArgs(oldProject,
          currentProject));
      }
    }

    public IProjectCommentServiceInternal CurrentProvider
    {
      get => GetProvider(currentProject);
    }

    public IProjectCommentServiceInternal GetProvider(IProjectInfo project)
    {
      // A null project or an empty GUID yields null. A new Lazy wrapper is built on every call,
      // but GetOrAdd keeps the first one stored for the GUID, so the factory runs only once per
      // project, when Value is first read.
      return string.IsNullOrEmpty(project?.ManagedProjectGUID)
        ? null
        : providers.GetOrAdd(project.ManagedProjectGUID, DoGetProvider(project)).Value;
    }

    public IProjectCommentServiceInternal GetProvider(string projectGuid)
    {
      if (string.IsNullOrEmpty(projectGuid))
      {
        return null;
      }

      // Unlike the overload taking IProjectInfo, this one only looks up and never adds an entry,
      // returning null for unknown GUIDs.
      return providers.TryGetValue(projectGuid, out var projectCommentService)
        ? projectCommentService.Value
        : null;
    }

    public IProjectCommentServiceInternal GetLoadedProjectCommentService(string managedProjectId)
    {
      if (string.IsNullOrEmpty(managedProjectId))
      {
        return null;
      }

      var hasServiceValue =
        providers.TryGetValue(managedProjectId, out var projectCommentService);
      // Returns the provider only when it reports IsLoaded; an unknown GUID or a provider still
      // loading both give null.
      return hasServiceValue && projectCommentService.Value.IsLoaded
        ? projectCommentService.Value
        : null;
    }

    private Lazy<IProjectCommentServiceInternal> DoGetProvider(
      IProjectInfo project)
    {
      return new Lazy<IProjectCommentServiceInternal>(() =>
        CommentsProviderFactory.CreateProvider(componentContext, project));
    }

    private void RaiseCurrentProjectChanged(CurrentProjectChangedArgs arg)
    {
      CurrentProjectChanged?.Invoke(this, arg);
    }

    private void ResetProjectCommentService(bool resetSharedWithMe, bool resetOffline)
    {
      // Because | binds tighter than &&, the filter is (not offline or resetOffline) and (not
      // shared-with-me or resetSharedWithMe). With both flags false, only online providers that
      // are not shared are reset; with both true, every created provider is.
      foreach (var provider in
               providers.Values.Where(provider =>
                 provider.IsValueCreated &&
                 !provider.Value.ProjectInfo.IsOffline | resetOffline &&
                 !provider.Value.ProjectInfo.IsSharedWithMe | resetSharedWithMe))
      {
        provider.Value.Reset();
      }
    }

    private void InvalidateProjectCommentService()
    {
      // Only created values are touched, so invalidating never forces a provider to be built.
      foreach (var projectCommentService in
               providers.Values.Where(k => k.IsValueCreated))
      {
        projectCommentService.Value.Invalidate();
      }
    }

    #endregion
  }
}
