using System;
using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.Contracts.LwTasks.Enum;

namespace Melnotro.Sdk.DxpAppServer.Contracts.LwTasks
{
    /// <summary>A light-weight task of a project (a general task, or the task of a comment thread).</summary>
    public class LwTaskModel
    {
        public string Guid { get; set; }
        public string Hrid { get; set; }
        public string ThreadGuid { get; set; }
        public string MainEntityGuid { get; set; }
        public LwTaskEntityType MainEntityType { get; set; }
        public int TaskNumber { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public LwTaskStatus Status { get; set; }
        public LwTaskPriority Priority { get; set; }
        public LwTaskUserModel Assignee { get; set; }
        public DateTime CreatedAt { get; set; }
        public LwTaskUserModel CreatedBy { get; set; }
        public DateTime LastModifiedAt { get; set; }
        public LwTaskUserModel LastModifiedBy { get; set; }
        public List<LwTaskParameterModel> Parameters { get; set; }
    }

    /// <summary>A task's parameter.</summary>
    public class LwTaskParameterModel
    {
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }
    }

    /// <summary>A task with its messages.</summary>
    public class LwTaskWithMessagesModel
    {
        public LwTaskModel Task { get; set; }
        public List<LwTaskMessageModel> Messages { get; set; }
    }

    /// <summary>A message of a task (a user's reply or the system's).</summary>
    public class LwTaskMessageModel
    {
        public string Guid { get; set; }
        public string Text { get; set; }
        public LwTaskMessageType MessageType { get; set; }
        public LwTaskMessageMetadataModel Metadata { get; set; }
        public DateTime CreatedAt { get; set; }
        public LwTaskUserModel CreatedBy { get; set; }
        public DateTime LastModifiedAt { get; set; }
        public LwTaskUserModel LastModifiedBy { get; set; }
    }

    /// <summary>A message's mentions, images, design screenshot and commit.</summary>
    public class LwTaskMessageMetadataModel
    {
        public List<LwTaskMentionModel> Mentions { get; set; }
        public List<LwTaskImageModel> Images { get; set; }
        public string OriginalDesignScreenshot { get; set; }
        public LwTaskMessageCommit Commit { get; set; }
    }

    /// <summary>The commit a message names.</summary>
    public class LwTaskMessageCommit
    {
        public string ProjectGuid { get; set; }
        public string Revision { get; set; }
        public string Author { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>An image of a message.</summary>
    public class LwTaskImageModel
    {
        public string Guid { get; set; }
        public string Url { get; set; }
        public string PreviewUrl { get; set; }
    }

    /// <summary>A mention of a user or group in a message.</summary>
    public class LwTaskMentionModel
    {
        public LwTaskMentionType MentionType { get; set; }
        public LwTaskUserModel User { get; set; }
        public LwTaskMentionGroupModel Group { get; set; }
        public string DisplayText { get; set; }
        public string OriginalText { get; set; }
        public bool IsMasked { get; set; }
    }

    /// <summary>A mentioned group.</summary>
    public class LwTaskMentionGroupModel
    {
        public string Id { get; set; }
    }

    /// <summary>A user as the tasks service names one.</summary>
    public class LwTaskUserModel
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string AvatarUrl { get; set; }
        public bool IsGlobal { get; set; }
        public bool IsMasked { get; set; }
    }

    /// <summary>A project's task statuses and priorities.</summary>
    public class LwTasksMetaInfo
    {
        public List<LwTasksListItemInfo> Statuses { get; set; }
        public List<LwTasksListItemInfo> Priorities { get; set; }
    }

    /// <summary>A status or priority: its key, name and place.</summary>
    public class LwTasksListItemInfo
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
    }
}
