/*
 * Creates a project's comment provider through the container, choosing the offline provider type
 * when the project is offline and the online type otherwise, and passing the project as the
 * constructor parameter named "project".
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Autofac;

namespace Melnotro.Comments.DataProvider
{
  internal static class CommentsProviderFactory
  {
    public static IProjectCommentServiceInternal CreateProvider(
      IComponentContext componentContext,
      IProjectInfo projectInfo)
    {
      if (projectInfo.IsOffline)
      {
        return componentContext.Resolve<IOfflineProjectCommentsProvider>(
          new NamedParameter("project", projectInfo));
      }

      return componentContext.Resolve<IProjectCommentServiceInternal>(
        new NamedParameter("project", projectInfo));
    }
  }
}
