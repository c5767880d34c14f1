// Stand-in for the Blend SDK's System.Windows.Interactivity (see the README's stand-ins table):
// only what the tree calls.
using System;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// An action a trigger runs on the element it is attached to: Attach gives it its
    /// AssociatedObject, CallInvoke runs Invoke with the trigger's parameter.
    /// </summary>
    public abstract class TriggerAction : Freezable
    {
        private readonly Type associatedType;

        protected TriggerAction(Type associatedType)
        {
            this.associatedType = associatedType;
        }

        public DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject obj)
        {
            if (obj != null && !associatedType.IsInstanceOfType(obj))
                throw new InvalidOperationException(GetType().Name + " attaches to " + associatedType.Name + " only, not to " + obj.GetType().Name + ".");
            AssociatedObject = obj;
        }

        public void CallInvoke(object parameter)
        {
            if (AssociatedObject != null)
                Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    /// <summary>A trigger action for elements of type T.</summary>
    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
        protected TriggerAction() : base(typeof(T))
        {
        }

        protected new T AssociatedObject => (T)base.AssociatedObject;
    }
}

namespace System.Windows.Interactivity
{
    /// <summary>
    /// The behaviours attached to an element; adding one attaches it, removing detaches it. A freezable
    /// collection held by the element's property, so its behaviours are in the element's inheritance
    /// context (their bindings see its DataContext and ancestors).
    /// </summary>
    public sealed class BehaviorCollection : FreezableCollection<Behavior>
    {
        private readonly DependencyObject owner;

        internal BehaviorCollection(DependencyObject owner)
        {
            this.owner = owner;
            ((System.Collections.Specialized.INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (Behavior item in e.OldItems)
                    item.Detach();
            if (e.NewItems != null)
                foreach (Behavior item in e.NewItems)
                    item.Attach(owner);
        }
    }

    /// <summary>Holds each element's behaviours.</summary>
    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}
