/*
 * Defines a user control that exposes a display name, a display value, and a link command with its
 * parameter as dependency properties, so markup can bind and style them. The CLR properties only
 * wrap GetValue and SetValue, so all storage, binding and change notification stay in the
 * dependency property system.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melnotro.DesignReuse.UI.Views.Controls
{
    public class ParameterView : UserControl
    {
        #region Static Fields

        /// <summary>
        /// Name and value default to empty strings, so an unbound control shows blank text rather
        /// than null.
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register(
            "DisplayName", typeof(string), typeof(ParameterView), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty DisplayValueProperty = DependencyProperty.Register(
            "DisplayValue", typeof(string), typeof(ParameterView), new PropertyMetadata(string.Empty));

        /// <summary>
        /// LinkCommand and its parameter default to null, which means no link action until a caller
        /// binds one.
        /// </summary>
        public static readonly DependencyProperty LinkCommandProperty = DependencyProperty.Register(
            "LinkCommand", typeof(ICommand), typeof(ParameterView), new PropertyMetadata(default(ICommand)));

        public static readonly DependencyProperty LinkCommandParameterProperty = DependencyProperty.Register(
            "LinkCommandParameter", typeof(object), typeof(ParameterView), new PropertyMetadata(default(object)));

        #endregion

        #region Constructor

        public ParameterView()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The registered name strings must match these wrapper names, or XAML setting the property
        /// by name will not reach the right dependency property.
        /// </summary>
        public string DisplayName
        {
            get => (string)GetValue(DisplayNameProperty);
            set => SetValue(DisplayNameProperty, value);
        }

        public string DisplayValue
        {
            get => (string)GetValue(DisplayValueProperty);
            set => SetValue(DisplayValueProperty, value);
        }

        public ICommand LinkCommand
        {
            get => (ICommand)GetValue(LinkCommandProperty);
            set => SetValue(LinkCommandProperty, value);
        }

        public object LinkCommandParameter
        {
            get => GetValue(LinkCommandParameterProperty);
            set => SetValue(LinkCommandParameterProperty, value);
        }

        #endregion
    }
}
