using Melnotro.ExtensibleLibraries.Wpf.Implementation;

namespace Melnotro.MaterialLibrary.Services
{
    /// <summary>The columns of the material grids: those of the entity grid's columns provider.</summary>
    public class MaterialLibraryColumnProvider : ColumnsProvider
    {
    }
}
