namespace Melnotro.Controls.Wpf
{
    /// <summary>A separator line between menu items.</summary>
    public class MenuSeparatorViewModel : MenuItemViewModelBase
    {
    }
}
