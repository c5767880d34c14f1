using Melnotro.Controls.Wpf;

namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// A row of a task folder: the task's id, who made it, when and its description. Subclasses add
    /// their own fields and copy them too, so an edit can work on a copy and be written back.
    /// </summary>
    public class TaskItem : NotifyPropertyChangedBase
    {
        private string guid;
        private string description;
        private string createdBy;
        private string createdAt;

        public string Guid
        {
            get => guid;
            set => Set(ref guid, value, nameof(Guid));
        }

        public string Description
        {
            get => description;
            set => Set(ref description, value, nameof(Description));
        }

        public string CreatedBy
        {
            get => createdBy;
            set => Set(ref createdBy, value, nameof(CreatedBy));
        }

        public string CreatedAt
        {
            get => createdAt;
            set => Set(ref createdAt, value, nameof(CreatedAt));
        }

        public virtual void CopyFrom(TaskItem sourceItem)
        {
            Guid = sourceItem.Guid;
            Description = sourceItem.Description;
            CreatedBy = sourceItem.CreatedBy;
            CreatedAt = sourceItem.CreatedAt;
        }

        public virtual void CopyTo(TaskItem targetItem)
        {
            targetItem.Guid = Guid;
            targetItem.Description = Description;
            targetItem.CreatedBy = CreatedBy;
            targetItem.CreatedAt = CreatedAt;
        }

        public override string ToString() => $"Guid:{Guid}, Description:{Description}, CreatedBy:{CreatedBy}, CreatedAt:{CreatedAt}";
    }
}
