/*
 * Wraps one CommentThread record as a bindable view model and exposes its document, task,
 * design-review and reply details as computed properties that read the current record. The
 * constructor stores the record, takes the document name and order from the tuple, derives
 * DocumentKind from that name, builds the VCS revision and requirements bindings, and fills
 * Comments with container-resolved CommentViewModel items in creation order. Update swaps in a new
 * record, replaces the assignee loader only when the assignee changed, rebuilds Comments while
 * keeping an in-progress edit, and notifies every binding. DesignScreenshotLoader stays null until
 * DoLoadScreenshot is called; the loader reads the local screenshot cache first and downloads on a
 * miss. OnUpdateTimerElapsed must be called periodically to refresh relative-time texts.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.UI.Utilities;
using Autofac;
using Melnotro.Comments.Helpers;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Edp.Classes;
using static Melnotro.Comments.UI.Utils;

namespace Melnotro.Comments.UI.Models
{
    public class CommentThreadViewModel : CommentObjectBaseViewModel
    {
        /// <summary>
        /// Shown by DocumentName when no full name was given or its file-name part is empty.
        /// </summary>
        const string UnknownDocumentDisplayTitle = "Unknown Document";
        private readonly IUserConnectionsProvider connectionsProvider;
        /// <summary>
        /// Many properties read this without a null check, so it must be non-null for them;
        /// DocumentID, DocumentIdentity, IsScreenshotAvailable and the modified-by and assignee
        /// loaders guard with ?. instead.
        /// </summary>
        private CommentThread data;
        private bool isDetached;
        private bool isSelected;
        private bool isReadOnly;
        private string documentFullName;
        private CommentViewModel editingComment;
        private readonly IDesignScreenshotService designScreenshotService;

        public ICommand OpenDesignReviewCommand { get; }

        public ObservableCollectionEx<CommentViewModel> Comments { get; }

        public string DocumentID => data?.DocumentUniqueId;

        public DocumentIdentity DocumentIdentity => data?.Document ?? DocumentIdentity.Undefined;

        /// <summary>
        /// Only the file part of the stored full name is shown, e.g. a full name ending in
        /// "Board.PcbDoc" yields "Board.PcbDoc".
        /// </summary>
        public string DocumentName => CommonHelper.AsNullIfEmpty(Path.GetFileName(documentFullName)) ?? UnknownDocumentDisplayTitle;

        public string DocumentDisplayTitle => DocumentName;

        public string DocumentKind { get; }

        public int DocumentOrder { get; }

        public AnnotationID ThreadID => data.Id;

        public string ThreadNumber => data.Number;

        public bool HasCustomHeader => !String.IsNullOrEmpty(HeaderText) || !String.IsNullOrEmpty(HeaderTooltip);

        public string HeaderText { get; set; }

        public string HeaderTooltip { get; set; }

        public bool IsAssigned => !string.IsNullOrEmpty(data.AssignedTo);

        public string Created => CalculateDateTimeNowDeltaText(data.CreatedAt);

        public string Modified => CalculateDateTimeNowDeltaText(data.ModifiedAt);

        /// <summary>
        /// Return the MOST closest date and time: thread created date or modofied date
        /// </summary>
        public DateTime LastChanges => data.CreatedAt < data.ModifiedAt ? data.ModifiedAt : data.CreatedAt;

        public CommentViewModel FirstComment => Comments.FirstOrDefault();

        public CommentViewModel LastComment => Comments.LastOrDefault();

        public bool HasImages => (data is CommentThreadGraphical gc && gc.DrawingItems.Count > 0)
                                 || data.Comments.Any(comment => comment.HasImages);

        /// <summary>
        /// The first comment is the thread's opening post, so it is not a reply: 3 comments give 2,
        /// and 0 comments are clamped to 0 instead of -1.
        /// </summary>
        public int RepliesCount => Math.Max(Comments.Count - 1, 0);

        /// <summary>
        /// One less than RepliesCount, e.g. 3 comments give 2 replies and 1 here; with no replies
        /// this is -1.
        /// </summary>
        public int GrouppedRepliesCount => RepliesCount - 1;

        public bool HasReplies => RepliesCount > 0;

        /// <summary>
        /// The maximum is taken over every comment, the first included, then turned into relative
        /// text; empty when there are no replies.
        /// </summary>
        public string LastReplyAt => HasReplies
            ? CalculateDateTimeNowDeltaText(Comments.Select(c => c.GetData().CreatedAt).Max())
            : string.Empty;

        /// <summary>
        /// Singular wording only for exactly one reply, otherwise e.g. "2 replies, " followed by
        /// the LastReplyAt text.
        /// </summary>
        public string RepliesTextString => RepliesCount == 1
            ? $"{RepliesCount} reply, {LastReplyAt}"
            : $"{RepliesCount} replies, {LastReplyAt}";

        public bool IsResolved => data.IsResolved;

        public bool IsDetached
        {
            get => isDetached;
            set
            {
                // DisplayAsDetached and CanReply read IsDetached, so their bindings are notified
                // after the field changes.
                Set(ref isDetached, value);
                RaisePropertyChanged(nameof(DisplayAsDetached));
                RaisePropertyChanged(nameof(CanReply));
            }
        }

        public bool DisplayAsDetached => IsDetached && CanBeDetached;

        /// <summary>
        /// A "BOM" document never displays as detached, and per CanBeNavigated it stays navigable
        /// even while IsDetached is true.
        /// </summary>
        public bool CanBeDetached => DocumentKind != "BOM";

        public bool CanBeNavigated => !IsDetached || DocumentKind == "BOM";

        public bool IsSelected
        {
            get => isSelected;
            set => Set(ref isSelected, value);
        }

        public bool Is3DPCBComment => data.Is3DPCB;

        public bool IsTaskAvailable => TaskId.HasValue;

        public bool IsGeneralTask => data.IsGeneralTask;

        public bool IsReadOnly
        {
            get => isReadOnly;
            set
            {
                Set(ref isReadOnly, value);
                RaisePropertyChanged(nameof(CanReply));
            }
        }

        public string TaskDescription => TaskBinding?.Description?.ToString();

        public TaskBindingModel TaskBinding => data.TaskBinding;

        public DesignReviewBindingModel DesignReviewBinding => data.DesignReviewBinding;

        public RequirementItemViewModel RequirementsItemBinding { get; private set; }

        public TaskID TaskId => TaskBinding?.Id ?? StrictIDFactory.Empty<TaskID>();

        public string TaskHrid => TaskBinding?.Hrid;

        public string TaskPriorityIcon => TaskBinding?.Priority?.Value.IconUrl.AsNullIfEmpty();

        public string TaskPriorityName => TaskBinding?.Priority?.ToString();

        public string TaskProviderIcon => data.SourceMetadata?.Icon;

        public string ThreadSource => data.SourceMetadata?.Source;

        public string TaskStatus => data.TaskBinding?.Status?.Text;

        public VcsRevisionInfoViewModel VcsRevisionInfo { get; private set; }

        public LazyProperty<UserProfileViewModel> AssigneeInfoLoader { get; private set; }

        public LazyProperty<ImageSource> DesignScreenshotLoader { get; private set; }

        private async Task<ImageSource> LoadDesignScreenshot(CancellationToken cancelToken)
        {
            try
            {
                // Cached bytes for this thread's Guid are tried before any network call.
                byte[] bytes = designScreenshotService.GetCommentThreadDesignScreenshot(data.Guid);
                if (bytes == null || bytes.Length == 0)
                {
                    // The download runs only when a screenshot URL is usable and loading was not
                    // cancelled; otherwise the empty cache result goes to the converter as is.
                    if (IsScreenshotAvailable && !cancelToken.IsCancellationRequested)
                    {
                        bytes = await ProjectCommentService.GetDesignScreenshotAsync(data.DesignScreenshotUrl, data.Guid);
                        // A null download is turned into an exception so nothing is written to the
                        // cache.
                        if (bytes == null) throw new NullReferenceException("Screenshot load failed: image data is null");
                        // Storing under the thread Guid makes the next load of this thread a cache
                        // hit.
                        designScreenshotService.SaveCommentThreadDesignScreenshot(data.Guid, bytes);
                    }
                }
                return (ImageSource)new ImageSourceConverter().ConvertFrom(bytes);
            }
            catch (HttpRequestException ex)
            {
                // Design screenshot not loaded due to one of these HTTP errors; 
                // just ignore to prevent ugly error messages. On net48 the status is only in the
                // message text ("... 404 (Not Found)"); HResult is a generic error code.
                var status = Regex.Match(ex.Message, @"(\d{3}) \(");
                // The regex takes three digits followed by " (", e.g. "... 404 (Not Found)" gives
                // 404, i.e. NotFound; when nothing matches the value is 0, which falls to the
                // default branch and is rethrown.
                switch (status.Success ? (HttpStatusCode)int.Parse(status.Groups[1].Value) : 0)
                {
                    case HttpStatusCode.NoContent:

                    // 400
                    case HttpStatusCode.NotFound:
                    case HttpStatusCode.RequestTimeout:

                    // 500
                    case HttpStatusCode.InternalServerError:
                    case HttpStatusCode.BadGateway:
                    case HttpStatusCode.ServiceUnavailable:
                    case HttpStatusCode.GatewayTimeout:
                        // For the listed statuses the error is swallowed and the method returns
                        // null, so no image is shown.
                        break;
                    default:
                        // Any other HTTP failure is rethrown with its original stack.
                        throw;
                }
            }
            return null;
        }

        internal void UpdateDocumentName(string newFullName)
        {
            documentFullName = newFullName;
            // DocumentKind is not recomputed here; it keeps the value derived once in the
            // constructor.
            RaisePropertyChanged(nameof(DocumentName));
        }

        /// <summary>
        /// The parameter shadows the field, hence this. on the right side; a null argument always
        /// gives false.
        /// </summary>
        internal bool RelatesTo(string documentFullName) => 
            documentFullName != null && CommonHelper.SameText(documentFullName, this.documentFullName);

        /// <summary>
        /// Refreshes the relative-time texts (Created and, through RepliesTextString, LastReplyAt)
        /// for the thread and each comment; Modified is not re-raised here.
        /// </summary>
        public void OnUpdateTimerElapsed()
        {
            RaisePropertyChanged(nameof(Created));
            RaisePropertyChanged(nameof(RepliesTextString));
            foreach (CommentViewModel comment in Comments)
            {
                comment.OnUpdateTimerElapsed();
            }
        }

        protected override Task<UserProfileViewModel> LoadAuthorUserInfo(CancellationToken cancelToken)
        {
            // A new thread has no stored creator info yet, so the logged-in project user's id is
            // used as the author.
            if (data.IsNew)
            {
                var userInfo = new UserProfileInfo()
                {
                    UserID = ProjectCommentService.GetLoggedInProjectUserId()
                };
                return LoadUserInfoAsync(cancelToken, userInfo);
            }
            return LoadUserInfoAsync(cancelToken, data.CreatedByUserInfo);
        }

        protected override Task<UserProfileViewModel> LoadModifiedbyUserInfo(CancellationToken cancelToken)
        {
            return LoadUserInfoAsync(cancelToken, data?.ModifiedByUserInfo);
        }

        private Task<UserProfileViewModel> LoadAssigneeUserInfo(CancellationToken cancelToken)
        {
            return LoadUserInfoAsync(cancelToken, data?.AssigneeUserInfo);
        }

        /// <summary>
        /// Only the assignee loader is created here; the screenshot loader waits for
        /// DoLoadScreenshot.
        /// </summary>
        public CommentThreadViewModel(CommentThread data, Tuple<string, int> documentInfo,
                                      IProjectCommentServiceInternal commentsProvider, IComponentContext container,
                                      IUserConnectionsProvider connectionsProvider, IUserManagerService userManagerService,
                                      IDesignScreenshotService designScreenshotService) : base(container, userManagerService, commentsProvider)
        {
            this.data = data;
            this.connectionsProvider = connectionsProvider;
            this.designScreenshotService = designScreenshotService;
            OpenDesignReviewCommand = new SimpleCommand(OpenDesignReview);
            AssigneeInfoLoader = new LazyProperty<UserProfileViewModel>(LoadAssigneeUserInfo);
            Comments = new ObservableCollectionEx<CommentViewModel>();

            if (documentInfo != null)
            {
                // Runs before DocumentKind is computed because the kind is derived from
                // DocumentName; with a null tuple the name falls back to the unknown title and
                // DocumentOrder stays 0.
                UpdateDocumentName(documentInfo.Item1);
                DocumentOrder = documentInfo.Item2;
            }
            DocumentKind = EdpHelper.GetDocumentKind(DocumentName);
            SetVcsRevisionInfo();
            SetRequirementsInfo();
            UpdateComments();
        }

        public void DoLoadScreenshot()
        {
            // Each call builds a new loader and raises its change so bindings pick up the fresh
            // instance.
            DesignScreenshotLoader = new LazyProperty<ImageSource>(LoadDesignScreenshot);
            RaisePropertyChanged(nameof(DesignScreenshotLoader));
        }

        /// <summary>
        /// Requires Comments 2.0 support or an offline project, an unresolved thread and a
        /// non-empty screenshot URL.
        /// </summary>
        public bool IsScreenshotAvailable => (IsComments20Supported || ProjectCommentService.ProjectInfo.IsOffline) &&
                                             !IsResolved && !string.IsNullOrEmpty(data?.DesignScreenshotUrl);

        /// <summary>
        /// Any comment being edited blocks starting a new reply.
        /// </summary>
        public bool CanReply => !IsReadOnly && !IsResolved && !IsDetached && EditingComment == null;

        public CommentViewModel EditingComment
        {
            get => editingComment;
            set
            {
                // The previous comment leaves edit mode before the swap, so at most one comment of
                // this thread is in edit mode through this setter.
                if (editingComment != null)
                {
                    editingComment.IsEditMode = false;
                }
                Set(ref editingComment, value);
                if (editingComment != null)
                {
                    editingComment.IsEditMode = true;
                    // Mentions are loaded with the thread's assignee so the editor can offer them.
                    editingComment.LoadMentions(data.AssignedTo);
                }
                RaisePropertyChanged(nameof(CanReply));
            }
        }

        public bool IsNew => data.IsNew;

        public CommentThread GetData() => data;

        public void Update(CommentThread thread)
        {
            // The old record is replaced, not merged; every computed property reads the new one
            // afterwards.
            data = thread;
            if (IsComments20Supported && !string.IsNullOrEmpty(data.AssignedTo))
            {
                // The != true test also triggers a reload when no profile is loaded (Value null)
                // as well as when the loaded profile is a different user.
                bool isNeedUserInfoLoading = AssigneeInfoLoader.Value?.IsUser(data.AssignedTo) != true;
                if (isNeedUserInfoLoading)
                {
                    AssigneeInfoLoader = new LazyProperty<UserProfileViewModel>(LoadAssigneeUserInfo);
                }
            }
            UpdateComments();
            // A null property name tells bindings that all properties may have changed.
            RaisePropertyChanged((string)null);
        }

        private void SetVcsRevisionInfo()
        {
            if (data.VcsRevisionBinding != null)
            {
                VcsRevisionInfo = new VcsRevisionInfoViewModel(data.VcsRevisionBinding);
            }
        }

        private void SetRequirementsInfo()
        {
            if (data.RequirementsBinding == null)
            {
                return;
            }
            RequirementsItemBinding = RequirementItemViewModel.Create(data.RequirementsBinding);
        }

        private void UpdateComments()
        {
            Comments.Clear();
            // Ascending CreatedAt order makes FirstComment the earliest comment and LastComment
            // the newest.
            Comments.AddRange(data.Comments.OrderBy(c => c.CreatedAt).Select(ResolveCommentViewModel));

            // A new thread with no comments still shows one entry: a synthetic comment with an
            // empty CommentID carrying the thread's own creator, time and content.
            if (data.IsNew && !Comments.Any())
            {
                // add mandatory comment related to change request notification being created
                var comment = new Comment
                {
                    CreatedAt = data.CreatedAt,
                    CreatedByUserInfo = data.CreatedByUserInfo,
                    Id = StrictIDFactory.Empty<CommentID>(),
                    ThreadId = data.Id
                };
                comment.Content.Add(data.Content.GetItems()); // text that user typed to create the change request
                Comments.Add(ResolveCommentViewModel(comment));
            }

            // Update comment actions
            if (EditingComment != null && EditingComment.IsEditMode)
            {
                // The typed text is captured before reassigning, because the setter takes the old
                // instance out of edit mode.
                var mentionText = EditingComment.EditedCommentText;
                // If the edited comment no longer exists, EditingComment becomes null and editing
                // ends, which re-enables CanReply.
                EditingComment = Comments.FirstOrDefault(c => Equals(c.Id, EditingComment.Id));
                if (EditingComment != null)
                {
                    // The new instance starts from stored content, so the unsaved text is put
                    // back.
                    EditingComment.MemberMentionManager.RawText = mentionText;
                }
            }
        }

        private CommentViewModel ResolveCommentViewModel(Comment data)
        {
            // The names "data", "projectCommentService" and "parent" must match CommentViewModel's
            // constructor parameter names for Autofac to bind them.
            return Container.Resolve<CommentViewModel>(
                new NamedParameter("data", data),
                new NamedParameter("projectCommentService", ProjectCommentService),
                new NamedParameter("parent", this));
        }

        /// <summary>
        /// False when no comment service is set.
        /// </summary>
        public bool IsComments20Supported => ProjectCommentService?.IsComments20FeatureSupported ?? false;

        public void LoadMentions(bool firstCommentOnly)
        {
            if (firstCommentOnly)
            {
                // With firstCommentOnly set, only the opening comment loads mentions, and nothing
                // happens if there are no comments.
                FirstComment?.LoadMentions();
            }
            else foreach (CommentViewModel comment in Comments)
            {
                comment.LoadMentions();
            }
        }

        public void LoadAttachments()
        {
            foreach (CommentViewModel comment in Comments)
            {
                comment.LoadAttachments();
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||: a match is the same thread id, or, when this thread
        /// has a task, the same task id on the other thread's task binding.
        /// </summary>
        internal bool IsThread(CommentThread thread) =>
            CommonHelper.SameText(thread.Id.Value, ThreadID.Value) || TaskId.HasValue &&
                CommonHelper.SameText(TaskId.Value, thread.TaskBinding?.Id.Value);

        #region OpenDesignReview
        private void OpenDesignReview()
        {   
            // Without a binding or with an undefined URL the command does nothing; otherwise the
            // URL is handed to the process starter.
            if (DesignReviewBinding == null || !DesignReviewBinding.DesignReviewUrl.Defined())
            {
                return;
            }   
            Dxp.Classes.Utils.ProcessHelper.SafeStartProcess(DesignReviewBinding.DesignReviewUrl);
        }
        #endregion
    }
}
