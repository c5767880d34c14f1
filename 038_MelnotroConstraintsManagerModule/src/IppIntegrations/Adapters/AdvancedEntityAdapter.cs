/*
 * Exposes an advanced document view model to the host as an advanced entity. The host reaches the
 * view model's import, export and scope-manager commands through wrapper methods that run each
 * command only when it can execute. Validation and the switch to dialog view are not done here:
 * they are sent as messages through the messenger stored at construction. Custom expressions and
 * the validation conclusion are rebuilt from the view model on every read.
 */
using System.Collections.Generic;
using System.Windows.Input;

using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Advanced;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Module.IppIntegrations.Messages;
using Melnotro.ConstraintsManager.UI.Messages;
using Melnotro.ConstraintsManager.UI.ViewModels.Advanced;

using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Adapters;

public class AdvancedEntityAdapter : BaseViewModelAdapter<AdvancedDocumentViewModel>, IAdvancedEntity
{
    public AdvancedEntityAdapter(AdvancedDocumentViewModel viewModel, IMessenger messenger) : base(viewModel)
    {
        // SwitchToDialogView and ValidateDocument send through Messenger, so it has to be set here
        // before either of them can be called.
        Initialize(messenger);
    }

    public ICommand OpenCustomScopeManagerCommand => ViewModel.OpenCustomScopeManagerCommand;

    public ICommand ExportCustomScopesCommand => ViewModel.ExportCustomScopesCommand;

    public ICommand ImportCustomScopesCommand => ViewModel.ImportCustomScopesCommand;

    /// <summary>
    /// Each read builds a new array with one adapter per entry in AvailableCustomScopes, made from
    /// that entry's Group and Data. An empty scope list gives an empty array. Changes to the
    /// returned array do not reach the view model.
    /// </summary>
    public ICustomExpressionEntity[] CustomExpressions
    {
        get
        {
            List<ICustomExpressionEntity> entities = new List<ICustomExpressionEntity>();
            foreach (UI.Models.Advanced.AdvancedScopeExpressionModel customScope in ViewModel.AvailableCustomScopes)
            {
                entities.Add(new CustomExpressionEntityAdapter(customScope.Group, customScope.Data));
            }
            return entities.ToArray();
        }
    }

    public void OpenCustomScopesManager()
    {
        // CanExecute is checked first, so a disabled command is skipped without an error. The two
        // sibling methods below follow the same pattern, and all of them pass null as the command
        // parameter.
        if (OpenCustomScopeManagerCommand.CanExecute(null))
        {
            OpenCustomScopeManagerCommand.Execute(null);
        }
    }
    
    public void ImportCustomScopes()
    {
        if (ImportCustomScopesCommand.CanExecute(null))
        {
            ImportCustomScopesCommand.Execute(null);
        }
    }
    

    public void ExportCustomScopes()
    {
        if (ExportCustomScopesCommand.CanExecute(null))
        {
            ExportCustomScopesCommand.Execute(null);
        }
    }

    /// <summary>
    /// The result is recomputed on every read from the view model's current ValidationConclusion
    /// and NavigationService.
    /// </summary>
    public IGroupValidationEntity[] ValidationConclusion =>
        GetValidationConclusion(ViewModel.ValidationConclusion, ViewModel.NavigationService);

    public void SwitchToDialogView()
    {
        Messenger.Send(new SwitchToDialogViewMessage(this));
    }

    /// <summary>
    /// Validation is requested by sending a ValidateDocumentMessage with this adapter as its
    /// sender.
    /// </summary>
    public override void ValidateDocument()
    {
        Messenger.Send(new ValidateDocumentMessage(this));
    }
}
