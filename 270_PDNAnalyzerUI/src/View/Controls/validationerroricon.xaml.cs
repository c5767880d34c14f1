/*
 * Border subclass for an error icon; its code-behind only loads the XAML.
 */
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View.Controls
{
    public partial class ValidationErrorIcon : Border
    {
        public ValidationErrorIcon()
        {
            InitializeComponent();
        }
    }
}
