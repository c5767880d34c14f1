/*
 * User control for one extended net entry. It exposes bindable NetName and ExtendNetType
 * properties and picks an icon geometry whenever the type changes. A toggle button opens an
 * add-extension popup while it is checked and closes it when unchecked. The Icon element and the
 * button handlers are tied to names declared in the companion XAML, so renaming them on either
 * side breaks this code.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.UI.Helpers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PDNAnalyzer.UI.View.Controls
{
    public partial class ExtendNetItemControl : UserControl
    {
        public ExtendNetItemControl()
        {
            InitializeComponent();
        }

        #region DependencyProperties

        public static readonly DependencyProperty NetNameProperty =
            DependencyProperty.Register(
                nameof(NetName),
                typeof(string),
                typeof(ExtendNetItemControl),
                new PropertyMetadata(NetNamePropertyChangedCallback));


        public static readonly DependencyProperty ExtendNetTypeProperty =
            DependencyProperty.Register(
                nameof(ExtendNetType),
                typeof(ExtendNetType),
                typeof(ExtendNetItemControl),
                new PropertyMetadata(ExtendNetTypePropertyChangedCallback));

        public ExtendNetType ExtendNetType
        {
            get => (ExtendNetType)GetValue(ExtendNetTypeProperty);
            set => SetValue(ExtendNetTypeProperty, value);
        }

        public string NetName
        {
            get => (string)GetValue(NetNameProperty);
            set => SetValue(NetNameProperty, value);
        }

        /// <summary>
        /// Runs on every change of ExtendNetType. Power takes its geometry from application-wide
        /// resources and Ground from this control's own resource dictionary. Any other value leaves
        /// the icon as it was.
        /// </summary>
        private static void ExtendNetTypePropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs eventArgs)
        {
            if (dependencyObject is ExtendNetItemControl control)
            {
                switch ((ExtendNetType)eventArgs.NewValue)
                {
                    case ExtendNetType.Power:
                        // With no current Application the null-conditional yields null, so the
                        // icon is cleared instead of throwing.
                        control.Icon.Data = (Geometry)Application.Current?.TryFindResource("LightningGeometry");
                        break;
                    case ExtendNetType.Ground:
                        control.Icon.Data = (Geometry)control.Resources["GroundGeometry"];
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// The popup is keyed to the button itself, so the Unchecked handler can remove the same
        /// popup by passing the same element; senders that are not FrameworkElements are ignored.
        /// </summary>
        private void AddExtensionButton_OnChecked(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement element)
            {
                PopupHelper.AddAndShowPopup(element, "AddExtendNetPopup");
            }
        }

        private void AddExtensionButton_OnUnchecked(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement element)
            {
                PopupHelper.RemovePopup(element);
            }
        }
    }
}
