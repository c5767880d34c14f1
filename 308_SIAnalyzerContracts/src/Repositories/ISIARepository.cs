using System;
using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.DataModel.Reporting;
using SIAnalyzer.Contracts.EventArgs;
using SIAnalyzer.Contracts.Services;
using System.Threading.Tasks;

namespace SIAnalyzer.Contracts.Repositories;

/// <summary>
/// Serves as the repository for managing an SIA document.
/// Inherits <see cref="IDisposable"/>
/// </summary>
public interface ISIARepository : IDisposable
{
    #region Parameters
    /// <summary>
    /// The SIA document currently held by the repository, the one that loading, saving, analysis
    /// and reporting act on.
    /// </summary>
    ISIADocument Document { get; }

    /// <summary>
    /// True while document data is being loaded. A change of this value and of LoadingMessage is
    /// signalled through LoadingIndicationChanged.
    /// </summary>
    bool IsLoading { get; }

    /// <summary>
    /// Text shown to the user while loading is in progress. It has meaning only while IsLoading is
    /// true.
    /// </summary>
    string LoadingMessage { get; }

    /// <summary>
    /// True when a running simulation can be stopped through CancelAnalyze.
    /// </summary>
    bool CanCancelAnalyze { get; }

    /// <summary>
    /// Cache that holds report and screenshot images for this repository. Screenshot and probe
    /// image members, and LoadImages, work through it.
    /// </summary>
    IReportImageCacheService ReportImageCacheService { get; }

    /// <summary>
    /// Gets the collection of SimSpecifications.
    /// Combines predefined and user defined lists.
    /// </summary>
    IEnumerable<ISimSpecificationDataModel> SimSpecifications { get; }

    /// <summary>
    /// User specifications.
    /// </summary>
    IReadOnlyList<ISimSpecificationDataModel> UserSimSpecifications { get; }

    /// <summary>
    /// Built-in (predefined) specifications.
    /// </summary>
    IReadOnlyList<ISimSpecificationDataModel> BuiltInSimSpecifications { get; }

    /// <summary>
    /// Gets the default SimSpecification.
    /// </summary>
    ISimSpecificationDataModel DefaultSimSpecification { get; }
    
    #endregion

    #region Events

    /// <summary>
    /// Raised when the loading process is indicated.
    /// </summary>
    event EventHandler LoadingIndicationChanged;

    /// <summary>
    /// Raised when the synchronization state of the document changes, so that views bound to it can
    /// refresh.
    /// </summary>
    event EventHandler IsSynchronizedChanged;
    #endregion

    #region License

    /// <summary>
    /// Checks whether a license exists.
    /// </summary>
    /// <returns>
    /// True if a license exists; otherwise, false.
    /// </returns>
    bool IsLicenseExist();

    /// <summary>
    /// Requests for a trial license.
    /// </summary>
    /// <param name="errorMessage">The parameter to store an error message.</param>
    /// <returns>
    /// True if a license was requested successfully; otherwise, false. 'errorMessage' will contain error message 
    /// if the license can not be requested due to some reasons. 
    /// </returns>
    bool RequestTrialLicense(out string errorMessage);
    #endregion

    /// <summary>
    /// Raised when the result of GetIsSynchronizationRequired may have changed for the
    /// specifications, for example after SynchronizeUserSpecifications or a change to the user or
    /// built-in lists.
    /// </summary>
    event EventHandler IsSpecificationsSynchronizedChanged;
    #region Data
    /// <summary>
    /// Returns the net classes of the loaded document. Until LoadDocumentData has completed, the
    /// result reflects no loaded data.
    /// </summary>
    IEnumerable<INetworkClassDataModel> GetNetworkClasses();

    /// <summary>
    /// Starts process of loading document data (PCB, SI etc.).
    /// </summary>
    Task LoadDocumentData();

    /// <summary>
    /// Saves the current document data to the file specified by 'getFileName'.
    /// </summary>
    /// <param name="getFileName">The path of a file to save data.</param>
    void SaveDocument(string getFileName);

