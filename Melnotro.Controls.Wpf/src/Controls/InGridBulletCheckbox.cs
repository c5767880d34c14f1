namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The check box a grid or list row shows as a bullet (a layer's visibility): a click on it
    /// toggles the value and starts no row editing.
    /// </summary>
    public class InGridBulletCheckbox : CheckBox
    {
    }
}
