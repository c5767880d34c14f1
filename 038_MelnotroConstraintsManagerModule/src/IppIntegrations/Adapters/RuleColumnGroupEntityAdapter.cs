/*
 * Groups rule column adapters under one display name. The group's visibility is derived from its
 * children, and setting it changes each child. The whole change is bracketed by group-scope update
 * messages.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design;
using Melnotro.ConstraintsManager.UI.Messages;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Adapters
{
    public class RuleColumnGroupEntityAdapter : BaseEntityAdapter, IColumnGroupRuleEntity
    {

        public RuleColumnGroupEntityAdapter( string columnName, RuleColumnEntityAdapter[] childrenColumns )
            : base(ObjectType.RuleColumnGroup)
        {
            ColumnName = columnName;
            ChildrenColumns = childrenColumns;
        }

        public string              ColumnName       { get; }

        public bool                IsVisible
        {
            // The group counts as visible if any child is visible. Example: children that are
            // visible, not visible gives true. With no children, or a null array, it gives false.
            get => ChildrenColumns?.Any( x => x.IsVisible ) ?? false; 
            set
            {
                Messenger?.Send( new BeginColumnUpdateMessage( this, ColumnUpdateScoup.ColumnGroup ) );
                // Each child's setter sends its own column-scope begin and end messages, so
                // listeners see these pairs nested inside the group-scope pair.
                foreach ( IColumnRuleEntity column in ChildrenColumns )
                {
                    column.IsVisible = value;
                }
                Messenger?.Send( new EndColumnUpdateMessage( this, ColumnUpdateScoup.ColumnGroup ) );
            }
        }

        public IColumnRuleEntity[] ChildrenColumns  { get; }
    }
}
