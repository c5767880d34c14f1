// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Collections.Specialized;
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity {
    /// <summary>The behaviours of an element: each one added is attached to it, each one removed is detached.</summary>
    public sealed class BehaviorCollection : FreezableCollection<Behavior> {
        DependencyObject owner;
        public BehaviorCollection() {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }
        internal void AttachTo(DependencyObject element) {
            owner = element;
            foreach(var behavior in this)
                behavior.Attach(element);
        }
        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            if(owner == null)
                return;
            if(e.OldItems != null)
                foreach(Behavior behavior in e.OldItems)
                    behavior.Detach();
            if(e.NewItems != null)
                foreach(Behavior behavior in e.NewItems)
                    behavior.Attach(owner);
        }
        protected override Freezable CreateInstanceCore() {
            return new BehaviorCollection();
        }
    }

    /// <summary>The attached Behaviors collection (Interaction.Behaviors in XAML).</summary>
    public static class Interaction {
        public static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("Behaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));
        /// <summary>The element's behaviours; the collection is made on first request.</summary>
        public static BehaviorCollection GetBehaviors(DependencyObject element) {
            var behaviors = (BehaviorCollection)element.GetValue(BehaviorsProperty);
            if(behaviors == null) {
                behaviors = new BehaviorCollection();
                element.SetValue(BehaviorsProperty, behaviors);
                behaviors.AttachTo(element);
            }
            return behaviors;
        }
    }
}
