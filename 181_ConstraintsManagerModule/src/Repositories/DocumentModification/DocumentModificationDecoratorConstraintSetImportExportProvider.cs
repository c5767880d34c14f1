/*
 * Wraps a constraint-set import/export provider so that both Export and Import post a
 * DocumentDataChangedMessage marking the document modified once the inner call returns or throws.
 * Each call sets isNotificationSuspended for its duration and clears it in finally before calling
 * SetDocumentModified. Export is treated as a modification as well.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.Scopes.Collections;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

internal class DocumentModificationDecoratorConstraintSetImportExportProvider : IConstraintSetImportExportProvider
{
    private readonly IMessenger messenger;
    private readonly IConstraintSetImportExportProvider repository;
    private bool isNotificationSuspended;

    public DocumentModificationDecoratorConstraintSetImportExportProvider(IConstraintSetImportExportProvider repository,
        IMessenger messenger)
    {
        this.messenger = messenger;
        this.repository = repository;
    }

    public void Export(IConstraintDocument document, IRepository mainRepository, ConstraintSetType constraintSetType,
        IReadOnlyList<(IScopeData positive, IScopeData negative)> selectedItems, IReadOnlyList<IRuleData> selectedRules)
    {
        isNotificationSuspended = true;
        try
        {
            repository.Export(document, mainRepository, constraintSetType, selectedItems, selectedRules);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The messenger parameter hides the field inside this method, so the inner Import gets the
    /// caller's messenger while SetDocumentModified still uses the injected field.
    /// </summary>
    public void Import(IConstraintDocument document, IRepository mainRepository, IMessenger messenger)
    {
        isNotificationSuspended = true;
        try
        {
            repository.Import(document, mainRepository,messenger);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Sends with isModified true for both callers, and returns without sending while the flag is
    /// set.
    /// </summary>
    private void SetDocumentModified(bool isModified = true, [CallerMemberName] string methodName = null!)
    {
        if (isNotificationSuspended)
        {
            return;
        }

        messenger.Send(new DocumentDataChangedMessage(this, isModified));
    }
}
