namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items
{
    // The system designer's own arrow style of lines, which no file of the tree held: written from its callers.
    public class ArrowStyle
    {
    }
}
