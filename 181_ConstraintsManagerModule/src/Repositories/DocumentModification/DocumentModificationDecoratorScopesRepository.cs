/*
 * Wraps a scopes repository so that mutating calls are recorded for undo and announced as document
 * changes. Each such method sets isNotificationSuspended and brackets the inner call with
 * undoManager.OnBeginModify and OnEndModify on the document and, where one is affected, on a
 * scope. In a finally block it then clears the flag and calls SetDocumentModified, which sends a
 * DocumentDataChangedMessage. Because this happens in finally, the message goes out even when the
 * inner call throws. Lookups, packing and the new, saved and room instance markers are forwarded
 * with no undo recording and no message.
 */
using System.Runtime.CompilerServices;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Undo;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

internal class DocumentModificationDecoratorScopesRepository : IScopesRepository
{
    private readonly IMessenger messenger;
    private readonly IScopesRepository repository;
    private readonly IUndoManager undoManager;

    /// <summary>
    /// Read by SetDocumentModified. Every method that sets it clears it again in its finally block
    /// before notifying, so in those methods the message is still sent.
    /// </summary>
    private bool isNotificationSuspended;

    public DocumentModificationDecoratorScopesRepository(IScopesRepository repository, IMessenger messenger,
        IUndoManager undoManager)
    {
        this.messenger = messenger;
        this.repository = repository;
        this.undoManager = undoManager;
    }

    /// <summary>
    /// Initialization is forwarded with no undo entry and no message.
    /// </summary>
    public void InitializeScopes(IConstraintDocument constraintDocument, IScopeHierarchyInfo hierarchy)
    {
        repository.InitializeScopes(constraintDocument, hierarchy);
    }

