using System.Windows.Input;
using DevExpress.Xpf.Editors;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    public class TextEditEx : TextEdit
    {
        // To disable the ability of the grid editor to support CTRL+Z for Undo action 
        protected override void CanUndo(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            e.ContinueRouting = true;
            e.Handled = false;
        }
    }
}
