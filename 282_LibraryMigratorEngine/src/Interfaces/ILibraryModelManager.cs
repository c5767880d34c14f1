using System.Collections.Generic;
using LibraryMigrator.Engine.ModelManager.Types;

namespace LibraryMigrator.Engine.Interfaces
{
    /// <summary>
    /// The models of the libraries taking part, as the plug-in reads them.
    /// </summary>
    public interface ILibraryModelManager
    {
        /// <summary>The models of a kind of model library (all of them for Undefined).</summary>
        List<LibraryModel> GetModelList(ModelLibraryType type = ModelLibraryType.Undefined);
    }
}
