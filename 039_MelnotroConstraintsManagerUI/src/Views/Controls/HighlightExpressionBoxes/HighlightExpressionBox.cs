namespace Melnotro.ConstraintsManager.UI.Views.Controls.HighlightExpressionBoxes
{
    /// <summary>
    /// The text box a scope expression is edited in inside the advanced view's grid; the grid hands
    /// it the caret keys while it edits.
    /// </summary>
    public class HighlightExpressionBox : Melnotro.Controls.Wpf.TextBox
    {
    }
}
