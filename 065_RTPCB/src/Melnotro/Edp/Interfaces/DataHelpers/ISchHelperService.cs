using System.Collections.Generic;

namespace Melnotro.Edp.Interfaces.DataHelpers
{
    /// <summary>
    /// Helper queries on schematic project files.
    /// </summary>
    public interface ISchHelperService
    {
        /// <summary>
        /// Returns the collections of harnesses contained in the passed project file.
        /// </summary>
        /// <param name="fileName">full path to the project file</param>
        IEnumerable<string> GetHarnessListFromProject(string fileName);
    }
}
