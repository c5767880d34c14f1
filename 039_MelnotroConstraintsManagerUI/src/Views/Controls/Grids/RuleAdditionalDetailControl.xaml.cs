/*
 * Shows an extra detail view for the rule in CurrentCell, keeping one ContentPresenter per rule
 * Name in the dictionary supplied through CacheContentPresenters. When CurrentCell changes to a
 * BaseRule with a non-null Name, every cached presenter is collapsed. The presenter for that name
 * is then reused and made visible, or else it is created with the shared template selector, cached
 * and added to PART_MainGrid.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.ViewModels.Grids.ViewBase;
using Melnotro.ConstraintsManager.UI.Views.TemplateSelectors;
using Melnotro.ConstraintsManager.UI.Utils;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    /// <summary>
    /// Interaction logic for RuleAdditionalDetailControl.xaml
    /// </summary>
    public partial class RuleAdditionalDetailControl : UserControl
    {
        /// <summary>
        /// Static, so one selector instance is shared by every control and every presenter it
        /// creates.
        /// </summary>
        private static readonly RuleAdditionalDetailTemplateSelector ruleAdditionalDetailTemplateSelector = new RuleAdditionalDetailTemplateSelector();

        public static readonly DependencyProperty CurrentCellProperty = DependencyProperty.Register(
            "CurrentCell", typeof(object), typeof(RuleAdditionalDetailControl), new PropertyMetadata(default(object), OnCurrentCellPropertyChanged));

        /// <summary>
        /// Typed as object but read as Dictionary&lt;string, ContentPresenter&gt;, so the cast
        /// throws if another type is bound. The dictionary must be set before CurrentCell changes,
        /// because the callback uses it directly.
        /// </summary>
        public static readonly DependencyProperty CacheContentPresentersProperty = DependencyProperty.Register(
            "CacheContentPresenters", typeof(object), typeof(RuleAdditionalDetailControl));

        public RuleAdditionalDetailControl()
        {
            InitializeComponent();
        }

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

        private static void OnCurrentCellPropertyChanged(DependencyObject ruleDetailControl,
            DependencyPropertyChangedEventArgs e)
        {
            if (ruleDetailControl is not RuleAdditionalDetailControl ruleAdditionalDetailControl) return;

            var currentCell = ruleAdditionalDetailControl.CurrentCell;
            // Non-rule values, including null, return before anything is collapsed, so the
            // presenter already shown stays visible.
            if (currentCell is not BaseRule baseRule) return;

            var cacheContentPresenters =
                (Dictionary<string, ContentPresenter>) ruleDetailControl.GetValue(CacheContentPresentersProperty);
            var typeRuleName = baseRule?.Name;
            if (typeRuleName == null) return;

            var grid = ruleDetailControl.FindChild<Grid>("PART_MainGrid");

            SetCollapsedVisibilityContentPresenters(cacheContentPresenters);
            // Presenters are keyed by rule Name, so two rules with the same Name share one
            // presenter whose Content is swapped. A newly created presenter is visible by default.
            if (cacheContentPresenters.TryGetValue(typeRuleName, out var contentPresenter))
            {
                contentPresenter.Content = baseRule;
                contentPresenter.Visibility = Visibility.Visible;
            }
            else
            {
                contentPresenter = new ContentPresenter
                {
                    Content = baseRule,
                    ContentTemplateSelector = ruleAdditionalDetailTemplateSelector
                };
                cacheContentPresenters.Add(typeRuleName, contentPresenter);
                grid.Children.Add(contentPresenter);
            }
        }

        private static void SetCollapsedVisibilityContentPresenters(Dictionary<string,
            ContentPresenter> cacheContentPresenters)
        {
            foreach (var baseCell in cacheContentPresenters)
            {
                // Null entries are skipped. Only visibility changes, so collapsed presenters stay
                // in the grid and the cache for reuse.
                if (baseCell.Value != null) baseCell.Value.Visibility = Visibility.Collapsed;
            }
        }
    }
}
