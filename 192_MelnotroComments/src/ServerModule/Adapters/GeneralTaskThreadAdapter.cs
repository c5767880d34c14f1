/*
 * Adapts general task threads, adding only a Clone that copies the model and keeps the services.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters;

internal class GeneralTaskThreadAdapter : CommentThreadAdapter<GeneralTaskThread>,
    ICommentThread
{
    public GeneralTaskThreadAdapter(GeneralTaskThread adapterObject,
        IProjectInfo projectInfo,
        IUserManagerService userManagerService) : base(adapterObject, projectInfo, userManagerService)
    {
    }

    public override ICommentThread Clone()
    {
        // The clone wraps a copy of the model, not the same instance.
        return new GeneralTaskThreadAdapter((GeneralTaskThread)AdaptedObject.Clone(), ProjectInfo, UserManagerService);
    }
}
