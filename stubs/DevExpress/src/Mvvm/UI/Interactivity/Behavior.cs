// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.ComponentModel;
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity {
    /// <summary>
    /// Behaviour added to an element: Attach gives it its AssociatedObject and runs OnAttached;
    /// Detach runs OnDetaching and lets the object go. A behaviour is attached to one object at
    /// a time. It is a Freezable, so bindings of its properties see the element's DataContext;
    /// its plain properties tell their changes through <see cref="RaisePropertyChanged"/>.
    /// </summary>
    public abstract class Behavior : Freezable, INotifyPropertyChanged {
        readonly Type associatedType;
        DependencyObject associatedObject;
        protected Behavior(Type associatedType) {
            this.associatedType = associatedType;
        }
        public DependencyObject AssociatedObject {
            get { return associatedObject; }
        }
        public void Attach(DependencyObject obj) {
            if(obj == associatedObject)
                return;
            if(associatedObject != null)
                throw new InvalidOperationException("The behavior is already attached to another object.");
            if(obj == null)
                throw new ArgumentNullException(nameof(obj));
            if(!associatedType.IsInstanceOfType(obj))
                throw new InvalidOperationException(GetType().Name + " attaches to " + associatedType.Name + " only, not to " + obj.GetType().Name + ".");
            associatedObject = obj;
            OnAttached();
        }
        public void Detach() {
            if(associatedObject == null)
                return;
            OnDetaching();
            associatedObject = null;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        protected virtual void OnAttached() {
        }
        protected virtual void OnDetaching() {
        }
        protected override Freezable CreateInstanceCore() {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }

    /// <summary>A behaviour for elements of type T.</summary>
    public abstract class Behavior<T> : Behavior where T : DependencyObject {
        protected Behavior() : base(typeof(T)) {
        }
        public new T AssociatedObject {
            get { return (T)base.AssociatedObject; }
        }
    }
}
