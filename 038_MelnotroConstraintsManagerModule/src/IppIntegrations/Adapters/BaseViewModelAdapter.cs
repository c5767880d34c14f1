/*
 * Generic base for adapters that expose a document view-child view model through entity
 * interfaces. Unit system, cross-probe options and sync go straight to the wrapped view model. The
 * main logic, GetValidationConclusion, turns a flat sequence of validation conclusions into one
 * group per validation kind. Each group holds navigable entries for the rule and constraint
 * objects its conclusions refer to. Derived adapters supply ValidateDocument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Adapters
{
    public abstract class BaseViewModelAdapter<T> : BaseEntityAdapter
        where T: class, IDocumentViewChildViewModel
    {
        public abstract void ValidateDocument();

        /// <summary>
        /// The view model is dereferenced for the base constructor before ViewModel is assigned, so
        /// a null argument throws here.
        /// </summary>
        protected BaseViewModelAdapter( T viewModel )
            : base( viewModel.GetNotificationObjectType() )
        {
            ViewModel = viewModel;
        }

        public T ViewModel { get; }
        
        public UnitSystem UnitSystem
        {
            get => ViewModel.UnitSystem;
            set => ViewModel.UnitSystem = value;
        }

        /// <summary>
        /// The input is enumerated several times: once to group it, then twice for each kind. A
        /// lazily produced sequence is therefore evaluated again on each pass. Example: conclusions
        /// (K1, rule r1), (K1, rule r1) and (K2, constraint c1) give two groups: K1 with one child
        /// for r1, and K2 with one child for c1.
        /// </summary>
        protected IGroupValidationEntity[] GetValidationConclusion( IEnumerable<IValidationConclusion> validationConclusion,
                                                                    INavigationService                navigationService )
        {
            List<IGroupValidationEntity> result = new List<IGroupValidationEntity>();
            // The first conclusion of each validation kind stands for the whole group. Its Kind is
            // used for the group and for every child, even if later conclusions of the same kind
            // carry a different Kind.
            IValidationConclusion[]      conclusions = validationConclusion.GroupBy( p => p.ValidationKind )
                                                                           .Select( group => group.First() )
                                                                           .ToArray();

            for ( var i = 0; i < conclusions.Length; i++ )
            {
                var   conclusion             = conclusions[ i ];
                List<object> entities   = new List<object>();

                entities.AddRange(validationConclusion.Where(p => p.ValidationKind == conclusion.ValidationKind)
                                                      .Select(p => p.Object)
                                                      .Distinct());
                
                // Mirrored conclusions also contribute their second object, so both sides of a
                // paired conclusion can appear as entries.
                entities.AddRange(validationConclusion.OfType<IMirroredConclusion>()
                                                      .Where(p => p.ValidationKind == conclusion.ValidationKind)
                                                      .Select(p => p.Object2)
                                                      .Distinct());

                List<IValidationEntity> children = new List<IValidationEntity>();
                // A second Distinct merges objects that appear both as Object and as Object2.
                // Objects that are neither rule data nor constraint data are dropped without an
                // entry.
                foreach ( object entity in entities.Distinct() )
                {
                    switch ( entity )
                    {
                        case IRuleData ruleData:
                        {
                            // Default rules are left out. A group can therefore end up with no
                            // children and still be added.
                            if (!ruleData.IsDefault )
                            {
                                ValidationEntityAdapter validationEntity = new ValidationEntityAdapter( ruleData.Name, ruleData.Identity.ToString(), conclusion.Kind, navigationService );
                                children.Add( validationEntity );
                            }
                            break;
                        }
                        case IConstraintData constraintData:
                        {
                            // Constraint entries are labelled with their scope group's name and
                            // flagged as constraints, so that navigation targets the constraint
                            // rather than a rule.
                            ValidationEntityAdapter validationEntity = new ValidationEntityAdapter( constraintData.ScopeGroup.Name, constraintData.Identity.ToString(), conclusion.Kind, navigationService, true );
                            children.Add( validationEntity );
                            break;
                        }
                    }
                }

                ValidationGroupEntityAdapter ruleGroup =
                    new ValidationGroupEntityAdapter( conclusion.ValidationKind.GetDisplayValue(), conclusion.Kind, children.ToArray() );

                result.Add( ruleGroup );
            }

            return result.ToArray();
        }

        public bool ZoomSelected
        {
            get => ViewModel.CrossProbeOptions.ZoomSelected;
            set => ViewModel.CrossProbeOptions.ZoomSelected = value;
        }

        public bool IsMaskOverlay
        {
            get => ViewModel.CrossProbeOptions.IsMaskOverlay;
            // Assigning false does nothing. The overlay flags change only when another mode is
            // chosen with true, which makes them act as mutually exclusive options.
            set
            {
                if ( value )
                    ViewModel.CrossProbeOptions.Mode = Implementation.CrossProbe.CrossProbeHighlightMode.Mask;
            }
        }

        public bool IsDimOverlay
        {
            get => ViewModel.CrossProbeOptions.IsDimOverlay;
            set
            {
                if (value)
                    ViewModel.CrossProbeOptions.Mode = Implementation.CrossProbe.CrossProbeHighlightMode.Dim;
            }
        }

        public bool IsNormalOverlay
        {
            get => ViewModel.CrossProbeOptions.IsNormalOverlay;
            set
            {
                if ( value )
                    ViewModel.CrossProbeOptions.Mode = Implementation.CrossProbe.CrossProbeHighlightMode.Normal;
            }
        }

        public bool SelectPrimitives
        {
            get => ViewModel.CrossProbeOptions.SelectPrimitives;
            set => ViewModel.CrossProbeOptions.SelectPrimitives = value;
        }

        public bool IsSyncRequired => ViewModel.IsSyncRequired;
        public void ExecuteSync()
        {
            ViewModel.ExecuteSync();
        }
    }
}