    /// <summary>
    /// Focuses and/or selects the net item in the PCB environment.
    /// </summary>
    /// <param name="netItem">
    /// The netItem to be focused and/or selected in the PCB environment.
    /// </param>
    void ShowNetItem(INetItemDataModel netItem);

    /// <summary>
    /// Shows a PCB element (Y letter at SourceCouplingPoint and Line elements).
    /// </summary>
    void ShowTransmissionLineElement(INetConstraintsWrapperDataModel parent, ITransmissionLineElement item);

    /// <summary>
    /// Focuses and/or selects the net element(s) in the PCB environment.
    /// </summary>
    void ShowNetPrimitives(bool zoom, params INetConstraintsWrapperDataModel[] netIds);
    
    /// <summary>
    /// Removes highlighting from netClasses.
    /// </summary>
    void ResetHighlight();
    
    /// <summary>
    /// Import and transform all PCB layers to a <see cref="ILayerInfoItem"/> collection.
    /// </summary>
    /// <param name="dimPreferences">Dimensional preferences.</param>
    /// <returns>A collection of layers.</returns>
    IEnumerable<ILayerInfoItem> GetLayersInfo(DimPreferences dimPreferences);

    /// <summary>
    /// Sets precisions for the document and save this dimensional preferences to SimSpecifications.
    /// </summary>
    void SetPrecisions(object dimPreferences);

    /// <summary>
    /// Gets the document Unit System.
    /// </summary>
    string GetBoardUnitSystemDesignator();
    /// <summary>
    /// Moves the user's focus from the analyzer view to the PCB editor view.
    /// </summary>
    void NavigateToPcb();
    /// <summary>
    /// Moves the user's focus from the PCB editor back to the analyzer view. It is the counterpart
    /// of NavigateToPcb.
    /// </summary>
    void NavigateToSiAnalyzer();
    #endregion

    #region Reporting

    /// <summary>
    /// Loads the report flags and default preferences from the Pcb project file.
    /// </summary>
    ReportSettingsFlags ReadReportSettings();

    /// <summary>
    /// Generates report file from the report data model.
    /// </summary>
    Task GenerateReportFile(IReport reportData);

    /// <summary>
    /// Generates the full report file from the report data model.
    /// </summary>
    /// <param name="reportData">The report model</param>
    Task GenerateFullReportFile(IReport reportData);

    /// <summary>
    /// Saves the report flags and default preferences
    /// to the Pcb project file.
    /// </summary>
    void SaveReportSettings(ReportSettingsFlags settingsFlags);

    #endregion

    #region SimSpecification

    /// <summary>
    /// Assigns the collection of SimSpecifications to the NetClass.
    /// </summary>
    /// <param name="classModel">The view model of the netclass.</param>
    /// <param name="assignedSpecifications">The collection of SimSpecifications to assign to the NetClass.</param>
    void AssignSpecificationsToClass(INetworkClassDataModel classModel, IEnumerable<ISimSpecificationDataModel> assignedSpecifications);

    /// <summary>
    /// Assigns the collection of SimSpecifications to the INetConstraintsWrapperDataModel.
    /// </summary>
    /// <param name="model">The view model of the INetConstraintsWrapperDataModel.</param>
    /// <param name="assignedSpecifications">The collection of SimSpecifications to assign to INetConstraintsWrapperDataModel.</param>
    void AssignSpecificationsToNet(INetConstraintsWrapperDataModel model, IEnumerable<ISimSpecificationDataModel> assignedSpecifications);

    /// <summary>
    /// Hides the built-in SimSpecification.
    /// </summary>
    /// <param name="model">The SimSpecification to hide.</param>
    void SetBuiltInSpecificationHidden(ISimSpecificationDataModel model);

    /// <summary>
    /// Creates new builder for custom SimSpecifications.
    /// </summary>
    ISimSpecificationDataModelBuilder GetCustomSpecificationBuilder();

    /// <summary>
    /// Creates new builder for user SimSpecifications.
    /// </summary>
    ISimSpecificationDataModelBuilder GetUserSpecificationBuilder();

