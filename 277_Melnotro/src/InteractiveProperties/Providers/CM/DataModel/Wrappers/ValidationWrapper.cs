/*
 * Wraps validation-conclusion entities for display as a two-level list of collapsible groups and
 * their child rows. A group wrapper owns an array of child wrappers and sets itself as each
 * child's Parent. It drives the children's Hidden flag from its own IsExpanded. Leaf wrappers
 * carry an action that jumps to the underlying rule. Expansion changes raise both a
 * property-changed notification and ExpandedChanged with the new state.
 */
using System;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.Designer.InteractiveProperties.DataModel;

namespace InteractiveProperties.Providers.CM.DataModel.Wrappers
{
    public interface IValidationWrapper
    {
        string Name { get; }
        bool IsExpanded { get; set; }
        bool IsGroup { get; }
        bool Hidden { get; }
        ConclusionKind ConclusionKind { get; }

        event EventHandler<bool> ExpandedChanged;

        void NavigateToRule();
    }

    public class ValidationWrapper : BaseWrapper, IValidationWrapper
    {
        /// <summary>
        /// Only the leaf constructor sets this; groups and empty-value wrappers keep it null, so
        /// NavigateToRule does nothing for them.
        /// </summary>
        private readonly Action navigateTuRule;
        private bool isExpanded = false;

        private ValidationWrapper[] childrenValidations;

        public ValidationWrapper(object wrappedObject, Action navigateTuRule)
            : base(wrappedObject)
        {
            this.IsGroup = false;
            this.navigateTuRule = navigateTuRule;
        }

        public ValidationWrapper(object wrappedObject, ValidationWrapper[] childrenValidations)
            : base(wrappedObject)
        {
            this.childrenValidations = childrenValidations;
            // The field is already false, so this leaves the state unchanged and raises no events;
            // the loop below sets each child's Hidden to true, so groups start collapsed.
            this.IsExpanded = false;
            this.IsGroup = true;

            foreach (var childValidation in this.ChildrenValidations)
            {
                childValidation.Parent = this;
                childValidation.Hidden = !IsExpanded;
            }
        }

        public ValidationWrapper(string emptyValue)
            : base(emptyValue)
        { }

        protected IValidationEntity ParentObject => WrappedObject as IValidationEntity;

        public string Name => ParentObject?.ColumnName;

        public bool IsGroup { get; private set; }

        public bool Hidden { get; private set; }

        /// <summary>
        /// Zero for leaf wrappers, whose children array is null.
        /// </summary>
        public int ChildrenCount => ChildrenValidations?.Length ?? 0;

        public ValidationWrapper Parent { get; set; }

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;

                    // Leaves have no children, so toggling their expansion only raises the two
                    // notifications below.
                    if (this.childrenValidations?.Any() == true)
                        foreach (var validation in this.ChildrenValidations)
                        {
                            validation.Hidden = !isExpanded;
                        }

                    NotifyPropertyChanged();
                    OnExpandedChanged(isExpanded);
                }
            }
        }

        public event EventHandler<bool> ExpandedChanged;

        public ValidationWrapper[] ChildrenValidations => childrenValidations;

        public ConclusionKind ConclusionKind => ParentObject.ConclusionKind;

        protected virtual void OnExpandedChanged(bool e)
        {
            this.ExpandedChanged?.Invoke(this, e);
        }

        public void NavigateToRule()
        {
            this.navigateTuRule?.Invoke();
        }
    }
}
