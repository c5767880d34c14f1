using System.Collections.Generic;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;

namespace LibraryMigrator.Engine.Interfaces
{
    /// <summary>
    /// The component templates the migration makes or uses, as the plug-in reads them.
    /// </summary>
    public interface ILibraryComponentTemplateManager
    {
        List<ComponentTemplate> TemplateList { get; }
    }
}
