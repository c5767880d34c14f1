/*
 * Declares the state shared between the editor and its repository: part numbering, model name,
 * source and kind, legacy kinds, syntax, cache location, parameter and source collections, and
 * stress settings. IRepository.LoadData fills an implementation of this interface and SaveData
 * reads it back. The collections are exposed read-only, so callers change their contents rather
 * than replacing them.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using SimModel.Models.Editors;
using SimModel.Models.Parameters;

namespace SimModel.Models
{
    public interface IImplementationDataSource
    {
        void BeginInitialize();

        void EndInitialize();

        int CurrentPartNumber { get; set; }

        int TotalPartCount { get; set; }

        bool UseIntegratedLibrary { get; set; }

        string ModelName { get; set; }

        string ModelSource { get; set; }

        string ModelKind { get; set; }

        string LegacyModelKind { get; set; }

        string LegacyModelSubKind { get; set; }

        string Syntax { get; set; }

        string ModelCacheLocation { get; set; }

        ISimImplementationEditor ModelEditor { get; }

        ObservableCollectionEx<ParameterModel> Parameters { get; }

        AttachedModelSource AttachedModelSource { get; set; }

        ObservableCollectionEx<ModelSourceModel> Sources { get; }

        ObservableCollectionEx<ParameterModel> StressParameters { get; }

        SmokeUtils.SmokeDeviceType StressDeviceType { get; set; }

        DataModels.ImplementationsData.PortMapping StressPortMapping { get; set; }

        void ValidateModel();
    }
}
