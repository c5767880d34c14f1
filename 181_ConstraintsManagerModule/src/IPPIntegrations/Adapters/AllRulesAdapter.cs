/*
 * Exposes the all-rules page view model to the host integration. It inherits the shared settings
 * and cross-probe properties from BaseEntityAdapter and reports its kind as AllRules. It turns the
 * view model's available custom scopes into read-only expression entities, and lets the host
 * trigger the view model's scope manager, import and export commands.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.ViewModels.AllRules;
using ConstraintsManager.UI.ViewModels.Common.ScopeExpressions;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters
{
    internal class AllRulesAdapter : BaseEntityAdapter<AllRulesViewModel>, IAllRulesEntity
    {
        public AllRulesAdapter(AllRulesViewModel viewModel, IRepository repository, IMessenger messenger,
            IFeatureSupportInfoProvider featureSupport, IUndoManager undoManager) : base(viewModel, repository,
            messenger, featureSupport, undoManager)
        {
        }

        public override ObjectType GetEntityType()
        {
            return ObjectType.AllRules;
        }

        /// <summary>
        /// Builds a new array on every read, with one adapter per available custom scope carrying
        /// its group and data. With no scopes it returns an empty array, and adapters from earlier
        /// reads are not reused.
        /// </summary>
        public ICustomExpressionEntity[] CustomExpressions
        {
            get
            {
                var result = new List<ICustomExpressionEntity>();

                foreach (var custom in this.ViewModel.AvailableCustomScopes)
                {
                    result.Add(new CustomExpressionEntityAdapter(custom.Group, custom.Data));
                }

                return result.ToArray();
            }
        }

        public void OpenCustomScopesManager()
        {
            // Each of these commands runs only when CanExecute(null) allows it; otherwise the call
            // does nothing and reports nothing back to the caller.
            if (this.ViewModel.OpenCustomScopeManagerCommand.CanExecute(null))
            {
                this.ViewModel.OpenCustomScopeManagerCommand.Execute(null);
            }
        }

        public void ImportCustomScopes()
        {
            if (this.ViewModel.ImportCustomScopesCommand.CanExecute(null))
            {
                this.ViewModel.ImportCustomScopesCommand.Execute(null);
            }
        }

        public void ExportCustomScopes()
        {
            if (this.ViewModel.ExportCustomScopesCommand.CanExecute(null))
            {
                this.ViewModel.ExportCustomScopesCommand.Execute(null);
            }
        }
    }
}
