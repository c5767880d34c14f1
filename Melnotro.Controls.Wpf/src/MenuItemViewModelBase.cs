namespace Melnotro.Controls.Wpf
{
    /// <summary>An entry of a bound menu: a command item or a separator, with a caller's tag.</summary>
    public abstract class MenuItemViewModelBase : NotifyPropertyChangedBase
    {
        private object tag;

        public object Tag
        {
            get => tag;
            set => Set(ref tag, value);
        }
    }
}
