/*
 * Keeps a Breadcrumb control and an INavigationSource in step in both directions. When the source
 * raises NavigationPathChanged, and once when the breadcrumb first loads, the source's path is fed
 * into the breadcrumb as parent-child trail pairs. When the breadcrumb raises
 * NavigateToSelectedItem, its trail is pushed back to the source through SetNavigationPath. Each
 * direction runs between BeginUpdate and EndUpdating on the breadcrumb.
 */
using Melnotro.LayerStackManager.UI.Controls.Breadcrumb;
using Melnotro.LayerStackManager.UI.ViewModels.Abstracts;
using DevExpress.Mvvm.UI.Interactivity;
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.LayerStackManager.UI.Behaviors
{
    public class BreadcrumbNavigationBehavior : Behavior<Breadcrumb>
    {
        public static readonly DependencyProperty NavigationSourceProperty = DependencyProperty.Register(
            nameof(NavigationSource),
            typeof(INavigationSource),
            typeof(BreadcrumbNavigationBehavior),
            new PropertyMetadata(null, OnNavigationSourceChanged));

        public INavigationSource NavigationSource
        {
            get => (INavigationSource)GetValue(NavigationSourceProperty);
            set => SetValue(NavigationSourceProperty, value);
        }

        private static void OnNavigationSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is BreadcrumbNavigationBehavior behavior)
            {
                // A replaced source loses its handler and the new source is subscribed here.
                if (e.OldValue is INavigationSource oldSource)
                    oldSource.NavigationPathChanged -= behavior.OnNavigationPathChanged;
                // RegisterEvents does nothing when the new value is null, so clearing the property
                // leaves the old source unsubscribed and no new one hooked.
                behavior.RegisterEvents();
            }
        }

        private void RegisterEvents()
        {
            if (NavigationSource == null)
                return;

            NavigationSource.NavigationPathChanged += OnNavigationPathChanged;
        }

        protected override void OnAttached()
        {
            AssociatedObject.Loaded += OnBreadcrumbLoaded;
            AssociatedObject.NavigateToSelectedItem += OnNavigateToSelectedItem;

            base.OnAttached();
        }

        private void OnNavigateToSelectedItem(object sender, RoutedEventArgs e)
        {
            // The finally block keeps BeginUpdate and EndUpdating paired even if reading the trail
            // or setting the path throws.
            AssociatedObject.BeginUpdate();
            try
            {
                NavigationSource?.SetNavigationPath(AssociatedObject.GetTrail());
            }
            finally
            {
                AssociatedObject.EndUpdating();
            }            
        }

        private void OnBreadcrumbLoaded(object sender, RoutedEventArgs e)
        {
            // Because the handler unhooks itself, the initial sync runs only on the first Loaded;
            // later changes arrive through the source's NavigationPathChanged event.
            AssociatedObject.Loaded -= OnBreadcrumbLoaded;
            OnNavigationPathChanged(sender, System.EventArgs.Empty);
        }

        protected override void OnDetaching()
        {
            if (NavigationSource != null)
            {
                NavigationSource.NavigationPathChanged -= OnNavigationPathChanged;
            }

            AssociatedObject.NavigateToSelectedItem -= OnNavigateToSelectedItem;

            base.OnDetaching();
        }

        private void OnNavigationPathChanged(object sender, System.EventArgs e)
        {
            // The source event can fire while no breadcrumb is attached, and then there is nothing
            // to update.
            if (AssociatedObject == null)
                return;

            AssociatedObject.BeginUpdate();
            try
            {
                // A null source or a null path gives an empty list, so no trail is added. Each
                // item is paired with the one before it: path [A, B, C] gives AddTrail(null, A),
                // AddTrail(A, B), AddTrail(B, C), so the root has a null parent.
                var path = NavigationSource?.GetNavigationPath() ?? new List<object>();
                object prevParent = null;
                foreach (var p in path)
                {
                    AssociatedObject.AddTrail(prevParent, p);
                    prevParent = p;
                }
            }
            finally
            {
                AssociatedObject.EndUpdating();
            }            
        }
    }
}
