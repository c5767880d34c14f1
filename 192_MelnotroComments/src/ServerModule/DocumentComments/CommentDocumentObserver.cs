/*
 * Tracks comment state for documents, grouped by project, with one entry per project that pairs
 * the project's comment provider with its set of commented documents. When a project's first
 * document is registered, the provider is fetched from the comment service, stored and subscribed
 * to. Its thread and filter change events are then re-raised through this class's own events.
 * Removing a project's last document, removing the whole project, or clearing everything
 * unsubscribes the provider and drops its entry. Lookups either read only documents that are
 * already registered or register the document on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.ServerModule.DocumentComments;

/// <summary>
/// observes initialized comments
/// </summary>
internal class CommentDocumentObserver
{
    readonly ICommentServiceInternal commentService;

    /// <summary>
    /// A provider is subscribed exactly while its project has an entry here: adding an entry
    /// subscribes, and every path that removes an entry unsubscribes first or afterwards. Keeping
    /// this pairing stops events from being delivered twice or leaking.
    /// </summary>
    readonly Dictionary<IProjectInfo, Tuple<IProjectCommentServiceInternal, CommentedDocuments>> documents =
        new Dictionary<IProjectInfo, Tuple<IProjectCommentServiceInternal, CommentedDocuments>>();

    public CommentDocumentObserver(ICommentServiceInternal commentService)
    {
        this.commentService = commentService;
    }

    private void SubscribeProvider(IProjectCommentServiceInternal provider)
    {
        provider.ThreadChanged += ThreadChangedHandler;
        provider.FilterChanged += FilterChangedHandler;
    }

    private void UnsubscribeProvider(IProjectCommentServiceInternal provider)
    {
        provider.ThreadChanged -= ThreadChangedHandler;
        provider.FilterChanged -= FilterChangedHandler;
    }

    public event EventHandler<NotifyThreadChangedEventArgs> ThreadChangedEvent;

    /// <summary>
    /// Forwards the provider's original sender, so subscribers see the provider rather than this
    /// observer as the source.
    /// </summary>
    void ThreadChangedHandler(object sender, NotifyThreadChangedEventArgs args)
    {
        ThreadChangedEvent?.Invoke(sender, args);
    }

    public event EventHandler<FilterChangedEventArgs> FilterChangedEvent;

    void FilterChangedHandler(object sender, FilterChangedEventArgs args)
    {
        FilterChangedEvent?.Invoke(sender, args);
    }

    /// <summary>
    /// Returns false and sets both outputs to null when the project has no entry.
    /// </summary>
    private bool GetProviderDocuments(IProjectInfo projectInfo, out IProjectCommentServiceInternal provider,
        out CommentedDocuments projectDocuments)
    {
        if (documents.TryGetValue(projectInfo, out var projectData))
        {
            provider = projectData.Item1;
            projectDocuments = projectData.Item2;
            return true;
        }

        provider = null;
        projectDocuments = null;
        return false;
    }

    private IProjectCommentServiceInternal GetProjectProvider(IProjectInfo projectInfo)
    {
        return GetProviderDocuments(projectInfo, out IProjectCommentServiceInternal result, out _) ? result : null;
    }

    private CommentedDocuments GetProjectDocuments(IProjectInfo projectInfo)
    {
        return GetProviderDocuments(projectInfo, out _, out CommentedDocuments result) ? result : null;
    }

    private CommentedDocumentStates RegisterDocument(IDocumentInfo document)
    {
        // An existing project reuses its collection, and GetOrAdd returns the stored states if the
        // document is already there.
        if (GetProjectDocuments(document.Project) is { } projectDocuments)
        {
            return projectDocuments.GetOrAdd(document);
        }
        else
        {
            // First document of a project: create the entry and subscribe only here, so each
            // provider gets one subscription per entry.
            var provider = commentService.GetProvider(document.Project);
            projectDocuments = new CommentedDocuments();
            documents.Add(document.Project, Tuple.Create<IProjectCommentServiceInternal, CommentedDocuments>(provider, projectDocuments));
            SubscribeProvider(provider);
            return projectDocuments.Add(document);
        }
    }

    public void UnregisterDocument(IDocumentInfo document)
    {
        if (GetProviderDocuments(document.Project, out var provider, out var projectDocuments))
        {
            projectDocuments.Remove(document);
            // Once the last document is gone, the project's entry and subscription are released. A
            // later RegisterDocument will create them again.
            if (projectDocuments.IsEmpty)
            {
                UnsubscribeProvider(provider);
                documents.Remove(document.Project);
            }
        }
    }

    public void UnregisterProject(IProjectInfo projectInfo)
    {
        // Drops the project's entry whatever number of documents it still holds.
        if (documents.TryGetValue(projectInfo, out var projectData))
        {
            UnsubscribeProvider(projectData.Item1);
            documents.Remove(projectInfo);
        }
    }
    
    public void UnregisterAll()
    {
        // Providers are copied out before Clear, because clearing the dictionary would leave
        // nothing to unsubscribe.
        var providers = documents.Values.Select(x => x.Item1).ToArray();
        documents.Clear();

        foreach (var provider in providers)
        {
            UnsubscribeProvider(provider);
        }
    }

    /// <summary>
    /// Returns existing CommentedDocumentStates or null.
    /// </summary>
    public CommentedDocumentStates GetDocumentStates(IDocumentInfo document, bool registerIfNotFound)
    {
        // Null when the project is unknown or the document is missing. Registering on demand may
        // also create the project's entry and subscription.
        var states = GetProjectDocuments(document.Project)?.Get(document);
        if (states == null && registerIfNotFound)
        {
            states = RegisterDocument(document);
        }

        return states;
    }

    /// <summary>
    /// Try to find a document in the collection by project info and document identity.
    /// If not found an instance must be reloaded from source.
    /// </summary>
    public CommentedDocumentStates FindDocumentStates(IProjectInfo projectInfo, DocumentIdentity document)
    {
        // An undefined identity returns null without searching.
        if (!document.IsDefined)
            return null;

        // Scans the documents of every registered project in order and returns the first one whose
        // project matches and whose identity matches under DocumentIdentityRules.
        return documents.Values.SelectMany(value => value.Item2.Documents)
            .FirstOrDefault(cd => Equals(cd.DocumentInfo.Project, projectInfo) &&
                                  DocumentIdentityRules.IsTheSameAs(document, cd.DocumentInfo));
    }

    /// <summary>
    /// Returns all available (already initialized) comments in the selected project.
    /// </summary>
    public IEnumerable<CommentedDocumentStates> GetProjectDocumentsStates(IProjectInfo projectInfo)
    {
        // Yields an empty sequence when the project has no registered documents.
        var projectDocuments = GetProjectDocuments(projectInfo);
        if (projectDocuments == null)
            return Enumerable.Empty<CommentedDocumentStates>();
        return projectDocuments.Documents;
    }
}