    public IScopeData AddClassScope(
        IConstraintDocument document,
        ScopeType scopeType,
        string identity,
        string name,
        string[] newClassScopes = null,
        bool isPredefined = false,
        bool isNew = false)
    {
        // Only the document is recorded for undo here. The new scope is created inside the inner
        // call, and its result is returned before finally sends the change message.
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            var result = repository.AddClassScope(document, scopeType, identity, name, newClassScopes, isPredefined,
                isNew);
            undoManager.OnEndModify(document);

            return result;
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The class, pair and net-type scope arguments go to the inner call as given, and only the
    /// document is recorded for undo.
    /// </summary>
    public void AddDiffPairScope(
        IConstraintDocument document,
        IScopeData diffPairClass,
        IScopeData diffPair,
        IReadOnlyDictionary<DiffPairNetType, IScopeData> diffPairScopes)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            repository.AddDiffPairScope(document,
                diffPairClass, diffPair, diffPairScopes);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void AddxNetScope(
        IConstraintDocument document,
        string xNetName,
        IEnumerable<string> xNetScopes,
        IEnumerable<IConstraintNodeData> xNetNodes)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            repository.AddxNetScope(document, xNetName, xNetScopes, xNetNodes);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The begin and end calls nest: the document opens first, then the xNet, and they close in
    /// reverse order.
    /// </summary>
    public void MarkxNetAsRemoved(IConstraintDocument document, IScopeData xNet)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(xNet);
            repository.MarkxNetAsRemoved(document, xNet);
            undoManager.OnEndModify(xNet);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Forwarded with no undo entry and no message, unlike CreatePinPairScope and CreateClassScope,
    /// which both notify.
    /// </summary>
    public IScopeData CreateDiffPairScope(string name, IEnumerable<IScopeData> existingDiffPairsScope)
    {
        return repository.CreateDiffPairScope(name, existingDiffPairsScope);
    }

    /// <summary>
    /// Sends a change message but records nothing for undo. AddScopeToClass, RemoveScopeFromClass,
    /// AddNetsToScope and ReplaceScopeToLinkedScope follow the same pattern.
    /// </summary>
    public void RemoveClassScope(IConstraintDocument document, IScopeData scopeClass)
    {
        isNotificationSuspended = true;
        try
        {
            repository.RemoveClassScope(document, scopeClass);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void AddScopeToClass(IConstraintDocument document, IScopeData scope, IScopeData classScope)
    {
        isNotificationSuspended = true;
        try
        {
            repository.AddScopeToClass(document, scope, classScope);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void RemoveScopeFromClass(IConstraintDocument document, IScopeData scope, IScopeData classScope)
    {
        isNotificationSuspended = true;
        try
        {
            repository.RemoveScopeFromClass(document, scope, classScope);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void AddNetsToScope(IConstraintDocument document, IScopeData sourceNet, IScopeData parentScope)
    {
        isNotificationSuspended = true;
        try
        {
            repository.AddNetsToScope(document, sourceNet, parentScope);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Marking a scope new or saved is forwarded with no undo entry and no message, as is
    /// MarkScopeAsSaved.
    /// </summary>
    public void MarkScopeAsNew(IScopeData scopeData)
    {
        repository.MarkScopeAsNew(scopeData);
    }

    public void MarkScopeAsSaved(IScopeData scopeData)
    {
        repository.MarkScopeAsSaved(scopeData);
    }

    /// <summary>
    /// addedElements and removedElements pass through as given, and the scope bracket sits inside
    /// the document bracket.
    /// </summary>
    public void UpdateClassScope(IConstraintDocument document, IScopeData scope, List<string> addedElements,
        List<string> removedElements)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(scope);
            repository.UpdateClassScope(document, scope, addedElements, removedElements);
            undoManager.OnEndModify(scope);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Creates a scope without a document, so there is nothing to record for undo, but a change
    /// message is still sent.
    /// </summary>
    public IScopeData CreateClassScope(ScopeType scopeType, List<string> classNames)
    {
        isNotificationSuspended = true;
        try
        {
            return repository.CreateClassScope(scopeType, classNames);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// MarkScopeAsRemoved and MarkDiffPairAsRemoved use the same nested document and scope bracket.
    /// </summary>
    public void MarkScopeAsRemoved(IConstraintDocument document, IScopeData scope)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(scope);
            repository.MarkScopeAsRemoved(document, scope);
            undoManager.OnEndModify(scope);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void MarkDiffPairAsRemoved(IConstraintDocument document, IScopeData scope)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(scope);
            repository.MarkDiffPairAsRemoved(document, scope);
            undoManager.OnEndModify(scope);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Read-only lookup, forwarded unchanged.
    /// </summary>
    public IScopeData GetDefaultScope(ScopeType scope)
    {
        return repository.GetDefaultScope(scope);
    }

    public void ReplaceScopeToLinkedScope(IConstraintDocument document, IExpressionScopeData data)
    {
        isNotificationSuspended = true;
        try
        {
            repository.ReplaceScopeToLinkedScope(document, data);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Only the scope is recorded for undo here, not the document.
    /// </summary>
    public void UpdateScope(IConstraintDocument constraintDocument, IScopeData scope, string name,
        string[] newClassScopes)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(scope);
            repository.UpdateScope(constraintDocument, scope, name, newClassScopes);
            undoManager.OnEndModify(scope);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public string GetClassScopeIdentityByName(ScopeType scopeType, string className)
    {
        return repository.GetClassScopeIdentityByName(scopeType, className);
    }

    /// <summary>
    /// Both the document and the pin pair are recorded. The primitives list is passed through
    /// unchanged.
    /// </summary>
    public void AddPinPair(IConstraintDocument constraintDocument, IScopeData pinPair, IReadOnlyList<IScopeData> primitives)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(constraintDocument);
            undoManager.OnBeginModify(pinPair);
            repository.AddPinPair(constraintDocument, pinPair, primitives);
            undoManager.OnEndModify(pinPair);
            undoManager.OnEndModify(constraintDocument);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Uses the same nested undo bracket as AddPinPair.
    /// </summary>
    public void RemovePinPair(IConstraintDocument constraintDocument, IScopeData pinPair)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(constraintDocument);
            undoManager.OnBeginModify(pinPair);
            repository.RemovePinPair(constraintDocument, pinPair);
            undoManager.OnEndModify(pinPair);
            undoManager.OnEndModify(constraintDocument);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public IScopeData CreatePinPairScope(string name)
    {
        isNotificationSuspended = true;
        try
        {
            return repository.CreatePinPairScope(name);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// withoutDocModification is only forwarded, and this wrapper sends the change message whatever
    /// its value.
    /// </summary>
    public IScopeData CreatePinPairPrimitiveScope(string name, bool withoutDocModification)
    {
        isNotificationSuspended = true;
        try
        {
            return repository.CreatePinPairPrimitiveScope(name, withoutDocModification);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Creating a node is announced as a document change even though no document is passed in and
    /// nothing is recorded for undo.
    /// </summary>
    public IConstraintNodeData CreateConstraintNodeData(
        string designator,
        bool isDiscreteComponent,
        string pinUniqueId,
        string componentUniqueId,
        int fromToRole,
        int fromToOrderId,
        int fromToIndex)
    {
        isNotificationSuspended = true;
        try
        {
            return repository.CreateConstraintNodeData(
                designator,
                isDiscreteComponent,
                pinUniqueId,
                componentUniqueId,
                fromToRole,
                fromToOrderId,
                fromToIndex);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The class scope is the one recorded for undo, not the scope being detached.
    /// </summary>
    public void DetachScopeFromClass(IConstraintDocument document, IScopeData scope, IScopeData classScope)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(classScope);
            repository.DetachScopeFromClass(document, scope, classScope);
            undoManager.OnEndModify(classScope);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Room instance mappings are forwarded with no undo entry and no message, and
    /// ClearRoomInstanceIdToScopes behaves the same.
    /// </summary>
    public void AddRoomInstanceIdToScope(IConstraintDocument document, uint instanceId, IScopeData scope)
    {
        repository.AddRoomInstanceIdToScope(document, instanceId, scope);
    }

    public void ClearRoomInstanceIdToScopes(IConstraintDocument document)
    {
        repository.ClearRoomInstanceIdToScopes(document);
    }

    /// <summary>
    /// repositories is passed through for the inner call, and only the document is recorded for
    /// undo.
    /// </summary>
    public void RemoveAllRulesFromScope(IConstraintDocument document, IScopeData scope, IRepository repositories)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            repository.RemoveAllRulesFromScope(document, scope, repositories);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Packing, unpacking and both overloads of FindScopeData are plain forwards with no message.
    /// </summary>
    public string PackScopeData(IScopeData scopeData)
    {
        return repository.PackScopeData(scopeData);
    }

    public IScopeData UnpackScopeData(string packedData)
    {
        return repository.UnpackScopeData(packedData);
    }

    public IScopeData FindScopeData(IConstraintDocument document, string packedData, IScopesRepository scopesRepository)
    {
        return repository.FindScopeData(document, packedData, scopesRepository);
    }

    public IScopeData FindScopeData(IConstraintDocument document, IScopeData unpackedScope,
        IScopesRepository scopesRepository)
    {
        return repository.FindScopeData(document, unpackedScope, scopesRepository);
    }

    /// <summary>
    /// Returns whatever the inner call reports, and scopeData is set by that call.
    /// </summary>
    public bool TryFindScopeData(IConstraintDocument document, string packedData, IScopesRepository scopesRepository,
        out IScopeData scopeData)
    {
        return repository.TryFindScopeData(document, packedData, scopesRepository, out scopeData);
    }

    public bool TryFindScopeData(IConstraintDocument document, IScopeData unpackedScope,
        IScopesRepository scopesRepository, out IScopeData scopeData)
    {
        return repository.TryFindScopeData(document, unpackedScope, scopesRepository, out scopeData);
    }

    /// <summary>
    /// The message names this wrapper as sender, not the inner repository. methodName comes from
    /// CallerMemberName and is not put into the message.
    /// </summary>
    private void SetDocumentModified(bool isModified = true, [CallerMemberName] string methodName = null)

    {
        if (isNotificationSuspended)
            return;

        messenger.Send(new DocumentDataChangedMessage(this, isModified));
    }

    /// <summary>
    /// A scope still marked new is renamed with no undo entry and no message. For an existing scope
    /// the rename is recorded, and a change message follows even if renaming fails. This method
    /// never sets isNotificationSuspended.
    /// </summary>
    public void UpdateScopeName(IScopeData scope, string name)
    {
        if (scope.IsNew)
        {
            repository.UpdateScopeName(scope, name);
        }
        else
        {
            try
            {
                undoManager.OnBeginModify(scope);
                repository.UpdateScopeName(scope, name);
                undoManager.OnEndModify(scope);
            }
            finally
            {
                SetDocumentModified();
            }
        }
    }
}
