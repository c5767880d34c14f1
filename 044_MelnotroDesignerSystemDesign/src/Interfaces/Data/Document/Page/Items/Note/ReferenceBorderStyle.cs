using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note
{
    /// <summary>
    /// Represetns border style for callout reference. These borders are supposed to mark referenced component/test point etc. 
    /// </summary>
    public enum ReferenceBorderStyle
    {
        /// <summary>
        /// None is 0, the default, meaning no border is drawn around the referenced item.
        /// </summary>
        [Description("None")]
        None,
        [Description("Square")]
        Square,
        [Description("Circle")]
        Circle,
        [Description("Triangle")]
        Triangle
    }
}
