/*
 * Wraps rule columns as a two-level tree of groups and child columns with shared visibility and
 * expansion. A group's visibility is derived from its children. Setting visibility cascades down
 * to the children and notifies the parent, so a group's state follows its members. Expansion
 * toggles the children's Hidden flag, and unlike validation groups, column groups start expanded.
 */
using System;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design;
using Melnotro.Designer.InteractiveProperties.DataModel;

namespace Melnotro.Designer.InteractiveProperties.Providers.CM.DataModel.Wrappers
{
    public interface IRuleColumnWrapper
    {
        string Name { get; }
        bool IsVisible { get; set; }
        bool IsExpanded { get; set; }
        bool IsGroup { get; }
        bool Hidden { get; }

        event EventHandler<bool> ExpandedChanged;

        event EventHandler<bool> VisibilityChanged;
    }

    public class RuleColumnWrapper : BaseWrapper, IRuleColumnWrapper
    {
        private bool isExpanded = false;

        private RuleColumnWrapper[] childrenColumns;

        public RuleColumnWrapper(object wrappedObject)
            : base(wrappedObject)
        { }

        public RuleColumnWrapper(object wrappedObject, RuleColumnWrapper[] childrenColumns)
            : base(wrappedObject)
        {
            this.childrenColumns = childrenColumns;

            foreach (var childColumn in childrenColumns)
            {
                childColumn.Parent = this;
            }

            // The field starts false, so this runs the setter: children get Hidden false and
            // notifications fire, though nothing can have subscribed yet.
            IsExpanded = true;
        }

        public RuleColumnWrapper(string emptyValue)
            : base (emptyValue)
        { }

        public RuleColumnWrapper Parent { get; set; }

        protected IColumnRuleEntity ParentObject => WrappedObject as IColumnRuleEntity;

        public string Name => ParentObject?.ColumnName;

        public bool IsVisible
        {

            get
            {
                // A group is visible when any child is: one visible and one hidden child give
                // true, two hidden children give false. The group entity's own flag is not read.
                if (IsGroup == true)
                    return childrenColumns?.Any(x => x.IsVisible == true) == true;

                return ParentObject?.IsVisible ?? false;
            }
            set
            {
                // With no entity, nothing is written and no events fire.
                if (ParentObject != null)
                {
                    ParentObject.IsVisible = value;

                    // Each child's setter notifies this wrapper as its Parent, so a group with
                    // three children raises its own notifications three times before the ones
                    // below.
                    if (this.childrenColumns?.Any() == true)
                        foreach (var column in this.ChildrenColumns)
                        {
                            column.IsVisible = value;
                        }

                    // Re-reads the parent's derived visibility after this change and reports it
                    // with the parent as sender.
                    if (Parent != null)
                    {
                        Parent.NotifyPropertyChanged(nameof(IsVisible));
                        Parent.OnVisibilityChanged(Parent.IsVisible);
                    }

                    NotifyPropertyChanged();

                    OnVisibilityChanged(value);
                }
            }
        }

        /// <summary>
        /// Decided by the entity's type, not by whether children were passed in.
        /// </summary>
        public bool IsGroup => ParentObject is IColumnGroupRuleEntity;

        /// <summary>
        /// Set only by the parent group's IsExpanded setter.
        /// </summary>
        public bool Hidden  {get; private set;}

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

                    if (this.childrenColumns?.Any() == true)
                        foreach (var column in this.ChildrenColumns)
                        {
                            column.Hidden = !isExpanded;
                        }

                    NotifyPropertyChanged();
                    OnExpandedChanged(isExpanded);
                }
            }
        }

        public event EventHandler<bool> ExpandedChanged;

        public event EventHandler<bool> VisibilityChanged;

        public RuleColumnWrapper[] ChildrenColumns => childrenColumns;

        protected virtual void OnExpandedChanged(bool e)
        {
            this.ExpandedChanged?.Invoke(this, e);
        }

        protected virtual void OnVisibilityChanged(bool e)
        {
            this.VisibilityChanged?.Invoke(this, e);
        }
    }
}
