/*
 * Adapts a design document view model to the design entity interface. It builds column-group
 * entities from the view model's grid columns and brackets batches of visibility changes with
 * begin and end update messages. Default-value display, validation results, the dialog switch and
 * document validation are passed on to the view model or sent as messages. The messenger given to
 * Initialize is passed on to every column and group adapter it creates.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.UI.Messages;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.UI.ViewModels.Design;
using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Adapters
{
    public class DesignEntityAdapter : BaseViewModelAdapter<DesignDocumentViewModel>, IDesignEntity
    {

        public DesignEntityAdapter( DesignDocumentViewModel viewModel, IMessenger messenger )
            : base( viewModel )
        {
            Initialize( messenger );
        }

        /// <summary>
        /// A new set of adapters is built on every read, so adapter instances are not stable
        /// between reads. Visibility changes made through them still reach the shared column view
        /// models.
        /// </summary>
        public IColumnGroupRuleEntity[] Columns => GetColumnsAdapters();

        /// <summary>
        /// Meant to be paired with EndUpdateColumns around several visibility changes. If no
        /// messenger is set, no message is sent.
        /// </summary>
        public void BeginUpdateColumns()
        {
           Messenger?.Send( new BeginColumnUpdateMessage(this, ColumnUpdateScoup.ColumnVisibility));
        }

        public void EndUpdateColumns()
        {
            Messenger?.Send( new EndColumnUpdateMessage(this, ColumnUpdateScoup.ColumnVisibility));
        }

        public bool ShowDefaultRuleValues
        {
            get => ViewModel.ShowDefaultRuleValues;
            set => ViewModel.ShowDefaultRuleValues = value;
        }

        IColumnGroupRuleEntity[] GetColumnsAdapters()
        {
            var   result    = new List<IColumnGroupRuleEntity>();
            
            // Distinct keeps the first occurrence, so groups follow the order in which each rule
            // class first appears among the columns.
            RuleClassType[] rules = ViewModel?.Columns.Select( x => x.RuleClassType ).Distinct().ToArray() ?? new RuleClassType[] { };
            
            foreach ( RuleClassType ruleType in rules )
            {
                if ( ruleType == RuleClassType.None )
                    continue;

                // In a differential view only differential columns are kept. Example: columns of a
                // non-differential type and of the Differential type give only the Differential
                // group.
                if ( ViewModel.ViewType == ConstraintsViewType.Differential && ruleType != RuleClassType.Differential )
                    continue;

                List<RuleColumnEntityAdapter> columns = new List<RuleColumnEntityAdapter>();
                // Within a group, columns are ordered by SortIndex, and columns the view model
                // reports as unavailable are skipped.
                foreach (ColumnBandViewModel column in ViewModel.Columns.Where(x => x.RuleClassType == ruleType).OrderBy( x => x.SortIndex ))
                {
                    if ( !ViewModel.IsColumnAvailable( column ) )
                        continue;

                    RuleColumnEntityAdapter columnEntity = new RuleColumnEntityAdapter( column );
                    // Each column adapter gets the messenger so that its own visibility setter can
                    // send column-scope messages.
                    columnEntity.Initialize( Messenger );
                    columns.Add( columnEntity );
                }

                // A group is created only if at least one available column remains, so rule types
                // with no usable columns do not appear.
                if ( columns.Count > 0 )
                {
                    RuleColumnGroupEntityAdapter ruleColumn =
                        new RuleColumnGroupEntityAdapter(
                                                         EnumHelper<RuleClassType>.GetDisplayValue( ruleType ),
                                                         columns.ToArray() );
                    
                    ruleColumn.Initialize( Messenger );
                    result.Add( ruleColumn );
                }
            }
                       
            return result.ToArray();
        }

        public IGroupValidationEntity[] ValidationConclusion
        {
            get => GetValidationConclusion( ViewModel.ValidationConclusion, ViewModel.NavigationService );
        }

        public void SwitchToDialogView()
        {
            Messenger.Send( new SwitchToDialogViewMessage( this ) );
        }

        public override void ValidateDocument()
        {
            // Validation is requested by a message carrying this adapter, not run directly on the
            // view model.
            Messenger.Send( new ValidateDocumentMessage(this) );           
        }
    }
}
