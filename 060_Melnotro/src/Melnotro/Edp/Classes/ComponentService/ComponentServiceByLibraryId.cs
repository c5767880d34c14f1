/*
 * Looks up integrated-library component data by library name, table name and design item ID, then
 * hands it to ComponentServiceByComponetData.CreateComponentDetails.
 */
namespace Melnotro.Edp.Classes.ComponentService
{
    using Melnotro.Edp.Interfaces.ComponentService.Data;
    using System;
    using System.Threading.Tasks;
    using IntegratedLibrary;

    internal class ComponentServiceByLibraryId : ISpecification
    {     
        public ComponentDetails GetComponentDetail(SpecificationComponent specification)
        {
            if (specification == null)
            {
                throw new ArgumentNullException("specification");
            }

            // A direct cast, so a specification of another type throws InvalidCastException.
            SpecificationLibraryId specificationLibraryId = (SpecificationLibraryId)specification;

            var componentData = IntegratedLibrary.GlobalVars.LibraryDataReader.GetComponentByDesignItemID(
                specificationLibraryId.SourceLibraryName, 
                specificationLibraryId.DatabaseTableName, 
                specificationLibraryId.DesignItemId,
                specificationLibraryId.ForceLoad);

            // Without ForceLoad, data not found reports not-loaded; with ForceLoad, null reaches
            // CreateComponentDetails and yields empty details.
            if (componentData == null && !specificationLibraryId.ForceLoad)
            {
                return ComponentDetails.GetNotLoadedDetails();
            }

            return ComponentServiceByComponetData.CreateComponentDetails(componentData, specificationLibraryId.ForceLoad);
        }

        public Task<ComponentDetails> GetComponentDetailAsync(SpecificationComponent specification)
        {
            // Runs synchronously on the caller, so exceptions are thrown before any task is
            // returned.
            return Task.FromResult(GetComponentDetail(specification));
        }
    }
}
