/*
 * Turns a stored comment into the inline runs a WPF view shows, and holds the state used to edit
 * it. The constructor connects the attachment and mention managers to the comment service and the
 * parent thread, then builds the inlines from the structured content. LoadMentions() can later
 * rebuild those inlines from the plain text once user and group names have been fetched.
 * LoadMentions(string) and GetMentionsChanges work with the mention manager during editing.
 * Entering edit mode copies the plain text into the mention manager, and SetEditedDataToModel
 * writes the manager's content back into the comment.
 */
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Controls;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Comments.UI.Utilities;
using Melnotro.Comments.UI.ViewModels;
using Melnotro.Controls.Wpf;
using Autofac;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Documents;

namespace Melnotro.Comments.UI.Models;

public class CommentViewModel : CommentObjectBaseViewModel
{
    /// <summary>
    /// The wrapped comment; every text, date and mention property reads from it, and
    /// SetEditedDataToModel is the only member here that changes its content.
    /// </summary>
    private readonly Comment data;
    private bool hasMentions;
    private bool isEditMode;

    public LineLimit CommentLineLimit { get; } = LineLimit.DefaultEnabled;
    public LineLimit TaskDescriptionLineLimit { get; } = LineLimit.DefaultDisabled;
    /// <summary>
    /// Display inlines made of plain runs, hyperlinks and highlighted mention runs; LoadContent
    /// fills it and LoadMentions() clears and refills it.
    /// </summary>
    public ObservableCollectionEx<Inline> CommentTextWithMentions { get; } = new ObservableCollectionEx<Inline>();

    public CommentViewModel(Comment data,
        IProjectCommentServiceInternal projectCommentService,
        CommentThreadViewModel parent,
        IComponentContext container,
        IUserManagerService userManagerService,
        AttachmentManagerViewModel commentAttachmentManager)
        : base(container, userManagerService, projectCommentService)
    {
        this.data = data;
        CommentThread = parent;
        CommentAttachmentManager = commentAttachmentManager;
        CommentAttachmentManager.SetCommentsProvider(projectCommentService);
        // The attachment manager targets the parent thread's data, not this comment's.
        CommentAttachmentManager.SetTarget(CommentThread.GetData());
        MemberMentionManager = container.Resolve<MemberMentionManagerViewModel>();
        MemberMentionManager.SetCommentsProvider(projectCommentService);
        // Fills CommentTextWithMentions once at construction from the comment's paragraph blocks.
        LoadContent();
    }

    #region Text loading

    private void LoadContent()
    {
        // Flattens every paragraph's child blocks into one sequence, so no separator inline is
        // added between paragraphs.
        var allContentBlocks = data.Content.GetItems<ParagraphContentBlockModel>().SelectMany(p => p.Content.GetItems());
        foreach (var contentBlockModel in allContentBlocks)
        {
            if (contentBlockModel is TextContentBlockModel txtContentBlockModel)
            {
                AddInline(txtContentBlockModel.Text);
            }
            else if (contentBlockModel is MentionContentBlockModel mentionContentBlockModel)
            {
                // Mentions that are not inline add nothing here; LoadMentions() later finds them
                // in the plain text.
                if (mentionContentBlockModel.Inline)
                {
                    // A masked user shows the masked alias resource; otherwise the display name is
                    // used, falling back to the original text when the name is null.
                    var initialText = mentionContentBlockModel.IsMasked
                        ? Properties.Resources.MaskedUserAlias
                        : mentionContentBlockModel.DisplayName ?? mentionContentBlockModel.OriginalText;
                    var displayName = FormatMentionDisplayName(initialText);
                    AddHighlighted(displayName);
                    HasMentions = true;
                }
            }
        }
    }

    private string FormatMentionDisplayName(string mentionText)
    {
        // Strips any leading @ characters before adding a single one, so "@@ann" and "ann" both
        // become "@ann".
        return "@" + mentionText.TrimStart('@');
    }

    #endregion

    #region Author info loading

    protected override Task<UserProfileViewModel> LoadAuthorUserInfo(System.Threading.CancellationToken cancelToken)
    {
        // Passes null user info when data is null and leaves the lookup itself to the base class
        // LoadUserInfoAsync.
        return LoadUserInfoAsync(cancelToken,
            data?.CreatedByUserInfo);
    }

