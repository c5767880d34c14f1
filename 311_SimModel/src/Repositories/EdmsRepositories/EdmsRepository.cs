/*
 * Answers dialog, model-path and part-info queries from EDMS implementation data, which it obtains
 * by casting the base implementation data. Both model-source lookups return the implementation
 * file's model filename whenever a model name is given, and an empty string otherwise.
 */
using SimModel.DataModels.ImplementationsData;
using SimModel.DataModels.ImplementationsData.EDMSImplementationsData;
using SimModel.BaseModels;
using SimModel.Models;
using SimModel.Models.Parts;

namespace SimModel.Repositories.EdmsRepositories
{
    public class EdmsRepository : BaseRepository
    {
        public EdmsRepository(ImplementationData implementationData) : base(implementationData)
        {
        }

        /// <summary>
        /// This is null when the base data is not EDMS data. Every member here except
        /// GetDialogCaption dereferences it directly, so they require EDMS data.
        /// </summary>
        protected EdmsImplementationData? ImplementationData => base.ImplementationData as EdmsImplementationData;

        public override string GetDialogCaption()
        {
            return "Pin Mapping for "+ImplementationData?.ItemRevision?.GetHRID();
        }

        public override string GetModelFoundInPath(string modelName)
        {
            return GetModelSourceImpl(modelName);
        }

        protected override string GetModelSource(IImplementationDataSource dataSource)
        {
            return GetModelSourceImpl(dataSource?.ModelName);
        }

        public override SchSymbolPartPreviewInfo? GetCurrentPartInfo(PartModel part)
        {
            return GetCurrentPartInfo(part, ImplementationData.SchComp);
        }

        /// <summary>
        /// The name only guards against empty input: any non-empty name returns the same file name.
        /// </summary>
        private string GetModelSourceImpl(string? modelName)
        {
            if (string.IsNullOrEmpty(modelName))
            {
                return string.Empty;
            }

            return ImplementationData.ImplFile.GetModelFilename();
        }
    }
}
