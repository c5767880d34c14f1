namespace Melnotro.Designer.SystemDesign.UI.Models.InlineConnector
{
    /// <summary>
    /// The inline connection the inline connector dialog assigns parts to (made by the designer
    /// from the two connection points it joins).
    /// </summary>
    public class InlineConnectionEntry
    {
    }
}