    /// <summary>
    /// Copies the SimSpecification to the collection of user defined SimSpecifications.
    /// </summary>
    /// <param name="model">The SimSpecification to copy.</param>
    void AddUserSimSpecification(ISimSpecificationDataModel model);

    /// <summary>
    /// Restore built-in SimSpecifications.
    /// </summary>
    void RestoreBuiltInSpecifications();

    /// <summary>
    /// Deletes the user defined SimSpecification.
    /// </summary>
    /// <param name="model">The user defined SimSpecification to delete.</param>
    void DeleteUserSimSpecification(ISimSpecificationDataModel model);

    /// <summary>
    /// Changes the user defined SimSpecification.
    /// </summary>
    /// <param name="oldModel">The user defined SimSpecification to change.</param>
    /// <param name="newModel">The SimSpecification to apply to oldModel.</param>
    void ChangeUserSimSpecification(ISimSpecificationDataModel oldModel, ISimSpecificationDataModel newModel);

    /// <summary>
    /// Gets list of SimSpecifications to resolve mismatching.
    /// Item1 - Built-in SimSpecification
    /// Item2 - User ODB SimSpecification
    /// </summary>
    IEnumerable<(ISimSpecificationDataModel, ISimSpecificationDataModel)> GetSpecificationsToResolve();

    /// <summary>
    /// Synchronizes SimSpecifications using the list provided by GetSpecificationsToResolve().
    /// </summary>
    /// <param name="syncList">
    /// The list of SimSpecifications to synchronize.
    /// Item1 - Built-in SimSpecification
    /// Item2 - User ODB SimSpecification
    /// Item3 - SyncType
    /// </param>
    void SynchronizeUserSpecifications(IReadOnlyList<(ISimSpecificationDataModel PreviousSpecification, ISimSpecificationDataModel UpdatedSpecification, SpecificationSyncType SynchronizationType)> syncList);

    /// <summary>
    /// Checks whether the SimSpecification requires synchronization.
    /// </summary>
    bool GetIsSynchronizationRequired(ISimSpecificationDataModel spec);
    #endregion

    #region Constraints

    /// <summary>
    /// Sets user constraints.
    /// </summary>
    void SetCustomImpedanceConstraint(INetConstraintsWrapperDataModel constraintsWrapper, double impedance, double lowerTolerance, double upperTolerance);

    /// <summary>
    /// Sets user constraints.
    /// </summary>
    void SetCustomDelayConstraint(INetConstraintsWrapperDataModel constraintsWrapper, double delayConstraint);

    /// <summary>
    /// Sets user constraints.
    /// </summary>
    void SetCustomCrosstalkConstraint(INetConstraintsWrapperDataModel constraintsWrapper, double crosstalkConstraint);

    /// <summary>
    /// Sets user constraints.
    /// </summary>
    void SetCustomInsertionLossesConstraint(INetConstraintsWrapperDataModel constraintsWrapper, double allowableLoss, double targetFrequency, bool isLowerBoundary);

    /// <summary>
    /// Sets user constraints.
    /// </summary>
    void SetCustomReturnLossesConstraint(INetConstraintsWrapperDataModel constraintsWrapper, double allowableLoss, double targetFrequency, bool isLowerBoundary);

    /// <summary>
    /// Resets user constraints.
    /// </summary>
    void ResetCustomImpedanceConstraint(INetConstraintsWrapperDataModel constraintsWrapper);

    /// <summary>
    /// Resets user constraints.
    /// </summary>
    void ResetCustomDelayConstraint(INetConstraintsWrapperDataModel constraintsWrapper);

    /// <summary>
    /// Resets user constraints.
    /// </summary>
    void ResetCustomCrosstalkConstraint(INetConstraintsWrapperDataModel constraintsWrapper);

    /// <summary>
    /// Resets user constraints.
    /// </summary>
    void ResetCustomInsertionLossesConstraint(INetConstraintsWrapperDataModel constraintsWrapper);

    /// <summary>
    /// Resets user constraints.
    /// </summary>
    void ResetCustomReturnLossesConstraint(INetConstraintsWrapperDataModel constraintsWrapper);
    
    #endregion

    #region Filtering

