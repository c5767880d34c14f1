using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RT_Library;
using Rt_Schematic;
using SCH;
using SimModel.DataModels.ImplementationsData;
using SimModel.Models;
using SimModel.Repositories;
using SimModel.ViewModels;

namespace SimModel
{
    /// <summary>
    /// Each export builds a fresh repository and a non-GUI view model for the component's current
    /// SIM implementation and always cleans the repository up.
    /// </summary>
    public static class ExportFunctions
    {
        /// <summary>
        /// Gets names of model parameters as two lists - main and secondary.
        /// </summary>
        public static void GetModelParameterNames(ISch_Component component, out List<string> primaryParameters,
            out List<string> secondaryParameters)
        {
            // Initialize parameter lists
            primaryParameters = new List<string>();
            // Both lists are assigned before any check, so callers get empty lists, never null,
            // when the component has no SIM implementation.
            secondaryParameters = new List<string>();

            // Validate component and implementation
            ISch_Implementation implementation = GetSimImplementation(component);
            if (implementation == null)
            {
                // A null or non-schematic component also ends here, because GetSimImplementation
                // yields null for it.
                return; // Exit gracefully if no implementation exists
            }

            // Create repository and view model
            IRepository repository = RepositoryFactory.GetRepository(implementation, component,
                RT_IntegratedLibrary.TModelEditContext.eModelEditContext_Schematic);
            try
            {
                MainViewModel viewModel = new MainViewModel(repository, false);
                // Combine parameters from ModelEditor
                List<ParameterData> allParameters = viewModel.ModelEditor.ElementParameters.Values.ToList();
                // Element parameters come first, then model parameters, so each output list keeps
                // that order; names that occur in both are listed twice.
                allParameters.AddRange(viewModel.ModelEditor.ModelParameters.Values.ToList());

                // Sort parameters into primary and secondary lists
                foreach (var param in allParameters)
                {
                    if (param.IsMainParameter)
                    {
                        primaryParameters.Add(param.Name);
                    }
                    else
                    {
                        secondaryParameters.Add(param.Name);
                    }
                }
            }
            finally
            {
                // Ensure cleanup
                repository.CleanUp();
            }
        }

        /// <summary>
        /// Updates the Netlist parameter of the Sim implementation.
        /// </summary>
        public static void UpdateNetlistTemplate(ISch_Component component)
        {
            // Validate component and implementation
            ISch_Implementation implementation = GetSimImplementation(component);
            if (implementation == null)
            {
                return; // Exit if no valid implementation exists
            }

            // Create repository and view model
            IRepository repository = RepositoryFactory.GetRepository(implementation, component,
                RT_IntegratedLibrary.TModelEditContext.eModelEditContext_Schematic);
            try
            {
                MainViewModel viewModel = new MainViewModel(repository, false);
                // The template is built from the view model before the Netlist parameter is looked
                // up, so it is computed even when that parameter is absent.
                string netlistTemplate = repository.GetNetlistTemplate(viewModel);
                // Get Netlist parameter
                SCHInterfaces.ISchParameter parameter = (implementation as SCHInterfaces.IImplementation)
                    ?.GetState_ParameterByName("Netlist");
                // An implementation without a Netlist parameter is left unchanged with no error.
                if (parameter == null)
                {
                    return; // Exit if Netlist parameter is not found
                }

                // Update parameter
                parameter.SetState_Text(netlistTemplate);
            }
            finally
            {
                // Ensure cleanup, compared with another methods we don't need here "false",
                // so we don't need GUI here, only model.
                repository.CleanUp();
            }
        }

