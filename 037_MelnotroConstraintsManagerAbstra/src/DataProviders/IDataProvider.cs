using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Abstractions.DataProviders
{
    /// <summary>
    /// Abstracts instantiating and loading data into the highlighted RuleSetViewModel object.
    /// </summary>
    public interface IDataProvider
    {
        /// <summary>
        /// Identification of the backing document.
        /// </summary>
        string DocumentFileName { get; }
        string DocumentName { get; }
        DateTime CreationTime { get; }   

        /// <summary>
        /// Gets the information about current interactor (pcb or user)
        /// </summary>
        string UserInfo { get; }

        /// <summary>
        /// Gets data source, such as design, constraints document.
        /// </summary>
        object DataSource { get; }

        /// <summary>
        /// Units System/Base unit(Set it before any work with data)
        /// </summary>
        string UnitSystemDesignator { get; }

        /// <summary>
        /// Specifies, whether data has been loaded in Advanced mode (otherwise - in Basic mode).
        /// </summary>
        bool IsImportToAdvanced { get; }

        /// <summary>
        /// Indicates, whether data has been synchronized.
        /// </summary>
        bool IsDataSynchronized { get; }

        /// <summary>
        /// Indicates, whether data has been saved.
        /// </summary>
        bool HasSavedData { get; }

        /// <summary>
        /// Raised when the value reported by IsDataSynchronized changes.
        /// </summary>
        event EventHandler DataSyncStateChanged;
        void SwitchToDialogView();

        /// <summary>
        /// Fills the given document from this provider's source; SaveDataFromDocument writes in the
        /// other direction.
        /// </summary>
        void LoadDataToDocument(IConstraintDocument destDocument);
        void ConvertDocumentData(IConstraintDocument document);

        void SaveDataFromDocument(IConstraintDocument sourceDocument);
        /// <summary>
        /// Returns bool, so callers can tell whether the cross-probe was carried out.
        /// </summary>
        bool CrossProbe(string expression, ICrossProbeOptions options);

        /// <summary>
        /// Takes a plain Enum so that rule-kind enums other than RuleType can be passed.
        /// </summary>
        object CreateRuleObject(Enum ruleKind);


        /// <summary>
        /// Per the UnitSystemDesignator note, unit settings belong before any work with data.
        /// </summary>
        void SetPrecisions(DimPreferences dimPreferences);

        /// <summary>
        /// Synchronizes data in data provider with data from board.
        /// </summary>
        /// <param name="constraintDocument">IConstraintDocument modified during synchronization.</param>
        /// <param name="classesOnly">True - refreshes classes only (no rules synchronization), otherwise - syncs classes and rules.</param>
        /// <param name="ignoreMissingData">True - hides missing data dialog</param>
        Task RunSynchronization(IConstraintDocument constraintDocument, bool classesOnly = false, bool ignoreMissingData = false);

        /// <summary>
        /// Gets signal layers in authoring order from data provider.
        /// </summary>
        /// <param name="forceReadFromBoard">True - always read from board. False - read only if required (internal mechanism).</param>
        /// <returns>An object that contains signal layers.</returns>
        IEnumerable<LayerData> GetSignalLayers(bool forceReadFromBoard = false);

        /// <summary>
        /// Gets object templates objects from data provider. Basically, this are rules with object template mode and they are used to edit actual objects like tracks, arcs, dimension, etc. on pcb.
        /// </summary>
        /// <param name="forceReadFromBoard">True - always read from board. False - read only if required (internal mechanism).</param>
        /// <returns>An object that contains object templates.</returns>
        IEnumerable<ObjectTemplateData> GetObjectTemplates(bool forceReadFromBoard = false);

        /// <summary>
        /// Gets impedance profiles from data provider.
        /// </summary>
        /// <param name="type">Impedance profile type to search for. Null - any type.</param>
        /// <returns>An object that contains impedance profiles.</returns>
        IEnumerable<ImpedanceProfileData> GetImpedances(ImpedanceProfileType? type = null);

        /// <summary>
        /// Gets layer stack-ups from data provider.
        /// </summary>
        /// <param name="forceReadFromBoard">True - always read from board. False - read only if required (internal mechanism).</param>
        /// <returns>An object that contains layer stack-ups.</returns>
        IEnumerable<LayerStackData> GetLayerStakups(bool forceReadFromBoard = false);

        /// <summary>
        /// Sets Advanced import flag.
        /// </summary>
        void SetImportToAdvancedMode();

        /// <summary>
        /// Sets Basic import flag.
        /// </summary>
        void SetImportToBasicMode();


        /// <summary>
        /// Batch migration sequence: call BeginBatchMigration, then GetBasicMigrationResult for
        /// each rule, then EndBatchMigration; every Begin needs a matching End.
        /// </summary>
        DocumentMigrationResult GetAvailableToMigrationRules(IConstraintDocument document);
        void BeginBatchMigration();
        RuleMigrationResult GetBasicMigrationResult(IConstraintDocument document, IRuleData ruleData);
        void EndBatchMigration();
        
        /// <summary>
        /// Both calls operate on the given document.
        /// </summary>
        void ExportToFile(IConstraintDocument document);
        void ImportFromFile(IConstraintDocument document);
    }
}
