/*
 * One navigable entry in the validation results. It stores the identity string of a rule or a
 * constraint and the navigation service used to open it. ColumnName holds the rule name or
 * scope-group name supplied by the caller.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.UI.Services;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Adapters
{
    public class ValidationEntityAdapter : BaseEntityAdapter, IValidationEntity
    {
        private readonly bool                isConstraint;
        private readonly string              identity;
        private readonly INavigationService  navigationService;

        /// <summary>
        /// isConstraint defaults to false, so only callers describing a constraint need to pass it.
        /// </summary>
        public ValidationEntityAdapter( string columnName, string identity, ConclusionKind conclusionKind, INavigationService navigationService, bool isConstraint = false )
            : base( ObjectType.Validation )
        {
            ColumnName    = columnName;
            this.identity = identity;
            ConclusionKind = conclusionKind;
            this.navigationService = navigationService;
            this.isConstraint      = isConstraint;
        }

        public string         ColumnName     { get; }
        public ConclusionKind ConclusionKind { get; }

        public void NavigateToRule()
        {
            // The flag chooses the navigation target. Both branches pass the same query format,
            // e.g. identity "42" becomes "Identity=42".
            if ( isConstraint )
            {
                navigationService.NavigateToConstraint( $"Identity={identity}" );
            }
            else
            {
                navigationService.NavigateToRule($"Identity={identity}");   
            }
        }
    }
}
