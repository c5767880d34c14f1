/*
 * Code-behind for the templates editor; the constructor only loads its XAML-defined content and
 * adds nothing else.
 */
namespace Melnotro.Edp.ComponentSearch.View.Views.Settings
{
    /// <summary>
    /// Interaction logic for ComponentTypesTemplatesEditor.xaml
    /// </summary>
    public partial class ComponentTypesTemplatesEditor
    {
        public ComponentTypesTemplatesEditor()
        {
            InitializeComponent();
        }
    }
}
