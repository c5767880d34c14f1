using System.Windows;
using System.Windows.Controls;

namespace VaultExplorer.Wpf.Component
{
    /// <summary>
    /// Custom TabControl which has more visibility/usage
    /// </summary>

    public class TabControl : Melnotro.Controls.Wpf.TabControl
    {
        /// <summary>
        /// Must match the x:Name of the header element in the control template, or the panel is
        /// never found and the visibility has no effect.
        /// </summary>
        private const string HeaderPanelName = "HeaderPanel";

        //------------------------------------------------------------------------------
        // Control template elements.
        
        private UIElement headerPanel;

        //------------------------------------------------------------------------------
        // DependencyProperty indicating the visibility of the HeaderText

        public static readonly DependencyProperty HeaderPanelVisibilityProperty =
            DependencyProperty.Register("HeaderPanelVisibility", typeof(Visibility), typeof(TabControl),
                new PropertyMetadata(Visibility.Visible, new PropertyChangedCallback(HeaderPanelVisibilityCanged)));

        //------------------------------------------------------------------------------
        // DependencyProperty indicating the visibility of the HeaderText

        public Visibility HeaderPanelVisibility
        {
            // The callback can only apply the value once OnApplyTemplate has found the header
            // panel. Before that, OnApplyTemplate applies the current value; with a template
            // lacking the part, the change stays on the property alone.
            get { return (Visibility)GetValue(HeaderPanelVisibilityProperty); }
            // Setting the same value again raises no change callback.
            set { SetValue(HeaderPanelVisibilityProperty, value); }
        }

        //------------------------------------------------------------------------------
        // Methods

        public override void OnApplyTemplate()
        {
            //-------------------------------------
            base.OnApplyTemplate();

            //-------------------------------------

            headerPanel = GetTemplateChild(HeaderPanelName) as UIElement;

            if (headerPanel != null)
                headerPanel.Visibility = HeaderPanelVisibility;
        }

        //------------------------------------------------------------------------------

        private static void HeaderPanelVisibilityCanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            //-------------------------------------

            TabControl tabControl = d as TabControl;

            //-------------------------------------

            if (tabControl?.headerPanel != null)
                tabControl.headerPanel.Visibility = (Visibility)e.NewValue;
        }
    }
}
