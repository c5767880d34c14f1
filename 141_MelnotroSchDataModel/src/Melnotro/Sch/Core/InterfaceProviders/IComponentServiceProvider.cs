/*
 * Declares lookups for local component libraries and for PCB library paths, one found from vault
 * and revision GUIDs, the other from a source library, a database table and a design item id.
 */
using Melnotro.Edp.Interfaces.ComponentService;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.InterfaceProviders
{
    public interface IComponentServiceProvider
    {
        IEnumerable<IComponentLibrary> GetLocalLibraries();

        string GetManagedComponentPCBLibraryPath(string vaultGUID, string revisionGUID);

        string GetLocalComponentPCBLibraryPath(string sourceLibraryName, string databaseTableName, string designItemId);
    }
}
