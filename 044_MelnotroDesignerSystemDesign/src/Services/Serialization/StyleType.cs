namespace Melnotro.Designer.SystemDesign.Services.Serialization
{
    /// <summary>
    /// The kinds of styles a document stores once and its items name by id.
    /// </summary>
    public enum StyleType
    {
        LineStyle,
        FillStyle,
        FontStyle,
        ArrowStyle,
    }
}
