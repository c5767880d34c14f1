namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// A menu entry with a second, smaller line under its header and a key by which the view picks
    /// the entry's highlight icon.
    /// </summary>
    public class MenuHighlightableItemViewModel : MenuItemViewModel
    {
        private string subHeader;
        private string selectorKey;

        public string SubHeader
        {
            get => subHeader;
            set => Set(ref subHeader, value);
        }

        public string SelectorKey
        {
            get => selectorKey;
            set => Set(ref selectorKey, value);
        }
    }
}
