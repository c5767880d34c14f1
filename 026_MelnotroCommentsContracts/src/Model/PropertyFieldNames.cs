/*
 * Collects the string keys that name annotation properties, so that code reading or writing a
 * property uses one shared spelling.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public static class PropertyFieldNames
    {
        /// <summary>
        /// This key differs from its member name: the stored text is "Type", not "AnchorType".
        /// </summary>
        public const string AnchorType = "Type";
        /// <summary>
        /// Most keys use nameof, so each key's text equals its member name, and renaming the member
        /// changes the stored key.
        /// </summary>
        public const string PageId = nameof(PageId);
        public const string ThreadAssignee = nameof(ThreadAssignee);
        public const string TaskAssignee = nameof(TaskAssignee);
        public const string Client = nameof(Client);
        public const string Data = nameof(Data);
        public const string DocumentName = nameof(DocumentName);
        public const string DocumentType = nameof(DocumentType);
        public const string DocumentUniqueID = nameof(DocumentUniqueID);
        public const string EntityId = nameof(EntityId);
        public const string HasOriginalStateScreenshot = nameof(HasOriginalStateScreenshot);
        public const string Status = nameof(Status);
        public const string Priority = nameof(Priority);
        public const string IssueType = nameof(IssueType);
        public const string ThreadId = nameof(ThreadId);
        /// <summary>
        /// This key is written as a literal equal to its member name, so unlike the nameof keys it
        /// keeps its text if the member is renamed.
        /// </summary>
        public const string IsCreatedFromLwTasksDashboard = "IsCreatedFromLwTasksDashboard";

        public const string Drawing = nameof(Drawing);
        public const string Name = nameof(Name);
        public const string Description = nameof(Description);
        public const string Summary = nameof(Summary);
        public const string Hrid = nameof(Hrid);
        public const string IssueKey = nameof(IssueKey);
        public const string Url = nameof(Url);
        public const string AssignedTo = nameof(AssignedTo);
    }
}
