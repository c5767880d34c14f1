namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// A check box drawn as a bullet (the print preview's layers): presses on it are its own, not the
    /// row's.
    /// </summary>
    public class BulletCheckBox : CheckBox
    {
    }
}
