/*
 * Exports a document's variants, with projects and options passed as plain objects.
 */
using Melnotro.VariantManager.Contracts.DataModel;

namespace Melnotro.VariantManager.Contracts.Services
{
    public interface IVariantsExporter
    {
        void ExportToProject(IVariantManagerDocument document, object projects, object options);
    }
}
