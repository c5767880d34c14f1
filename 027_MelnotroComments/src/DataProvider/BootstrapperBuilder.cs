/*
 * Registers the comment data-provider types with an Autofac container: the comment service as one
 * shared instance, the online and offline project providers as a new instance per resolve, and the
 * notification handler as its own type.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.DataProvider.Notifications;
using Autofac;

namespace Melnotro.Comments.DataProvider
{
  public class BootstrapperBuilder
  {
    public static void Register(ContainerBuilder builder)
    {
      builder.RegisterType<CommentServiceInternal>()
        .As<ICommentServiceInternal>().SingleInstance();

      builder.RegisterType<ProjectCommentsProvider>()
        .As<IProjectCommentServiceInternal>();

      builder.RegisterType<OfflineProjectCommentsProvider>()
        .As<IOfflineProjectCommentsProvider>();

      builder.RegisterType<NotificationHandler>();
    }
  }
}
