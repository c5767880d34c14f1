/*
 * Shows the detail view of the rule bound to CurrentCell, keeping one ContentPresenter per rule
 * name so templates are not rebuilt on every change. The cache dictionary is supplied from outside
 * through CacheContentPresenters, so whoever binds it owns it and can share it. Presenters created
 * here go both into that dictionary and into the PART_MainGrid panel from the XAML. Each change of
 * CurrentCell collapses every cached presenter, then shows only the one keyed by the new rule's
 * name, creating it on first use.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Utils;
using Melnotro.ConstraintsManager.UI.Views.TemplateSelectors;
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    /// <summary>
    /// Interaction logic for RuleDetailControl.xaml
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:Field names should not contain underscore", Justification = "WPF convention.")]
    public partial class RuleDetailControl : UserControl
    {
        /// <summary>
        /// Shared by all instances, so every presenter built below picks its template through this
        /// one selector object.
        /// </summary>
        private static readonly RuleDetailTemplateSelector ruleDetailTemplateSelector = new RuleDetailTemplateSelector();

        public RuleDetailControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Changing this value drives the presenter switch in OnCurrentCellPropertyChanged; it is
        /// typed object so any cell content can be bound, but only BaseRule values have an effect.
        /// </summary>
        public static readonly DependencyProperty CurrentCellProperty = DependencyProperty.Register(
            "CurrentCell", 
            typeof(object), 
            typeof(RuleDetailControl), 
            new PropertyMetadata(default(object), OnCurrentCellPropertyChanged));

        /// <summary>
        /// Expected to hold a Dictionary&lt;string, ContentPresenter&gt; keyed by rule name; any
        /// other value, including the null default, makes a CurrentCell change do nothing.
        /// </summary>
        public static readonly DependencyProperty CacheContentPresentersProperty = DependencyProperty.Register(
            "CacheContentPresenters",
            typeof(object),
            typeof(RuleDetailControl),
            new PropertyMetadata(null));

        public static readonly DependencyProperty CurrentConstraintsViewTypeProperty = DependencyProperty.Register(
            "CurrentConstraintsViewType",
            typeof(ConstraintsViewType),
            typeof(RuleDetailControl),
            new PropertyMetadata(null));

        public object CacheContentPresenters
        {
            get => GetValue(CacheContentPresentersProperty);
            set => SetValue(CacheContentPresentersProperty, value);
        }

        public object CurrentCell
        {
            get => GetValue(CurrentCellProperty);
            set => SetValue(CurrentCellProperty, value);
        }

        /// <summary>
        /// Example: showing rule "A" creates presenter A; then "B" collapses A and creates B; going
        /// back to "A" collapses both, reuses A with its Content reset and makes it visible. A
        /// non-rule value, a missing cache or a null rule name returns before anything is
        /// collapsed, so the previous detail stays shown.
        /// </summary>
        private static void OnCurrentCellPropertyChanged(DependencyObject ruleDetailControl, DependencyPropertyChangedEventArgs e)
        {
            if (ruleDetailControl is RuleDetailControl detailConstraintsControl)
            {
                object currentRule = detailConstraintsControl.CurrentCell;
                if (currentRule is BaseRule baseRule)
                {
                    if (ruleDetailControl.GetValue(CacheContentPresentersProperty) is Dictionary<string, ContentPresenter> cacheContentPresenters)
                    {
                        string key = baseRule.Name;
                        if (key != null)
                        {
                            var gridMainGrid = FindChildHelper.FindChild<Grid>(ruleDetailControl, "PART_MainGrid");
                            // Collapsing everything before the lookup leaves only the selected
                            // presenter visible, since a newly created ContentPresenter keeps the
                            // default Visible state.
                            SetCollapsedVisibilityContentPresenters(cacheContentPresenters);

                            if (cacheContentPresenters.TryGetValue(key, out var contentPresenter))
                            {
                                // Content is reassigned because the cached presenter may still
                                // hold an earlier rule object with the same name.
                                contentPresenter.Content = baseRule;
                                contentPresenter.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                var newContentPresenter = new ContentPresenter
                                {
                                    Content = baseRule,
                                    ContentTemplateSelector = ruleDetailTemplateSelector
                                };
                                // Cached before being added to the grid so later changes find it
                                // by name; any later rule with the same name reuses this
                                // presenter.
                                cacheContentPresenters.Add(key, newContentPresenter);
                                gridMainGrid.Children.Add(newContentPresenter);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null dictionary values are skipped rather than dereferenced.
        /// </summary>
        private static void SetCollapsedVisibilityContentPresenters(Dictionary<string, ContentPresenter> cacheContentPresenters)
        {
            foreach (var contentPresenter in cacheContentPresenters)
            {
                if (contentPresenter.Value != null)
                {
                    contentPresenter.Value.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}
