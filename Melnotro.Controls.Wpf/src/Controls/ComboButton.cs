using System.Windows.Input;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// A button that holds a choice list (a resolve switch in a tree row): a key the row receives is
    /// handed on to it, so the keyboard changes the choice.
    /// </summary>
    public class ComboButton : System.Windows.Controls.Button
    {
        public void TriggerKeyDown(KeyEventArgs e) => OnKeyDown(e);
    }
}
