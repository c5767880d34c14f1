/*
 * Extends IExternalDataAccess with a step that updates cross references from compiled data when
 * required.
 */
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Interfaces.Editor;

namespace Melnotro.Sch.Compilation.Interfaces
{
    public interface IExternalDataAccessExt : IExternalDataAccess
    {
        void UpdateCrossReferencesIfRequired(CompiledData compiledData);
    }
}
