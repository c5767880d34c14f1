/*
 * Wraps a schematic directive rules repository and forwards all three public members to it
 * unchanged, and sends no messages from them. SetDocumentModified sends a
 * DocumentDataChangedMessage with the given flag unless isNotificationSuspended is set.
 */
using System.Runtime.CompilerServices;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Messages.Document;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

internal class DocumentModificationDecoratorSchematicDirectiveRulesRepository : ISchematicDirectiveRulesRepository
{
    private readonly IMessenger messenger;
    private readonly ISchematicDirectiveRulesRepository repository;

    private bool isNotificationSuspended;

    public DocumentModificationDecoratorSchematicDirectiveRulesRepository(ISchematicDirectiveRulesRepository repository,
        IMessenger messenger)
    {
        this.messenger = messenger;
        this.repository = repository;
    }

    /// <summary>
    /// Passes straight through, so adding or updating additional info sends no change message from
    /// this wrapper.
    /// </summary>
    public void AddOrUpdateRuleAdditionalInfo(IRuleData ruleData, ISchematicRuleAdditionalInfo ruleAdditionalInfo)
    {
        repository.AddOrUpdateRuleAdditionalInfo(ruleData, ruleAdditionalInfo);
    }

    public bool GetRuleAdditionalInfo(IRuleData ruleData, out ISchematicRuleAdditionalInfo ruleAdditionalInfo)
    {
        return repository.GetRuleAdditionalInfo(ruleData, out ruleAdditionalInfo);
    }

    public void Refresh()
    {
        repository.Refresh();
    }

    /// <summary>
    /// CallerMemberName supplies methodName, but the message carries only this wrapper as sender
    /// and the isModified flag.
    /// </summary>
    private void SetDocumentModified(bool isModified = true, [CallerMemberName] string methodName = null)

    {
        if (isNotificationSuspended)
            return;

        messenger.Send(new DocumentDataChangedMessage(this, isModified));
    }
}
