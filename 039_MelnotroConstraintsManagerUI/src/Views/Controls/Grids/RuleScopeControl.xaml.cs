/*
 * Follows the same caching pattern as the rule detail control but is driven by CurrentRule and
 * uses the scope template selector. Each change collapses every presenter in the externally
 * supplied CacheContentPresenters dictionary, then shows the one stored under the rule's name, or
 * creates one, caches it and adds it to PART_MainGrid.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Utils;
using Melnotro.ConstraintsManager.UI.Views.TemplateSelectors;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    /// <summary>
    /// Interaction logic for RuleScopeControl.xaml
    /// </summary>
    public partial class RuleScopeControl : UserControl
    {
        /// <summary>
        /// One selector object serves every instance of this control and every presenter created
        /// below.
        /// </summary>
        private static readonly RuleScopeTemplateSelector ruleScopeTemplateSelector = new RuleScopeTemplateSelector();

        public RuleScopeControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each change runs OnCurrentRulePropertyChanged; values that are not BaseRule are ignored
        /// and leave the shown presenter unchanged.
        /// </summary>
        public static readonly DependencyProperty CurrentRuleProperty = DependencyProperty.Register(
            "CurrentRule",
            typeof(object),
            typeof(RuleScopeControl),
            new PropertyMetadata(default(object), OnCurrentRulePropertyChanged));

        /// <summary>
        /// Must hold a Dictionary&lt;string, ContentPresenter&gt; for switching to happen; the null
        /// default disables it.
        /// </summary>
        public static readonly DependencyProperty CacheContentPresentersProperty = DependencyProperty.Register(
            "CacheContentPresenters",
            typeof(object),
            typeof(RuleScopeControl),
            new PropertyMetadata(null));

        public object CacheContentPresenters
        {
            get => GetValue(CacheContentPresentersProperty);
            set => SetValue(CacheContentPresentersProperty, value);
        }

        public object CurrentRule
        {
            get => GetValue(CurrentRuleProperty);
            set => SetValue(CurrentRuleProperty, value);
        }

        /// <summary>
        /// Rule names are the cache keys, so two distinct rule objects named "X" share one
        /// presenter, whose Content is swapped to whichever was set last.
        /// </summary>
        private static void OnCurrentRulePropertyChanged(DependencyObject ruleScopeControl, DependencyPropertyChangedEventArgs e)
        {
            if (ruleScopeControl is RuleScopeControl scopeControl)
            {
                object currentRule = scopeControl.CurrentRule;
                if (currentRule is BaseRule baseRule)
                {
                    if (ruleScopeControl.GetValue(CacheContentPresentersProperty) is Dictionary<string, ContentPresenter> cacheContentPresenters)
                    {
                        string key = baseRule.Name;
                        if (key != null)
                        {
                            var gridMainGrid = FindChildHelper.FindChild<Grid>(ruleScopeControl, "PART_MainGrid");
                            // Hides every cached presenter first; only the selected one is then
                            // made visible or created, and new presenters start visible.
                            SetCollapsedVisibilityContentPresenters(cacheContentPresenters);

                            if (cacheContentPresenters.TryGetValue(key, out var contentPresenter))
                            {
                                contentPresenter.Content = baseRule;
                                contentPresenter.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                var newContentPresenter = new ContentPresenter
                                {
                                    Content = baseRule,
                                    ContentTemplateSelector = ruleScopeTemplateSelector
                                };
                                cacheContentPresenters.Add(key, newContentPresenter);
                                // A presenter joins the main grid only once, on first use of its
                                // key; later switches only toggle its visibility.
                                gridMainGrid.Children.Add(newContentPresenter);
                            }
                        }
                    }
                }
            }
        }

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
