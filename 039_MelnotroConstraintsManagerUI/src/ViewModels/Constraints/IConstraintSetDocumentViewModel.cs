namespace Melnotro.ConstraintsManager.UI.ViewModels.Constraints
{
    /// <summary>
    /// The constraint sets view: the basic constraint commands over its sets.
    /// </summary>
    public interface IConstraintSetDocumentViewModel : IDocumentViewChildViewModel, IConstraintsViewModel
    {
    }
}
