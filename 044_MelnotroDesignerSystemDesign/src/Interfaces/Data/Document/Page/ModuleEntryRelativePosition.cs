namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page
{
    // Where a module entry sits on its module, which no file of the tree held: written from its callers.
    public class ModuleEntryRelativePosition
    {
    }
}
