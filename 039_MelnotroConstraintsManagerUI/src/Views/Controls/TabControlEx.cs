namespace Melnotro.ConstraintsManager.UI.Views.Controls
{
    /// <summary>
    /// The tab control of the document editor, which holds its views (design, constraint sets,
    /// advanced) a tab each.
    /// </summary>
    public class TabControlEx : Melnotro.Controls.Wpf.TabControl
    {
    }
}
