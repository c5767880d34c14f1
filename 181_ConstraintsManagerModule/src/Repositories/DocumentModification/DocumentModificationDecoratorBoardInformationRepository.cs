/*
 * Wraps another board information repository and passes every public call straight to it,
 * returning its result unchanged. Each public member either reads board data or, in
 * InvalidateAfterBoardChange, asks the wrapped repository to refresh. None of them posts a
 * document-changed message. The messenger and suspension flag have the same shape as in the other
 * document-modification decorators, where SetDocumentModified sends a DocumentDataChangedMessage
 * unless notifications are suspended.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules.Complex;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.Scopes.Collections;
using ConstraintsManager.Contracts.DataModels.Scopes.Nets;
using ConstraintsManager.Contracts.DataModels.Scopes.Objects;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Undo;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

internal class DocumentModificationDecoratorBoardInformationRepository : IBoardInformationRepository
{
    /// <summary>
    /// Channel that SetDocumentModified uses to post DocumentDataChangedMessage; the constructor
    /// stores it without checks.
    /// </summary>
    private readonly IMessenger messenger;
    /// <summary>
    /// Inner repository that does the real work; each public member forwards to it.
    /// </summary>
    private readonly IBoardInformationRepository repository;
    private bool isNotificationSuspended;

    public DocumentModificationDecoratorBoardInformationRepository(IBoardInformationRepository repository, IMessenger messenger)
    {
        this.messenger = messenger;
        this.repository = repository;
    }

    public IReadOnlyList<ILayerData> GetSignalLayers()
    {
        return repository.GetSignalLayers();
    }

    public ILayerData GetDefaultLayerSubScope()
    {
        return repository.GetDefaultLayerSubScope();
    }

    public IReadOnlyList<ILayerData> GetPredefinedLayers()
    {
        return repository.GetPredefinedLayers();
    }

    public ILayerData GetPredefinedLayer(LayerType layerType)
    {
        return repository.GetPredefinedLayer(layerType);
    }

    public IReadOnlyList<ILayerStackData> GetLayerStakups()
    {
        return repository.GetLayerStakups();
    }

    public IReadOnlyList<IImpedanceProfileData> GetImpedances(ImpedanceProfileType? type)
    {
        return repository.GetImpedances(type);
    }

    public int GetImpedanceCount()
    {
        return repository.GetImpedanceCount();
    }

    public IReadOnlyList<IPadViaTemplateData> GetPadViaTemplates()
    {
        return repository.GetPadViaTemplates();
    }

    /// <summary>
    /// Forwarded as is; unlike the modifying decorators, a refresh after a board change does not
    /// mark the document as modified here.
    /// </summary>
    public void InvalidateAfterBoardChange()
    {
        repository.InvalidateAfterBoardChange();
    }

    public string GetBoardId()
    {
        return repository.GetBoardId();
    }

    /// <summary>
    /// Posts one DocumentDataChangedMessage with this decorator as sender and the isModified flag,
    /// which defaults to true; it returns without sending while isNotificationSuspended is set.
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