    /// <summary>
    /// Sets the 'Selected' property of a net class.
    /// </summary>
    void SetSelectedToClass(INetworkClassDataModel model, bool value);

    /// <summary>
    /// Sets the 'Selected' property of a net.
    /// </summary>
    void SetSelectedToNet(INetConstraintsWrapperDataModel model, bool value);

    /// <summary>
    /// Sets the 'Selected' property for collections of net classes and nets.
    /// </summary>
    void SetSelectedItems(IEnumerable<INetworkClassDataModel> selectedClasses, IEnumerable<INetConstraintsWrapperDataModel> selectedNetsInAllClasses);
    #endregion

    #region Manage Nets

    /// <summary>
    /// Creates and loads net items to the NetClass collection.
    /// </summary>
    void LoadNetsItems(IEnumerable<INetConstraintsWrapperDataModel> netConstraintsWrappers);

    /// <summary>
    /// Marks the document as modified if it is required.
    /// </summary>
    void MarkDocumentAsModifiedIfRequired();

    /// <summary>
    /// Logs and reports a simulation error.
    /// </summary>
    /// <param name="ex">The exception</param>
    void LogSimulationError(Exception ex);
    #endregion

    #region Analysis

    /// <summary>
    /// Runs the simulation engine.
    /// </summary>
    Task<AnalyzeEndedEventArgs> Analyze(params INetConstraintsWrapperDataModel[] networkViewModelList);

    /// <summary>
    /// Cancels the simulation.
    /// </summary>
    void CancelAnalyze();

    /// <summary>
    /// Raised on a simulation end.
    /// </summary>
    event EventHandler<AnalyzeEndedEventArgs> AnalyzeEnded;

    /// <summary>
    /// Raised on a data load end.
    /// </summary>
    event EventHandler LoadDocumentDataEnded;
    #endregion

    #region Visualization

    /// <summary>
    /// Colours every net of the class by the chosen heat map type. Values are clamped to the min to
    /// max range. With isColorFocus set, emphasis is put on that range, and zoom fits the view to
    /// the result. min should not exceed max.
    /// </summary>
    void ShowHeatmap(INetworkClassDataModel netClass, HeatMapType heatMapType, double min, double max, bool isColorFocus, bool zoom);

    /// <summary>
    /// Same as the class overload, but it applies to a single net wrapper only.
    /// </summary>
    void ShowHeatmap(INetConstraintsWrapperDataModel wrapper, HeatMapType heatMapType, double min, double max, bool isColorFocus, bool zoom);
    /// <summary>
    /// Removes any heat map drawn by ShowHeatmap from the board.
    /// </summary>
    void ClearHeatMap();

    /// <summary>
    /// Launches the interactive probe creation on heat map.
    /// </summary>
    Task<(IProbe probe, INetConstraintsWrapperDataModel netWrapper)> AddProbeOnHeatmap();

    /// <summary>
    /// Displays the probe on the PCB.
    /// </summary>
    void DisplayProbe(IProbe probe, bool zoom);

    /// <summary>
    /// Removes probe from net.
    /// </summary>
    void RemoveProbe(INetConstraintsWrapperDataModel parentNet, IProbe probe);

    /// <summary>
    /// Creates and saves PCB screenshot with the probe displayed.
    /// </summary>
    IPcbScreenshotImage MakePcbScreenshotAttachedToProbe(INetConstraintsWrapperDataModel net, IProbe probe);

    /// <summary>
    /// Creates and saves PCB screenshot of the document.
    /// </summary>
    IPcbScreenshotImage AddScreenshot(ITreeElement treeElement);

    /// <summary>
    /// Removes PCB screenshot of the document.
    /// </summary>
    void RemovePcbScreenshot(ITreeElement treeElement, IPcbScreenshotImage screenshot);

    /// <summary>
    /// Returns description for selected image.
    /// </summary>
    string GetScreenshotDescription(IPcbScreenshotImage image);

    /// <summary>
    /// Loads the full-size images to the cache.
    /// </summary>
    void LoadImages(ITreeElement treeElement);
    #endregion


}