        /// <summary>
        /// Updates the model of the Sim implementation by using given quick type.
        /// </summary>
        /// <param name="component">Component which should be processed</param>
        /// <param name="modelQuickType">Type of discrete element element/model.</param>
        public static void UpdateModelByQuickType(ISch_Component component, string modelQuickType)
        {
            // Validate component and implementation
            ISch_Implementation implementation = GetSimImplementation(component);
            if (implementation == null)
            {
                return; // Exit if no valid implementation exists
            }

            // Create repository and view model
            IRepository repository = RepositoryFactory.GetRepository(implementation, component,
                RT_IntegratedLibrary.TModelEditContext.eModelEditContext_Schematic);
            try
            {
                MainViewModel viewModel = new MainViewModel(repository, false);
                // The quick type name is mapped to a generic component name, and the model is
                // loaded from the simulation generics library before being accepted.
                string genericName = SimulationGenericsHandler.GetGenericCompNameByModelTypeName(modelQuickType);
                viewModel.UpdateModelFromSimulationGenericsLibrary(genericName, false);
                viewModel.AcceptChanges();
            }
            finally
            {
                // Ensure cleanup, compared with another methods we don't need here "false",
                // so we don't need GUI here, only model.
                repository.CleanUp();
            }
        }

        /// <summary>
        /// Updates the model of the Sim implementation by using associated local libraries.
        /// </summary>
        /// <param name="component">Component which should be processed</param>
        /// <param name="searchName">The name to be found in libraries and the refresh model settings for the component</param>
        /// <param name="cancellationToken">Signal to cancel the asynchronous operation</param>
        /// <returns>
        /// A Tuple containing:
        /// - Item1 (bool): Indicates whether the model update was successful.
        /// - Item2 (string): The text message of the outcome operation or error description if found.
        /// - Item3 (List&lt;string&gt;): History of search details or operations performed.
        /// </returns>
        public static async Task<Tuple<bool, string, List<string>>> UpdateModelFromLocalLibrariesAsync(
            ISch_Component component, string searchName, CancellationToken cancellationToken)
        {
            // All four source-specific exports share one path and differ only in the ModelSource
            // value passed on.
            return await UpdateModelFromSourceAsync(component, searchName, cancellationToken, ModelSource.Local);
        }

        /// <summary>
        /// Updates the model of the Sim implementation by using associated legacy installed libraries.
        /// </summary>
        /// <param name="component">Component which should be processed</param>
        /// <param name="searchName">The name which to search in the legacy installed libraries</param>
        /// <param name="cancellationToken">Signal to cancel the asynchronous operation</param>
        /// <returns>
        /// A Tuple containing:
        /// - Item1 (bool): Indicates whether the model update was successful.
        /// - Item2 (string): The text message of the outcome operation or error description if found.
        /// - Item3 (List&lt;string&gt;): History of search details or operations performed.
        /// </returns>
        public static async Task<Tuple<bool, string, List<string>>> UpdateModelFromInstalledLibrariesAsync(
            ISch_Component component, string searchName, CancellationToken cancellationToken)
        {
            return await UpdateModelFromSourceAsync(component, searchName, cancellationToken, ModelSource.Library);
        }

        /// <summary>
        /// Updates the model of the Sim implementation by using associated server library.
        /// </summary>
        /// <param name="component">Component which should be processed</param>
        /// <param name="searchName">The name which to search in the installation's server library</param>
        /// <param name="cancellationToken">Signal to cancel the asynchronous operation</param>
        /// <returns>
        /// A Tuple containing:
        /// - Item1 (bool): Indicates whether the model update was successful.
        /// - Item2 (string): The text message of the outcome operation or error description if found.
        /// - Item3 (List&lt;string&gt;): History of search details or operations performed.
        /// </returns>
        public static async Task<Tuple<bool, string, List<string>>> UpdateModelFromServerAsync(ISch_Component component,
            string searchName, CancellationToken cancellationToken)
        {
            return await UpdateModelFromSourceAsync(component, searchName, cancellationToken, ModelSource.Server);
        }

