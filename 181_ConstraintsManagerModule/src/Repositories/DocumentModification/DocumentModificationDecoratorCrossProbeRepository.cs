/*
 * Wraps a cross-probe repository so that changing any of the three cross-probe options marks the
 * document as modified. Each setter sets isNotificationSuspended, forwards the new value, then in
 * finally clears the flag and posts one DocumentDataChangedMessage, even if the inner setter
 * throws. Reading the options, running CrossProbe on an expression and building an expression for
 * a scope are forwarded without any message.
 */
using System.Runtime.CompilerServices;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.CrossProbe;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.Scopes.Nets;
using ConstraintsManager.Contracts.DataModels.Scopes.Objects;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories.Parts;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

internal class DocumentModificationDecoratorCrossProbeRepository : ICrossProbeRepository
{
    private readonly IMessenger messenger;
    private readonly ICrossProbeRepository repository;
    private bool isNotificationSuspended;

    public DocumentModificationDecoratorCrossProbeRepository(ICrossProbeRepository repository, IMessenger messenger)
    {
        this.messenger = messenger;
        this.repository = repository;
    }

    /// <summary>
    /// The message is sent whether or not value differs from the current option, because this
    /// decorator makes no comparison.
    /// </summary>
    public void SetZoomSelectedCrossProbeOption(ICrossProbeOptions options, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            repository.SetZoomSelectedCrossProbeOption(options, value);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void SetMaskCrossProbeOption(ICrossProbeOptions options, CrossProbeHighlightMode value)
    {
        isNotificationSuspended = true;
        try
        {
            repository.SetMaskCrossProbeOption(options, value);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void SetSelectPrimitivesCrossProbeOption(ICrossProbeOptions options, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            repository.SetSelectPrimitivesCrossProbeOption(options, value);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Forwarded as is; reading options, probing and building expressions send no message.
    /// </summary>
    public ICrossProbeOptions GetCrossProbeOptions()
    {
        return repository.GetCrossProbeOptions();
    }

    public bool CrossProbe(string expression, ICrossProbeOptions options)
    {
        return repository.CrossProbe(expression, options);
    }

    public string? GetCrossProbeExpression(IScopeData? scope)
    {
        return repository.GetCrossProbeExpression(scope);
    }

    /// <summary>
    /// Posts DocumentDataChangedMessage with this decorator as sender and isModified true for each
    /// setter, and does nothing while the flag is set.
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