    protected override Task<UserProfileViewModel> LoadModifiedbyUserInfo(System.Threading.CancellationToken cancelToken)
    {
        return LoadUserInfoAsync(cancelToken,
            data?.ModifiedByUserInfo);
    }

    #endregion

    #region Properties

    public CommentThreadViewModel CommentThread { get; }
    public AttachmentManagerViewModel CommentAttachmentManager { get; }

    public CommentID Id { get { return data.Id; } }

    public string TaskDescription
    {
        get
        {
            // Reads the Description property, giving an empty string when GetValue returns null.
            return data.Properties.GetValue("Description")?.ToString() ?? string.Empty;
        }
    }

    public bool HasMentions
    {
        get => hasMentions; set => Set(ref hasMentions, value);
    }

    public bool IsEdited
    {
        get
        {
            // True only when a modification time exists and is later than the creation time; equal
            // timestamps count as unedited.
            return data?.ModifiedAt != null && data.ModifiedAt > data?.CreatedAt;
        }
    }

    /// <summary>
    /// Rebuilds the inlines from the plain text when some mentions are not display-ready or not
    /// inline. Because this is async void, callers cannot await it; a failed lookup leaves the
    /// text as LoadContent built it.
    /// </summary>
    public async void LoadMentions()
    {
        if (!IsComments20Supported)
            return;
        // Only mentions that are not display-ready or not inline need a lookup; when there are
        // none, the inlines from LoadContent stay as they are.
        var textMentions = data.GetMentions().Where(m => !m.IsDisplayReady || !m.Inline).ToList();
        if (textMentions.Count == 0)
            return;
        var mentions = new List<TextMentionModel>();
        var path = new List<Task<IEnumerable<TextMentionModel>>>();
        // Entries with an empty or null GUID are skipped, and masked users are not looked up at
        // all.
        string[] groupIds = textMentions.Where(m => m.Type == TrusteeType.Group && !CommonHelper.IsNullOrEmptyGuid(m.Id))
            .Select(m => m.Id).ToArray();
        string[] userIds = textMentions.Where(m => m.Type == TrusteeType.User && !CommonHelper.IsNullOrEmptyGuid(m.Id) && !m.IsMasked)
            .Select(m => m.Id).ToArray();
        // Both lookups run on the thread pool in parallel; Task.Run unwraps the async lambdas, so
        // the list holds the inner result tasks.
        var usersTask = Task.Run(() => GetUserMentions(userIds));
        var groupsTask = Task.Run(() => GetGroupMentions(groupIds));
        path.Add(usersTask);
        path.Add(groupsTask);
        try
        {
            await Task.WhenAll(path);
        }
        catch (Exception)
        {
            // Keeps the text built by LoadContent when a lookup fails.
            return;
        }
        // Reading Result does not block here, because WhenAll has already completed both tasks.
        mentions.AddRange(usersTask.Result);
        mentions.AddRange(groupsTask.Result);
        //formatting
        CommentTextWithMentions.Clear();
        var lastProcessedIndex = 0;
        // Walks the mentions in start-index order, copying the text between them as ordinary
        // inlines and replacing each matched span with its highlighted display string. For "hi
        // @ann ok" with a mention at 3 of length 4, it adds "hi ", then the highlighted name,
        // moves to index 7 and finally adds " ok".
        foreach (var mention in mentions.OrderBy(i => i.StartIndex))
        {
            if (lastProcessedIndex < mention.StartIndex)
            {
                var offset = mention.StartIndex - lastProcessedIndex;
                var inlineText = CommentText.Substring(lastProcessedIndex, offset);
                AddInline(inlineText);
                lastProcessedIndex += offset;
            }
            AddHighlighted(mention.ReplaceString);
            // Advances by the length of the original match, not the replacement, because the
            // indices refer to CommentText.
            lastProcessedIndex += mention.OriginalString.Length;
        }
        if (lastProcessedIndex < CommentText.Length)
        {
            var inlineText = CommentText.Substring(lastProcessedIndex);
            AddInline(inlineText);
        }
        // Set because at least one mention needed formatting to get this far.
        HasMentions = true;

        async Task<IEnumerable<TextMentionModel>> GetUserMentions(string[] userIds)
        {
            var mentions = new List<TextMentionModel>();
            if (userIds.Any())
            {
                var users = await UserManagerService.GetUsersInfoByID(userIds, ProjectCommentService.ProjectInfo);

                foreach (var user in users)
                {
                    // Matches either the user name or the email address after an @; both are
                    // escaped so that their characters are taken literally.
                    var pattern = new StringBuilder($"(@{Regex.Escape(user.UserName)})");
                    if (!string.IsNullOrEmpty(user.EmailAddress))
                        pattern.Append($"|(@{Regex.Escape(user.EmailAddress)})");

                    // The lookarounds require whitespace or a text boundary on both sides and
                    // reject a leading { or a trailing }, which keeps braced group placeholders
                    // out. In "hi @ann." the trailing period prevents a match.
                    var re = new Regex($@"(?<!{{)(?<=^|\s)({pattern})(?=$|\s)(?!}})");
                    foreach (Match userMatch in re.Matches(CommentText))
                    {
                        // A match already recorded at the same index, such as one from another
                        // user with the same name, is skipped so that each span is replaced only
                        // once.
                        if (mentions.Any(m => m.StartIndex == userMatch.Index)) continue;

                        mentions.Add(new TextMentionModel()
                        {
                            MentionType = TrusteeType.User,
                            OriginalString = $"{userMatch.Groups[0]}",
                            ReplaceString = "@" + Utils.GetUserNameDisplayString(user),
                            StartIndex = userMatch.Index,
                            Length = userMatch.Length
                        });
                    }
                }
            }
            return mentions;
        }

        async Task<IEnumerable<TextMentionModel>> GetGroupMentions(string[] groupIds)
        {
            var mentions = new List<TextMentionModel>();
            if (groupIds.Any())
            {
                var groups = await UserManagerService.GetGroupsInfoByID(groupIds, ProjectCommentService.ProjectInfo);

                foreach (var group in groups)
                {
                    // Groups are found only in the braced form {@name}; group 1 captures the name,
                    // so "{@dev}" is replaced by "@dev".
                    var pattern = new Regex(@"{@(" + Regex.Escape(group.MemberName) + ")}");
                    foreach (Match groupMatch in pattern.Matches(CommentText))
                    {
                        mentions.Add(new TextMentionModel()
                        {
                            MentionType = TrusteeType.Group,
                            OriginalString = $"{groupMatch.Groups[0]}",
                            ReplaceString = $"@{groupMatch.Groups[1]}",
                            StartIndex = groupMatch.Index,
                            Length = groupMatch.Length
                        });
                    }
                }
            }
            return mentions;
        }
    }