        /// <summary>
        /// Updates the model of the Sim implementation by using associated Octopart service.
        /// </summary>
        /// <param name="component">Component which should be processed</param>
        /// <param name="searchName">The name which to search in the Octopart service</param>
        /// <param name="cancellationToken">Signal to cancel the asynchronous operation</param>
        /// <returns>
        /// A Tuple containing:
        /// - Item1 (bool): Indicates whether the model update was successful.
        /// - Item2 (string): The text message of the outcome operation or error description if found.
        /// - Item3 (List&lt;string&gt;): History of search details or operations performed.
        /// </returns>
        public static async Task<Tuple<bool, string, List<string>>> UpdateModelFromOctopartAsync(
            ISch_Component component,
            string searchName, CancellationToken cancellationToken)
        {
            return await UpdateModelFromSourceAsync(component, searchName, cancellationToken, ModelSource.Octopart);
        }
        
        /// <summary>
        /// Performs a unified model update operation from the specified model source.
        /// </summary>
        /// <remarks>This method attempts to locate and update a model within a user component from the given model source (local,
        /// installed libraries, database, or Octopart). If the update fails, no changes are accepted or stored into the database. The method automatically
        /// manages the lifecycle of related resources, ensuring proper cleanup after processing. For asynchronous operations that may be cancelled,
        /// use the appropriate cancellation token.</remarks>
        /// <param name="component">Component which should be processed</param>
        /// <param name="searchName">The name which to search</param>
        /// <param name="cancellationToken">CancellationToken to cancel the task</param>
        /// <param name="source">Model source from which model should be taken</param>
        /// <returns>Tuple</returns>
        private static async Task<Tuple<bool, string, List<string>>> UpdateModelFromSourceAsync(
            ISch_Component component,
            string searchName, CancellationToken cancellationToken, ModelSource source)
        {
            // Validate component and implementation
            ISch_Implementation implementation = GetSimImplementation(component);
            if (implementation == null)
            {
                // Without a SIM implementation the result is failure with an empty message and
                // empty history, and no repository is created.
                return Tuple.Create(false, string.Empty, new List<string>()); // Exit if no valid implementation exists
            }

            // Create repository and view model
            IRepository repository = RepositoryFactory.GetRepository(implementation, component,
                RT_IntegratedLibrary.TModelEditContext.eModelEditContext_Schematic);
            try
            {
                MainViewModel viewModel = new MainViewModel(repository, false);
                // Cancellation goes through the token into the search; the finally block still
                // cleans up the repository if the search throws.
                ModelSearchResult result = await viewModel.TryFindModelAsync(searchName, cancellationToken, source);
                if (result.Success)
                {
                    // Changes are written back only on success; a failed search leaves the
                    // implementation as it was but still returns its message and history.
                    viewModel.AcceptChanges();
                }

                // The history is copied into a new list so the returned tuple does not share the
                // result's collection.
                return  Tuple.Create(result.Success, result.MessageText, result.SearchHistory.ToList());
            }
            finally
            {
                // Ensure cleanup, compared with another methods we don't need here "false",
                // so we don't need GUI here, only model.
                repository.CleanUp();
            }
        }

        public static string GetModelFileLocation(bool useComponentLibrary, int libIdentifierKind,
            string libraryIdentifier, string designItemID,
            string modelName, string modelLocation, string cachedLocation, bool useIntAndDbLibrary)
        {
            // The int kind is cast straight to TLibIdentifierKind, so callers must pass a valid
            // enum value. The last constructor argument is always false here.
            var modelFile = new ModelFile(useComponentLibrary, (TLibIdentifierKind)libIdentifierKind,
                libraryIdentifier, designItemID, modelName, modelLocation, cachedLocation, useIntAndDbLibrary, false);
            return modelFile.FullFilename;
        }

        private static ISch_Implementation GetSimImplementation(ISch_Component component)
        {
            // Uses only the current implementation of model type SIM; a component of another
            // interface type gives null.
            return (component as SCHInterfaces.ISchComponent)?
                .GetState_ImplementationCurrentByModelType("SIM") as ISch_Implementation;
        }
    }
}
