namespace PDNA.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Class that provides the ability to support the MVVM pattern.
    /// </summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged" /> event for every property.
        /// </summary>
        protected virtual void CallAllPropertiesChanged()
        {
            // An empty property name tells WPF bindings that every property of this object has
            // changed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// Notifies listeners that a property value has changed.
        /// </summary>
        /// <param name="propertyName">Property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Sets a property to a value.
        /// </summary>
        /// <typeparam name="T">Type of property.</typeparam>
        /// <param name="field">The field.</param>
        /// <param name="fieldValue">The value to set the property to.</param>
        /// <param name="propertyName">Name of property.</param>
        /// <returns>True if property value has changed.</returns>
        protected bool SetProperty<T>(ref T field, T fieldValue, [CallerMemberName] string propertyName = "")
        {
            // The default comparer for T decides equality, so setting an equal value raises no
            // event and returns false.
            if (!EqualityComparer<T>.Default.Equals(field, fieldValue))
            {
                field = fieldValue;
                // The field is written before the event fires, so handlers that read the property
                // see the new value.
                this.OnPropertyChanged(propertyName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets a property to a value.
        /// </summary>
        /// <typeparam name="T">Type of property.</typeparam>
        /// <param name="field">The property field.</param>
        /// <param name="value">The value to set the property to.</param>
        /// <param name="expr">Expression that contains the property name.</param>
        /// <returns>True if property value has changed.</returns>
        protected bool SetProperty<T>(ref T field, T value, Expression<Func<T>> expr)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                LambdaExpression lambda = expr;
                MemberExpression memberExpression;
                // A conversion node wraps the member access when the property type differs from T;
                // unwrap it to reach the member.
                if (lambda.Body is UnaryExpression)
                {
                    var unaryExpression = (UnaryExpression)lambda.Body;
                    memberExpression = (MemberExpression)unaryExpression.Operand;
                }
                else
                {
                    // Otherwise the body must be a plain member access such as () => this.Name;
                    // any other lambda throws InvalidCastException.
                    memberExpression = (MemberExpression)lambda.Body;
                }

                this.OnPropertyChanged(memberExpression.Member.Name);
                return true;
            }

            return false;
        }
    }
}
