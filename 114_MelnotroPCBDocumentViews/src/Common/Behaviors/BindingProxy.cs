/*
 * Keeps any object in its Data dependency property on a Freezable. XAML resources can then carry a
 * bound value.
 */
using System.Windows;

namespace Melnotro.PCB.DocumentViews.Common.Behaviors
{
    public class BindingProxy : Freezable
    {
        /// <summary>
        /// Freezable requires this factory, and it is used when the proxy is cloned.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new PropertyMetadata(null));
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
    }

}
