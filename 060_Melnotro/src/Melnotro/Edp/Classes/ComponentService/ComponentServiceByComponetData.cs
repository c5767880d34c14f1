/*
 * Builds component details from integrated-library component data: symbol and footprint previews
 * from the component's models, with the source named as library and table. CreateComponentDetails
 * is shared with ComponentServiceByLibraryId, which looks the data up by design item ID before
 * calling it.
 */
namespace Melnotro.Edp.Classes.ComponentService
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Melnotro.Dxp.Classes;
    using Melnotro.Edp.Classes.Utils;
    using Melnotro.Edp.Interfaces.ComponentService.Data;
    using RT_IntegratedLibrary;

    public class ComponentServiceByComponetData : ISpecification
    {
        /// <summary>
        /// Null data yields empty details. Unloaded data yields the not-loaded result unless
        /// forceLoad is set, in which case Load is called before the models are read.
        /// </summary>
        internal static ComponentDetails CreateComponentDetails(ILibraryComponentData componentData, bool forceLoad = false)
        {
            var symbolsPreviewsIndexes = new List<PreviewModel>();
            var footprintsPreviewsIndexes = new List<PreviewModel>();

            if (componentData == null)
            {                               
                return new ComponentDetails(symbolsPreviewsIndexes, footprintsPreviewsIndexes, false);               
            }

            if (!componentData.IsLoaded())
            {
                if (forceLoad)
                {
                    componentData.Load();
                }
                else
                {                    
                    return ComponentDetails.GetNotLoadedDetails();
                }               
            }

            foreach (var model in componentData.ModelCount().GetEnumerable(componentData.GetModel))
            {
                // Kind is upper-cased, so "SchLib" and "SCHLIB" match alike; kinds other than the
                // two below are skipped.
                switch (model.Kind().ToUpper())
                {
                    case "SCHLIB":
                        PreviewModelLocalLibrary path = new PreviewModelLocalLibrary(model)
                        {
                            DisplayFilePath = model.DisplayFilePath(),
                        };

                        // One symbol model contributes several previews, one per part of the
                        // component, so a two-part component adds two.
                        symbolsPreviewsIndexes.AddRange(path.CreateParts(componentData.PartCount()));
                        break;
                    case "PCBLIB":                       
                        // Footprint models without a file path are dropped rather than producing
                        // empty previews.
                        if (!string.IsNullOrEmpty(model.FilePath()))
                        {
                            footprintsPreviewsIndexes.Add(new PreviewModelLocalLibrary(model)
                            {
                                DisplayFilePath = model.DisplayFilePath(),
                                IsDefault = model.IsDefault()
                            });
                        }
                        break;                   
                }
            }

            // E.g. library "Res" and table "Parts" give Source "Res.Parts".
            return new ComponentDetails(symbolsPreviewsIndexes, footprintsPreviewsIndexes, false)
            {
                Source = $"{componentData.LibraryName()}.{componentData.DatabaseTableName()}"
            };
        }

        public ComponentDetails GetComponentDetail(SpecificationComponent specification)
        {
            SpecificationComponentData componentDataSpecification = specification as SpecificationComponentData;
            // A specification of another type also ends in ArgumentNullException here, because the
            // cast yields null.
            ILibraryComponentData componentData = (specification as SpecificationComponentData)?.ComponentData;

            if (componentData == null)
            {
                throw new System.ArgumentNullException("ComponentData");
            }

            // forceLoad stays false here, so unloaded data returns the not-loaded details.
            return CreateComponentDetails(componentDataSpecification.ComponentData);            
        }

        public Task<ComponentDetails> GetComponentDetailAsync(SpecificationComponent specification)
        {
            // The synchronous lookup is wrapped by the StartInCurrentSyncContext factory
            // extension, so its exceptions come through the task.
            return Task.Factory.StartInCurrentSyncContext(() => GetComponentDetail(specification));
        }
    }
}
