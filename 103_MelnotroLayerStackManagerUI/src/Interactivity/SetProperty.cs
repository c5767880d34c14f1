/*
 * A XAML trigger action that sets a property by name when its trigger fires. The target, property
 * name and value are dependency properties, so markup can bind them.
 */
using System.Windows;
using System.Windows.Interactivity;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.LayerStackManager.UI.Interactivity
{
    public class SetProperty : TriggerAction<FrameworkElement>
    {
        /// <summary>
        /// Registered without metadata, so all three properties default to null and have no change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty TargetObjectProperty = DependencyProperty.Register(
            "TargetObject", typeof (object), typeof (SetProperty));

        public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register(
            "PropertyName", typeof (string), typeof (SetProperty));

        public static readonly DependencyProperty PropertyValueProperty = DependencyProperty.Register(
            "PropertyValue", typeof (object), typeof (SetProperty));

        public object TargetObject
        {
            get { return GetValue(TargetObjectProperty); }
            set { SetValue(TargetObjectProperty, value); }
        }

        public string PropertyName
        {
            get { return (string) GetValue(PropertyNameProperty); }
            set { SetValue(PropertyNameProperty, value); }
        }

        public object PropertyValue
        {
            get { return GetValue(PropertyValueProperty); }
            set { SetValue(PropertyValueProperty, value); }
        }

        /// <summary>
        /// The trigger parameter is ignored. A non-null TargetObject takes precedence; otherwise
        /// the element the action is attached to receives the value through the SetPropertyValue
        /// extension.
        /// </summary>
        protected override void Invoke(object parameter)
        {
            (this.TargetObject ?? this.AssociatedObject).SetPropertyValue(this.PropertyName, this.PropertyValue);
        }
    }
}
