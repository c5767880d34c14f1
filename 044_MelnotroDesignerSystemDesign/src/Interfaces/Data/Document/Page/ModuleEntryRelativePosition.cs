using Melnotro.Designer.SystemDesign.GraphicalObjects;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page
{
    // Where a module entry sits on its module: the side it is docked to and its offset, which no file of the tree
    // held: written from its callers.
    public class ModuleEntryRelativePosition : RelativePosition
    {
        public Dock Dock { get; set; }
    }
}
