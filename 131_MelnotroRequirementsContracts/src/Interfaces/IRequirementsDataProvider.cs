namespace Melnotro.Requirements.Contracts.Interfaces
{
    using Melnotro.Requirements.Contracts.ID;
    using Melnotro.Requirements.Contracts.Models;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// This Interface defines required behaviors for Driver Services.
    /// </summary>
    public interface IRequirementsDataProvider
    {
        /// <summary>
        /// Occurs when requirements changed.
        /// </summary>
        event System.EventHandler<Events.RequirementsChangedArgs> RequirementsLinkChanged;

        /// <summary>
        /// Occurs when requirement threads changed.
        /// </summary>
        event System.EventHandler<Events.RequirementThreadsChangedArgs> RequirementThreadsChanged;

        /// <summary>
        /// Occurs when requirement verification changed.
        /// </summary>
        event System.EventHandler<Events.RequirementVerificationChangedArgs> RequirementVerificationChanged;

        /// <summary>
        /// Called when requirements changed.
        /// </summary>
        /// <param name="id">The id.</param>
        void OnRequirementsChanged(RequirementID id);

        /// <summary>
        /// Called when requirement threads changed.
        /// </summary>
        /// <param name="ids">The ids.</param>
        void OnRequirementThreadsChanged(RequirementID[] ids);

        /// <summary>
        /// Links a requirement block.
        /// </summary>
        void LinkRequirementBlock();


        /// <summary>
        /// Launches the requirements application.
        /// </summary>
        void OpenRequirementApp();

        /// <summary>
        /// Releases whatever the provider holds; no return value reports success or failure.
        /// </summary>
        void Cleanup();



        /// <summary>
        /// The returned RequirementBlockModel always has a non-null Items list, even when no
        /// requirements are linked.
        /// </summary>
        Task<RequirementBlockModel> GetLinkedRequirements();

        Task UnLinkRequirementBlock();

        void PlaceRequirementComment(RequirementItemModel model);

        void CreateRequirementTask(RequirementItemModel model, string assigneeId, string assignTaskComment);

        RequirementItemModel GetRequirementsItem(string argItemID);

        RequirementItemModel GetRequirementsItemToPlace();

        /// <summary>
        /// Awaitable form of SetStatusSync below; both take the same arguments and return a
        /// RequirementItemModel.
        /// </summary>
        Task<RequirementItemModel> SetStatusAsync(RequirementID requirementId, RequirementVerificationItemModel verificationItem);

        /// <summary>
        /// Blocking form of SetStatusAsync above.
        /// </summary>
        RequirementItemModel SetStatusSync(RequirementID requirementId, RequirementVerificationItemModel verificationItem);

        Task<List<UserProfileInfo>> SearchUsers(string query);

        /// <summary>
        /// Entries carry AnnotationID values that can be passed to ShowCommentThread; IsTask on
        /// each entry tells task threads from plain comments.
        /// </summary>
        IEnumerable<CommentThreadInfo> GetWhereUsed(RequirementID id);

        void ShowCommentThread(AnnotationID id);
    }
}