    /// <summary>
    /// Seeds the mention manager for editing from the comment's stored user and group IDs, plus the
    /// assignee as an extra user. The hash sets drop duplicates. InsertedMentions is cleared first,
    /// even when the feature is unsupported.
    /// </summary>
    internal void LoadMentions(string assigneeID)
    {
        MemberMentionManager.InsertedMentions.Clear();
        if (!IsComments20Supported)
            return;
        var userMentions = new HashSet<string>();
        var groupMentions = new HashSet<string>();
        if (data.GetMentions().Any())
        {
            userMentions = new HashSet<string>(data.GetMentions().Where(m => m.Type == TrusteeType.User).Select(m => m.Id));
            groupMentions = new HashSet<string>(data.GetMentions().Where(m => m.Type == TrusteeType.Group).Select(m => m.Id));
        }
        if (!string.IsNullOrEmpty(assigneeID))
        {
            userMentions.Add(assigneeID);
        }
        MemberMentionManager.LoadMentionedUsers(userMentions);
        MemberMentionManager.LoadMentionedGroups(groupMentions);
    }

    /// <summary>
    /// Compares stored mentions with the manager's current ones by GUID using
    /// CommonHelper.SameText, producing remove entries for mentions that are gone and add entries
    /// for new ones.
    /// </summary>
    internal IEnumerable<Mention> GetMentionsChanges()
    {
        if (!IsComments20Supported)
            return Enumerable.Empty<Mention>();
        var changes = new List<Mention>();
        var originalMentions = data.GetMentions();
        var actualMentions = MemberMentionManager.GetAddedMentions();
        if (originalMentions.Any())
        {
            //removed mentions
            var removedMentions = originalMentions.Where(m => !actualMentions.Any(i => CommonHelper.SameText(i.MentionGuid, m.Id)))
            .Select(m => new Mention()
            {
                OriginalString = m.OriginalText,
                MentionGuid = m.Id,
                MentionType = m.Type,
                OperationType = "remove",
            });
            changes.AddRange(removedMentions);
            //added mentions
            var addedMentions = actualMentions.Where(m => !originalMentions.Any(i => CommonHelper.SameText(i.Id, m.MentionGuid)))
            .Select(m => new Mention()
            {
                OriginalString = m.OriginalString,
                MentionGuid = m.MentionGuid,
                MentionType = m.MentionType,
                OperationType = "add",
            });
            changes.AddRange(addedMentions);
        }
        else
        {
            // With no stored mentions, the current mentions are returned unchanged rather than
            // rebuilt as add entries.
            changes = actualMentions.ToList();
        }
        return changes;
    }

