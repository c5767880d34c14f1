using System.Windows;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    /// <summary>
    /// One entry of a SwitchConverter: the value to return when the selector matches.
    /// </summary>
    public class Case : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(Case), new PropertyMetadata(null));

        /// <summary>
        /// Return value from the matched case
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }


        /// <summary>
        /// DependencyProperty cannot be used so object type is used. Equals() method is used during the matching.
        /// </summary>
        public object Selector { get; set; }
    }
}
