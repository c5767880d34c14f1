/*
 * Connects the BOM view to the comments service for the current project. Each query and creation
 * call first passes GetIsCommentingEnabled, which requires a live project, no prior Dispose, the
 * BOM comments feature, and commenting allowed for the project. When that check fails, the methods
 * return empty results instead of throwing. Threads supplied by the service are kept in a
 * BomCommentsRepository, which Update rematches against each new BOM schema, and changes to the
 * list are announced through ThreadsChanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.BOM.Schema;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using Rt_Comments.Interfaces;
using Window = Melnotro.Controls.Wpf.Window;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.ActiveBOM.Server.Comments;

public class BomCommentsController
{
    private readonly BomCommentsRepository commentThreads;
    /// <summary>
    /// The service is fetched on first use of CommentService, which may start the comments server
    /// module.
    /// </summary>
    private readonly Lazy<ICommentService> commentsServiceLazy;
    private bool disposed;
    /// <summary>
    /// This is invoked on every Project access rather than cached. Dispose clears it, so Project
    /// becomes null and commenting reports as disabled.
    /// </summary>
    private Func<RT_Workspace.IProject> getProject;

    public BomCommentsController(Func<RT_Workspace.IProject> getProject)
    {
        this.getProject = getProject;
        commentThreads = new();
        commentsServiceLazy = new(CommentsUtils.GetCommentsService);
    }

    public IEnumerable<ICommentThread> GetCommentThreads(IBomComponent component)
    {
        if (!GetIsCommentingEnabled())
            return Enumerable.Empty<ICommentThread>();

        return commentThreads.GetThreads(component);
    }

    public bool TryGetCommentRow(ICommentThread commentThread, out IBomComponent component)
    {
        component = null;
        
        if (!GetIsCommentingEnabled())
            return false;

        return commentThreads.TryGetCommentedRow(commentThread, out component);
    }

    public bool TryGetThread(string threadId, out ICommentThread commentThread)
    {
        if (!GetIsCommentingEnabled())
        {
            commentThread = null;
            return false;
        }
        return commentThreads.TryGetById(threadId, out commentThread);
    }
    
    public ICommentThread CreateCommentThread(IBomComponent component, IntPtr bitmapPtr)
    {
        if (!GetIsCommentingEnabled())
            return null;

        // A thread needs a project GUID for its entity id and a BOM logical document in the
        // project. If either is missing, creation stops quietly.
        if (!TryGetCommentsProjectGuid(out var projGuid) || !TryGetBomDocument(out var bomDocument))
            return null;

        var document = bomDocument;
        // The BOM document must exist on disk and be recorded in version control before it can
        // carry comments. Each failed check shows a warning and returns null.
        if (!File.Exists(document.DM_FullPath()))
        {
            Melnotro.Controls.Wpf.Dialogs.MessageBox.Show("Warning",
                "Document should be saved first",
                MessageBoxImage.Warning, null,
                new[] { DialogButtons.OK });
            return null;
        }
            
        var vcsManager = VCS.GlobalVars.VcsManager;
        if (vcsManager == null
            || !vcsManager.GetDocumentStatus(document.DM_FullPath()).GetValues().Contains(TVCSStatus.VCS_IN_DB))
        {
            MessageBox.Show("Document is not under version control",
                "Warning",
                MessageBoxButton.OK, MessageBoxImage.Warning);
            return null;
        }

        // The thread is marked graphical, tied to the project GUID and given the fixed "BOM"
        // document id. It is then bound to the row through the matching properties before the
        // service stores it with the supplied bitmap.
        var commentThread = CommentService.CreateCommentThreadGraphical();
        commentThread.SetKind(TCommentThreadKind.CommentThread_Graphical);
        commentThread.SetEntityId(projGuid);
        
        commentThread.SetDocumentUniqueId("BOM");
        commentThread.AddOrSetExtraProperty("DocumentName", "BOM");
        commentThread.AddOrSetExtraProperty("DocumentType", "BOM");

        BomCommentBinding.MakeThreadRelated(commentThread, component);

        CommentService.AddCommentThread(commentThread, bitmapPtr);

        return commentThread;
    }

    public bool CanBeCommented(IBomComponent component)
    {
        if (!GetIsCommentingEnabled())
            return false;
        
        return BomCommentBinding.CanBeCommented(component);
    }

    private RT_Workspace.IProject Project => getProject?.Invoke();

    public ICommentService CommentService => commentsServiceLazy.Value;

    public bool ShowCommentsOnDocument
    {
        get
        {
            if(!TryGetCommentsProjectGuid(out var projGuid))
                return false;
            
            return CommentService.GetShowCommentsOnDocument(projGuid);
        }
    }

    public void ShowCommentsOnDocumentTemporary()
    {
        if(!TryGetCommentsProjectGuid(out var projGuid))
            return;
        
        if(!TryGetBomDocument(out var bomDocument))
            return;
        
        CommentService.ShowCommentsOnDocumentTemporary(projGuid, bomDocument.DM_DocumentID(), bomDocument.DM_FileName());
    }

    private bool TryGetBomDocument(out RT_Workspace.IDocument bomDocument)
    {
        // Takes the first logical document whose kind is "BOM"; any further BOM documents in the
        // project are not considered.
        bomDocument = Project?.LogicalDocuments().FirstOrDefault(doc => doc.DM_DocumentKind() == "BOM");
        return bomDocument != null;
    }

    private void OnThreadsChanged()
    {
        ThreadsChanged?.Invoke(this, EventArgs.Empty);
    }

    public void ClearCommentThreads()
    {
        commentThreads.Clear();
        CommentService.CloseActiveCommentThreadPopup();
        OnThreadsChanged();
    }

    public void SetCommentThreads(ICommentThreadList argThreads)
    {
        // Replaces the whole set, so threads missing from argThreads are dropped. Each added
        // thread is matched against the rows from the last Update.
        commentThreads.Clear();

        int threadsCount = argThreads.GetCount();
        for (int i = 0; i < threadsCount; i++)
        {
            ICommentThread commentThread = argThreads.GetThread(i);
            commentThreads.Add(commentThread);
        }
        
        OnThreadsChanged();
    }

    public void AddCommentThread(ICommentThread argThread)
    {
        commentThreads.Add(argThread);
        OnThreadsChanged();
    }

    public void RemoveCommentThread(string argThreadId)
    {
        // ThreadsChanged fires only when the id was actually present.
        bool hasRemoved = commentThreads.Remove(argThreadId);
        if (hasRemoved)
            OnThreadsChanged();
    }

    public void UpdateCommentThread(ICommentThread argThread)
    {
        // Removing first clears the old row link, so the replacement is matched again from its
        // current properties.
        commentThreads.Remove(argThread.GetThreadId());
        commentThreads.Add(argThread);
    }

    public bool IsCommentThreadAdded(string argThreadId)
    {
        return commentThreads.TryGetById(argThreadId, out _);
    }
    
    public bool GetIsCommentingEnabled()
    {
        if (Project == null || disposed) 
            return false;

        // The out values of both availability checks are discarded; only the yes/no answers decide
        // the result.
        var commentServiceAvailable = CommentService.CommentsFeatureAvailable("BOM", out _);
        if (!commentServiceAvailable)
            return false;

        // Only projects that also implement IDXPProject can be checked for commenting.
        if (!(Project is IDXPProject dxpProject))
            return false;

        var available = CommentService.CommentingAvailable(dxpProject, string.Empty, string.Empty, out _);
        if (!available)
            return false;

        return true;
    }

    public void Update(IBomSchema schema)
    {
        commentThreads.OnBomChanged(schema);
    }
    
    private bool TryGetCommentsProjectGuid(out string guid)
    {
        // Prefers the managed project GUID and falls back to the offline GUID when the managed one
        // is null or empty.
        guid = Project?.DM_ManagedProjectGUID();
        if (string.IsNullOrEmpty(guid))
        {
            guid = Project?.DM_OfflineProjectGUID();
        }
        return !string.IsNullOrEmpty(guid);
    }
    
    public event EventHandler ThreadsChanged;
    public void Dispose()
    {
        // The repository and the service are left as they are; this only makes every later
        // enablement check fail.
        getProject = null;
        disposed = true;
    }
}
