using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Melnotro.Designer.InteractiveProperties.Common;
using Melnotro.Designer.InteractiveProperties.DataModel;

namespace Melnotro.Designer.InteractiveProperties.Views
{
    /// <summary>
    /// The base of the panel's view models: the behaviours attached to it decide which of its
    /// properties are visible and enabled (all are, unless a behaviour says otherwise), and tell
    /// the panel when that may have changed.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        private readonly List<BaseBehavior> behaviors = new List<BaseBehavior>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised with a property's name when its visibility may have changed.</summary>
        public event EventHandler<string> PropertyVisibleChanged;

        /// <summary>Raised with a property's name when its being enabled may have changed.</summary>
        public event EventHandler<string> PropertyEnabledChanged;

        [ViewGeneratorIgnore]
        public virtual MeasurementSystem MeasurementSystem => MeasurementSystem.Metric;

        /// <summary>The view model's title in the panel (the primitive's name).</summary>
        [ViewGeneratorIgnore]
        public virtual string Title => null;

        /// <summary>The behaviour types the panel attaches to this view model.</summary>
        public virtual IEnumerable<Type> GetAssociatedBehaviorTypes() => Enumerable.Empty<Type>();

        public virtual BaseWrapper WrapExternalObject(object externalObject, BaseWrapperType wrapperType) => null;

        public IReadOnlyList<BaseBehavior> Behaviors => behaviors;

        public void AttachBehavior(BaseBehavior behavior)
        {
            behaviors.Add(behavior);
            behavior.SetInitialState();
        }

        public bool IsPropertyVisible(string propertyName) => behaviors.All(b => b.GetPropertyVisible(propertyName));

        public bool IsPropertyEnabled(string propertyName) => behaviors.All(b => b.GetPropertyEnabled(propertyName));

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            foreach (var behavior in behaviors)
                behavior.UpdateDependentProperties(propertyName);
        }

        internal void RaisePropertyVisibleChanged(string propertyName) => PropertyVisibleChanged?.Invoke(this, propertyName);

        internal void RaisePropertyEnabledChanged(string propertyName) => PropertyEnabledChanged?.Invoke(this, propertyName);
    }
}