    #endregion

    #region Commands
    private void AddHighlighted(string text)
    {
        // Empty text adds nothing; the run is highlighted and uses this view model as its
        // DataContext.
        if (string.IsNullOrEmpty(text)) return;
        CommentTextWithMentions.Add(new RunExInternal()
        {
            IsHighlighted = true,
            DataContext = this,
            Text = text
        });
    }

    private void AddInline(string text)
    {
        if (string.IsNullOrEmpty(text)) return;
        // Splits the text into runs and hyperlinks. Runs are rewrapped as RunExInternal bound to
        // this view model, hyperlinks are added as they are, and any other inline kind is dropped.
        foreach (var inline in text.WpfFormatTextWithUrls())
        {
            if (inline is Run run)
            {
                CommentTextWithMentions.Add(new RunExInternal()
                {
                    DataContext = this,
                    Text = run.Text
                });
            }
            else if (inline is Melnotro.Controls.Wpf.Hyperlink link)
                CommentTextWithMentions.Add(link);
        }
    }

    public void LoadAttachments()
    {
        // Only images become attachments, each built from its content URL; when there are none,
        // the manager is not called.
        var images = data.GetImages().Select(img => new ImageAttachment(img.ContentUrl, true)).ToList<ICommentAttachment>();
        if (images.Count == 0)
        {
            return;
        }
        CommentAttachmentManager.LoadAttachments(images);
    }

    #endregion

    #region Methods and Properties

    /// <summary>
    /// Computed from the content on every read, so it reflects SetEditedDataToModel.
    /// </summary>
    public string CommentText { get { return data.Content.AsPlainText(); } }

    /// <summary>
    /// Relative text that goes stale over time; OnUpdateTimerElapsed raises its change notification
    /// so that bindings read it again.
    /// </summary>
    public string Created { get { return Utils.CalculateDateTimeNowDeltaText(data.CreatedAt); } }

    public Comment GetData() { return data; }

    public bool IsEditMode
    {
        get => isEditMode;
        set
        {
            Set(ref isEditMode, value);
            // Entering edit mode loads the current plain text into the mention manager, and
            // leaving it clears that text, which EditedCommentText then reflects.
            MemberMentionManager.RawText = isEditMode ? CommentText : String.Empty;
        }
    }

    public string EditedCommentText { get => MemberMentionManager.RawText; }

    public MemberMentionManagerViewModel MemberMentionManager { get; }

    public void SetEditedDataToModel()
    {
        var editedText = MemberMentionManager.GetContent();
        // Replaces the comment's content items but does not rebuild CommentTextWithMentions.
        data.SetContent(editedText.GetItems());
    }

    /// <summary>
    /// False when no comment service is set; this gates all of the mention handling above.
    /// </summary>
    public bool IsComments20Supported => ProjectCommentService?.IsComments20FeatureSupported ?? false;

    public void OnUpdateTimerElapsed()
    {
        RaisePropertyChanged("Created");
    }
    #endregion
}
