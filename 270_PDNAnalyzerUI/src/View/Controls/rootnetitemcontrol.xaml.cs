/*
 * Border-based control for a root net entry that mirrors the extended net item. It exposes NetName
 * and ExtendNetType as dependency properties and swaps the icon geometry when the type changes.
 * Checking its toggle button opens the add-extension popup and unchecking removes it. The handlers
 * and the Icon element must match the names declared in the XAML.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.UI.Helpers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PDNAnalyzer.UI.View.Controls
{
    public partial class RootNetItemControl : Border
    {
        public RootNetItemControl()
        {
            InitializeComponent();
        }

        #region DependencyProperties

        public static readonly DependencyProperty NetNameProperty =
            DependencyProperty.Register(
                nameof(NetName),
                typeof(string),
                typeof(RootNetItemControl),
                new PropertyMetadata(NetNamePropertyChangedCallback));


        public static readonly DependencyProperty ExtendNetTypeProperty =
            DependencyProperty.Register(
                nameof(ExtendNetType),
                typeof(ExtendNetType),
                typeof(RootNetItemControl),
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
        /// Fires whenever ExtendNetType changes. Power looks up the lightning geometry across
        /// application resources, while Ground reads the control's local resources. Other enum
        /// values are ignored, so the previous icon stays in place.
        /// </summary>
        private static void ExtendNetTypePropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs eventArgs)
        {
            if (dependencyObject is RootNetItemControl control)
            {
                switch ((ExtendNetType)eventArgs.NewValue)
                {
                    case ExtendNetType.Power:
                        // If Application.Current is null, null is assigned and the icon is cleared
                        // rather than raising an exception.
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
        /// The sender is passed as the anchor for the popup and as its identity. Unchecking passes
        /// the same element, so the matching popup is removed.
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
