/*
 * Wraps an IFeatureSupportInfoProvider and passes each feature query straight to it, returning its
 * answer unchanged. The only setter, SetIsCMTechnologySetSupported, is delegated inside a
 * try/finally. The finally block clears the suspension flag and sends a DocumentDataChangedMessage
 * with isModified true through the messenger, even if the inner call throws. No undo manager is
 * involved.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using Infrastructure.Messaging.Interfaces;
using System.Runtime.CompilerServices;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

internal class DocumentModificationDecoratorFeatureSupportInfoProvider : IFeatureSupportInfoProvider
{
    private readonly IMessenger messenger;
    private readonly IFeatureSupportInfoProvider repository;
    /// <summary>
    /// True only while the inner setter runs. It is cleared before SetDocumentModified is called,
    /// so that call sends its message.
    /// </summary>
    private bool isNotificationSuspended = false;

    public DocumentModificationDecoratorFeatureSupportInfoProvider(IFeatureSupportInfoProvider repository, IMessenger messenger)
    {
        this.messenger = messenger;
        this.repository = repository;
    }

    /// <summary>
    /// Sends exactly one change message per call, after the wrapped provider has been updated or
    /// has thrown.
    /// </summary>
    public void SetIsCMTechnologySetSupported(bool isCMTechnologySetSupported)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.repository.SetIsCMTechnologySetSupported(isCMTechnologySetSupported);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.SetIsCMTechnologySetSupported));
        }
    }

    /// <summary>
    /// The query methods from here on forward directly, with no flag or message.
    /// </summary>
    public bool SupportsCustomRoutingTopology()
    {
        return this.repository.SupportsCustomRoutingTopology();
    }

    public bool SupportsTopologyGraph()
    {
        return this.repository.SupportsTopologyGraph();
    }

    public bool IsReadOnlyMode()
    {
        return this.repository.IsReadOnlyMode();
    }

    public bool SupportsImportFromDirectives()
    {
        return this.repository.SupportsImportFromDirectives();
    }

    public bool SupportsChangingLayerStackSource()
    {
        return this.repository.SupportsChangingLayerStackSource();
    }

    public bool SupportsConstraintGroups()
    {
        return this.repository.SupportsConstraintGroups();
    }

    public bool EnableTestsAutomation()
    {
        return this.repository.EnableTestsAutomation();
    }

    public bool SupportsAdvancedRules()
    {
        return this.repository.SupportsAdvancedRules();
    }

    public bool SupportsZAxisClearance()
    {
        return this.repository.SupportsZAxisClearance();
    }

    /// <summary>
    /// Same guard as in the electrical decorator. The message carries this decorator as sender.
    /// </summary>
    private void SetDocumentModified(bool isModified = true, [CallerMemberName] string methodName = null)
    {
        if (this.isNotificationSuspended)
        {
            return;
        }
        this.messenger.Send(new DocumentDataChangedMessage(this, isModified));
    }

}
