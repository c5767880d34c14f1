/*
 * Wraps another groups repository and forwards every call to it unchanged, adding one side effect.
 * After each of the three group scope mutations (add, update, remove) it sends a
 * DocumentDataChangedMessage through the messenger, so listeners learn that the document changed.
 * Lookups, unpacking, the parent constraint search and WithPersistency pass straight through and
 * send nothing. Each mutator follows the same steps: raise isNotificationSuspended, call the
 * wrapped repository, then in a finally block clear the flag and notify. Because of the finally
 * block, the message goes out even when the wrapped call throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Infrastructure.Messaging.Interfaces;

using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Messages.Document;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

/// <summary>
/// Decorator for the <see cref="IGroupsRepository"/> interface that asserts the document modified flag
/// when any of the methods that modify the document are called.
/// </summary>
internal class DocumentModificationDecoratorGroupsRepository : IGroupsRepository
{
    private readonly IMessenger messenger;
    private readonly IGroupsRepository repository;

    /// <summary>
    /// Set to true for the span of a wrapped mutating call; while it is true, SetDocumentModified
    /// returns without sending.
    /// </summary>
    private bool isNotificationSuspended;

    public DocumentModificationDecoratorGroupsRepository(
        IGroupsRepository repository,
        IMessenger messenger)
    {
        this.messenger = messenger;
        this.repository = repository;
    }

    #region IGroupsRepository interface implementation

    public IScopeData? GetGroupScope(string groupName)
    {
        return repository.GetGroupScope(groupName);
    }

    public IClearanceConstraintData? GetGroupData(
        IConstraintDocument document,
        IGroupScopeData groupScope)
    {
        return repository.GetGroupData(document, groupScope);
    }

    public IScopeData AddGroupScope(
        IConstraintDocument document,
        string identity,
        string name,
        IScopeData[] newGroupScopes,
        IClearanceDomainRepository clearanceDomainRepository)
    {
        // The finally block clears the flag before SetDocumentModified runs, so that call sends
        // its message whether the wrapped add returns a scope or throws.
        isNotificationSuspended = true;

        try
        {
            return repository.AddGroupScope(document, identity, name, newGroupScopes, clearanceDomainRepository);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void UpdateGroupScope(
        IConstraintDocument document,
        IGroupScopeData scope,
        string name,
        IScopeData[] newGroupScopes,
        IRepository constraintManagerRepository)
    {
        isNotificationSuspended = true;

        try
        {
            repository.UpdateGroupScope(document, scope, name, newGroupScopes, constraintManagerRepository);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void RemoveGroupScope(
        IConstraintDocument document,
        IGroupScopeData scope)
    {
        isNotificationSuspended = true;

        try
        {
            repository.RemoveGroupScope(document, scope);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// This call only reads from the document, so no change message is sent; deepCopy is forwarded
    /// untouched.
    /// </summary>
    public Dictionary<IScopeData, IClearanceConstraintData> UnpackGroups(
        IConstraintDocument document,
        bool deepCopy)
    {
        return repository.UnpackGroups(document, deepCopy);
    }

    /// <summary>
    /// Returns the wrapped repository's disposable directly, so disposing it ends the wrapped scope
    /// with no notification from this decorator.
    /// </summary>
    public IDisposable WithPersistency()
    {
        return repository.WithPersistency();
    }

    #endregion

    #region IConstraintsRepository interface

    public IClearanceConstraintData? FindParentConstraint(
        IConstraintDocument document,
        IScopeData scope)
    {
        return repository.FindParentConstraint(document, scope);
    }

    #endregion

    #region Protected and Private methods

    /// <summary>
    /// Sends a DocumentDataChangedMessage with this decorator as sender. Every caller in this class
    /// leaves isModified at its default of true and clears isNotificationSuspended first, so each
    /// call reaches Send.
    /// </summary>
    private void SetDocumentModified(bool isModified = true, [CallerMemberName] string? methodName = null)
    {
        if (isNotificationSuspended)
        {
            return;
        }

        messenger.Send(new DocumentDataChangedMessage(this, isModified));
    }

    #endregion
}
