using System.Collections.Generic;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// Finds the provider libraries in a folder and loads them.
    /// </summary>
    public interface IProviderLoader
    {
        /// <summary>
        /// One entry per provider library found; with checkExisting a library loaded already is
        /// not loaded again.
        /// </summary>
        List<NativeProvider> LoadProvidersFromFolder(string folderPath, bool checkExisting);
    }
}
