namespace Melnotro.Designer.SystemDesign.UI.Properties
{
    /// <summary>
    /// The part's texts (its .resx is not in the first commit: the texts are written from their names).
    /// </summary>
    public static class Resources
    {
        public static string ApplyButtonText => "Apply";
        public static string AssignPartsToInlineConnectorPopupTitle => "Assign Parts to Inline Connector";
    }
}
