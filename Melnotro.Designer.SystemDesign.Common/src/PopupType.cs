namespace Melnotro.Designer.SystemDesign
{
    /// <summary>
    /// The system designer's popups; a view model registers for one with ViewModelAttribute.
    /// </summary>
    public enum PopupType
    {
        HitTestPopup,
    }
}
