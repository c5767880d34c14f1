using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using SimModel.DataModels.ImplementationsData;
using SimModel.Models;
using SimModel.Models.Editors;
using SimModel.Models.Parameters;
using SimModel.Models.Parts;
using SmokeDeviceType = Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils.SmokeDeviceType;

namespace SimModel.Repositories
{
    /// <summary>
    /// Provides functionality to work with SimModel's implementation.
    /// </summary>
    public interface IRepository
    {
        /// <summary>
        /// Gets dialog caption
        /// </summary>
        string GetDialogCaption();

        /// <summary>
        /// Tries to select model.
        /// </summary>
        /// <param name="source">The source to select from.</param>
        /// <returns>The model selection result.</returns>
        ModelSelectionResult TrySelectModel(ModelSource source);

        /// <summary>
        /// Clears internal state and cache.
        /// This method must be called before the editor destroyed.
        /// </summary>
        void CleanUp();

        /// <summary>
        /// Gets current part info.
        /// </summary>
        /// <param name="part">Current part.</param>
        /// <returns>The model part info.</returns>
        SchSymbolPartPreviewInfo GetCurrentPartInfo(PartModel part);

        /// <summary>
        /// Determines whether if is excluded.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <returns>
        /// <c>true</c> if entity is excluded otherwise, <c>false</c>.
        /// </returns>
        bool IsPartExcluded(PartModel part);

        /// <summary>
        /// Excludes current part.
        /// </summary>
        /// <param name="part">The part to exclude.</param>
        /// <param name="value">The value that indicated whether to exclude part.</param>
        void ExcludePart(PartModel part, bool value);

        /// <summary>
        /// Save the data from data source to entity.
        /// </summary>
        /// <param name="dataSource">The data source containing the values.</param>
        /// <param name="ignoreEmptyLocation">if set to <c>true</c> then location will not be saved if they are empty.</param>
        /// <param name="ignoreCacheLocation">if set to <c>true</c> then location will not be saved when cache.</param>
        void SaveData(IImplementationDataSource dataSource, bool ignoreEmptyLocation, bool ignoreCacheLocation);

        /// <summary>
        /// Loads the data from entity to data source.
        /// </summary>
        /// <param name="dataSource">The data source where to store values.</param>
        void LoadData(IImplementationDataSource dataSource);

        /// <summary>
        /// Gets the <see cref="ISimImplementationEditor"/> model editor based on <paramref name="modelName"/>
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="modelName">The model name.</param>
        /// <param name="modelType">The model type.</param>
        /// <param name="modelText">The model text.</param>
        /// <param name="syntax">The syntax to use.</param>
        /// <param name="resetParameterValues">Whether to reset parameter values.</param>
        ISimImplementationEditor GetModelEditor(IImplementationDataSource dataSource, string modelName, int modelType, string modelText, string syntax, bool resetParameterValues);


        /// <summary>
        /// Gets the <see cref="ISimImplementationEditor"/> model editor based on <paramref name="modelKind"/>
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="modelKind">The model kind.</param>
        /// <param name="syntax">The syntax to use.</param>
        /// <param name="resetParameterValues">Whether to reset parameter values.</param>
        ISimImplementationEditor GetModelEditor(IImplementationDataSource dataSource, string modelKind, string syntax, bool resetParameterValues);

        /// <summary>
        /// Gets model found in location where model simulation file is copied.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <returns>The model file path.</returns>
        string GetModelFoundInPath(string modelName);

        /// <summary>
        /// Loads the model file containing the model.
        /// </summary>
        /// <param name="useIntegratedLibrary">Whether the root source is Integrated library.</param>
        /// <param name="libraryIdentifier">The library identifier.</param>
        /// <param name="modelName">The model name.</param>
        /// <param name="modelSource">The model source.</param>
        void LoadModelFile(bool useIntegratedLibrary, string libraryIdentifier, string modelName, string modelSource);

        /// <summary>
        /// Clears model file containing the model.
        /// </summary>
        void ClearModelFile();

        /// <summary>
        /// Determines whether model is not empty.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if model is not empty otherwise, <c>false</c>.
        /// </returns>
        bool IsModelFileNotEmpty();

        /// <summary>
        /// Gets the model file content.
        /// </summary>
        /// <returns>The model file content</returns>
        string GetModelFileContent();

        /// <summary>
        /// Gets parts data from specified <see cref="ISimImplementationEditor"/> object.
        /// </summary>
        /// <param name="editor">The editor.</param>
        /// <returns>The <see cref="PartModel"/>s list.</returns>
        IList<PartModel> GetParts(ISimImplementationEditor editor);

        /// <summary>
        /// Gets the parameters for element editor tab.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <returns>The parameters to fill element parameters tab with.</returns>
        IList<ParameterModel> GetParameters(IImplementationDataSource dataSource);

        /// <summary>
        /// Gets stress parameters data from specified <see cref="ISimImplementationEditor"/> object.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <returns>The data for <see cref="ParameterModel"/>.</returns>
        IList<ParameterModel> GetStressParameters(IImplementationDataSource dataSource, SmokeDeviceType deviceType);

        /// <summary>
        /// Gets stress pins data from specified <see cref="ISimImplementationEditor"/> object.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="stressPinsForCallback">The list of stress pins.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="resetPortMap">Whether to reset port map.</param>
        /// <returns>The pins list.</returns>
        IList<PinModel> GetStressPins(IImplementationDataSource dataSource, IList<PinModel> stressPinsForCallback, SmokeDeviceType deviceType, bool resetPortMap);

        /// <summary>
        /// Gets the type of the stress device.
        /// </summary>
        /// <param name="editor">The editor.</param>
        /// <returns>The smoke device type</returns>
        SmokeDeviceType GetStressDeviceType(ISimImplementationEditor editor);

        /// <summary>
        /// Sets the stress tab activated.
        /// </summary>
        void SetStressTabActivated();

        /// <summary>
        /// Generates model text to be used by other callback.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <returns>The model text</returns>
        string GenerateModelText(IImplementationDataSource dataSource);

        /// <summary>
        /// Gets the netlist template.
        /// </summary>
        /// <returns>The netlist template.</returns>
        string GetNetlistTemplate(IImplementationDataSource dataSource);

        /// <summary>
        /// Tries to the the smart port mapping.
        /// </summary>
        /// <param name="editor">The editor.</param>
        /// <param name="parts">The parts.</param>
        /// <param name="modelName">Name of the model.</param>
        /// <param name="modelText">The model text.</param>
        void TrySmartPortMapping(ISimImplementationEditor editor, IList<PartModel> parts, string modelName, string modelText);

        /// <summary>
        /// Sets the pin order for part.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <param name="pinOrder">The pin order.</param>
        void SetPinOrderForPart(PartModel part, List<int> pinOrder);

        /// <summary>
        /// Gets pin names for specified <paramref name="part"/>.
        /// </summary>
        /// <param name="part">The current part.</param>
        List<string> GetPinNamesForPart(PartModel part);

        /// <summary>
        /// Determines whether the model editor was initiated in the managed source.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if model editor was initiated in the managed source, otherwise, <c>false</c>.
        /// </returns>
        bool IsPlacedFromManagedSource();

        /// <summary>
        /// Gets the source library name.
        /// </summary>
        /// <returns>The source library name</returns>
        string GetSourceLibraryName();
    }
}
