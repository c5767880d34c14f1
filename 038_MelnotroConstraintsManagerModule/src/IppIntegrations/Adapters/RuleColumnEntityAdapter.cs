/*
 * Wraps one grid column band view model as a rule column entity. The display name and visibility
 * are read from the model. Setting visibility is bracketed by begin and end messages of column
 * scope, so listeners can treat it as a single update.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design;
using Melnotro.ConstraintsManager.UI.Messages;
using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Adapters
{
    public class RuleColumnEntityAdapter : BaseEntityAdapter, IColumnRuleEntity
    {
        readonly ColumnBandViewModel model;
        public RuleColumnEntityAdapter( ColumnBandViewModel model )
            : base( ObjectType.RuleColumn )
        {
            this.model = model;
        }

        public string ColumnName => model.DisplayName;

        public bool IsVisible
        {
            get => model.IsVisible;
            set
            {
                // The messages are sent even when the value is unchanged. Without a messenger,
                // visibility still changes, just without messages.
                Messenger?.Send( new BeginColumnUpdateMessage( this, ColumnUpdateScoup.Column ) );
                model.IsVisible = value;
                Messenger?.Send( new EndColumnUpdateMessage( this, ColumnUpdateScoup.Column ) );
            }
        }
    }
}
