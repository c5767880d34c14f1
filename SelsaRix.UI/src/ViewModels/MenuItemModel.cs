using System.Windows.Input;
using System.Windows.Media;

namespace SelsaRix.UI.ViewModels
{
    /// <summary>
    /// A menu item of a SelsaRix window: Id and Name identify and label it, Command runs on click.
    /// Icon is the path data of its glyph, drawn with IconForeground on Background. IsEnabled
    /// notifies, so a bound item follows the state the model sets.
    /// </summary>
    public class MenuItemModel : CommonModel
    {
        private bool isEnabled = true;

        public string Id { get; set; }

        public string Name { get; set; }

        public ICommand Command { get; set; }

        public Brush Background { get; set; }

        public string Icon { get; set; }

        public Brush IconForeground { get; set; }

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
                OnPropertyChange("IsEnabled");
            }
        }
    }
}
