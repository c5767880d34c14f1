using System.IO;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Classes.DataHelpers;
using Rt_EDMS;

namespace ConstraintsManager.UI.ViewModels;

/// <summary>
/// The document editor's commands that work on the document as a whole, as 181's module runs them
/// through the document's command proxy (the editor view model registers them beside the commands
/// of its tabs): Validate lists the rules whose view model reports a bad value; SaveToFile and
/// OpenFromFile write the document's constraint sets and constraints to a template file and read
/// one back (the user chooses the file and the items); SaveToVault sends the document's file to the
/// vault as a new item and OpenFromVault adds the scope expressions, constraint sets and clearance
/// filters of a document file chosen in the vault; Synchronize reads the source design again and
/// RunDrcRulesCheck has the board check its rules, the violations read again.
/// </summary>
public sealed class DocumentCommands
{
    private readonly IConstraintDocument document;
    private readonly IViewModelBaseServices services;
    private readonly IDocumentSerializer serializer;
    private readonly Action documentReloaded;

    public DocumentCommands(IConstraintDocument document, IViewModelBaseServices services, IDocumentSerializer serializer, Action documentReloaded = null)
    {
        this.document = document;
        this.services = services;
        this.serializer = serializer;
        this.documentReloaded = documentReloaded;
    }

    private IRepository Repository => services.Repository;

    private bool IsReadOnly => services.FeatureSupportInfoProvider?.IsReadOnlyMode() ?? false;

    public void Register(ICommandProxyManagerService commandProxy)
    {
        commandProxy.RegisterCommand("Validate", new SimpleCommand(Validate));
        commandProxy.RegisterCommand("SaveToFile", new SimpleCommand(SaveToFile));
        commandProxy.RegisterCommand("OpenFromFile", new SimpleCommand(OpenFromFile, () => !IsReadOnly));
        commandProxy.RegisterCommand("SaveToVault", new SimpleCommand(SaveToVault));
        commandProxy.RegisterCommand("OpenFromVault", new SimpleCommand(OpenFromVault, () => !IsReadOnly));
        commandProxy.RegisterCommand("Synchronize", new SimpleCommand(Synchronize));
        commandProxy.RegisterCommand("RunDrcRulesCheck", new SimpleCommand(RunDrcRulesCheck, () => Repository.DataProvider.GetSourceBoard() != null));
    }

    /// <summary>
    /// Each rule of the document is given the view model the editor shows it in; those reporting a
    /// validation error are listed by kind and name.
    /// </summary>
    private void Validate()
    {
        var invalidRules = document.RulesByTypesMap.Values.SelectMany(rules => rules)
            .Where(rule => services.RuleFactory.Construct(rule) is ISupportValidationViewModel { HasValidationError: true })
            .Select(rule => $"{LocalizationHelper.GetLocalizedString(rule.RuleType)} {rule.Name}".Trim())
            .ToList();

        if (invalidRules.Count == 0)
        {
            services.DialogsProvider.ShowInfo("No rule has a bad value.", "Validate");
        }
        else
        {
            services.DialogsProvider.ShowError("Rules with bad values:" + Environment.NewLine + string.Join(Environment.NewLine, invalidRules), "Validate");
        }
    }

    /// <summary>
    /// Every rule of the document is offered, so each scope holding constraints is listed with its
    /// constraints chosen; the constraint sets are listed for the user to choose.
    /// </summary>
    private void SaveToFile()
    {
        Repository.ConstraintSetImportExportProvider.Export(document, Repository, ConstraintSetType.User,
            Array.Empty<(IScopeData, IScopeData)>(), document.RulesByTypesMap.Values.SelectMany(rules => rules).ToList());
    }

    private void OpenFromFile()
    {
        Repository.ConstraintSetImportExportProvider.Import(document, Repository, services.Messenger);
        documentReloaded?.Invoke();
    }

    /// <summary>
    /// The document is written under its file name to a folder of its own in the temporary folder,
    /// which the vault takes the file from.
    /// </summary>
    private void SaveToVault()
    {
        var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        var fileName = Path.Combine(folder, document.DocumentFileName);
        using (var stream = File.Create(fileName))
        {
            serializer.Serialize(stream, document);
        }

        var parameters = $"FileName={fileName}|ObjectKind=NewAnything|CreateNewItem=True";
        DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:SendToVault", ref parameters);
    }

    /// <summary>
    /// The user chooses a revision in the vault (nothing happens without a vault or when the choice
    /// is cancelled); its released document file of this document's kind is read and what it holds
    /// beside the design's own data is added, as a document stored on the board is read back.
    /// </summary>
    private void OpenFromVault()
    {
        var vaultHelper = new VaultHelperService();
        string vaultGuid = string.Empty, itemGuid = string.Empty, revisionGuid = string.Empty;
        if (!vaultHelper.ChooseRevision(ref vaultGuid, ref itemGuid, ref revisionGuid, string.Empty))
        {
            return;
        }

        var vault = vaultHelper.GetVaultByGUID(vaultGuid);
        var revision = vault?.ItemRevisionByGUID(revisionGuid);
        var file = revision == null ? null : EDP.Utils.GetEDMS_VaultFileCache()?.FindFirstFilePath(vault, revision,
            TULB_ReleasedFileType.eReleasedFileType_Released, Path.GetExtension(document.DocumentFileName));
        if (file == null || !file.GetSuccess() || !File.Exists(file.GetFilePath()))
        {
            services.DialogsProvider.ShowError($"No {Path.GetExtension(document.DocumentFileName)} file was found in the revision.");
            return;
        }

        IConstraintDocument stored;
        using (var stream = File.OpenRead(file.GetFilePath()))
        {
            stored = serializer.Deserialize(stream);
        }

        Repository.CustomExpressions.AddExpressionScopes(document, stored.ExpressionScopes.Values.ToArray());
        Repository.ClearanceDomain.AddClearanceConstraintSets(document, stored.ClearanceConstraintSets);
        Repository.ClearanceDomain.AddClearanceFilters(document, stored.ClearanceFilters);
        Repository.PhysicalDomain.AddPhysicalConstraintSets(document, stored.PhysicalConstraintSets);
        Repository.ElectricalDomain.AddElectricalNetsConstraintSets(document, stored.ElectricalNetsConstraintSets);
        Repository.ElectricalDomain.AddElectricalDiffPairsConstraintSets(document, stored.ElectricalDiffPairsConstraintSets);
        services.Messenger.Send(new ScopesChangedMessage(this));
        documentReloaded?.Invoke();
    }

    private async void Synchronize()
    {
        await Repository.DataProvider.RunSynchronizationAsync(document);
        services.Messenger.Send(new DataSynchronizedMessage(this));
        documentReloaded?.Invoke();
    }

    private void RunDrcRulesCheck()
    {
        Repository.DataProvider.RunViolationSynchronization();
        services.Messenger.Send(new DataSynchronizedMessage(this));
    }
}
