/*
 * Wraps one library component's data and copies its parameters and supported models into local
 * collections for migration, on request. LoadParameters and LoadModels each do their work once,
 * guarded by their flags, and throw if no component data was given. LoadParameters filters by
 * library kind and fills the case-insensitive Parameters dictionary. LoadModels keeps symbol,
 * footprint and simulation models, and for simulation models it builds extra data from "Simulation
 * ..." entries in that dictionary, so parameters should be loaded first. The Has*Model flags and
 * the default-footprint lookup reflect only what LoadModels has added.
 */
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Properties;
using RT_IntegratedLibrary;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LibraryMigrator.Engine
{
    public class ComponentData
    {
        private ILibraryData libraryData;
        private ISubLibraryData subLibraryData;
        private ILibraryComponentData libraryComponentData;
        /// <summary>
        /// Set only after a load finishes without throwing, so a failed load is attempted again on
        /// the next call.
        /// </summary>
        private bool isParametersLoaded;
        private bool isModelsLoaded;
        /// <summary>
        /// Decides which parameters LoadParameters keeps: every one for a schematic library,
        /// otherwise only Name and Description.
        /// </summary>
        private TLibraryKind libraryKind;
        
        /// <summary>
        /// Gets whether the component has an attached schematic symbol.
        /// </summary>
        public bool HasSchModel { get; private set; }

        /// <summary>
        /// Gets whether the component has an attached footprint.
        /// </summary>
        public bool HasPcbModel { get; private set; }

        /// <summary>
        /// Gets whether the component has an attached simulation model.
        /// </summary>
        public bool HasSimModel { get; private set; }

        public ComponentData(ILibraryComponentData libraryComponentData, TLibraryKind libraryKind, ILibraryData libraryData, ISubLibraryData subLibraryData)
        {
            this.libraryComponentData = libraryComponentData;
            this.libraryKind = libraryKind;
            this.libraryData = libraryData;
            this.subLibraryData = subLibraryData;
            Models = new List<ComponentModel>();
            // Keys ignore case, so "name" and "Name" are one entry, and AddParameter keeps
            // whichever arrives first.
            Parameters = new Dictionary<string, Parameter>(StringComparer.OrdinalIgnoreCase);
            Designator = string.Empty;
            HasSchModel = false;
            HasPcbModel = false;
            HasSimModel = false;
        }

        /// <summary>
        /// Gets the component name.
        /// </summary>
        public string Name
        {
            // The null-conditional yields null instead of throwing when no component data was
            // supplied; SymbolName and SymbolPath behave the same way.
            get { return this.libraryComponentData?.Name(); }
        }

        /// <summary>
        /// Gets the associated schematic symbol name.
        /// </summary>
        public string SymbolName
        {
            get { return this.libraryComponentData?.SymbolName(); }
        }

        /// <summary>
        /// Gets the associated schematic symbol path.
        /// </summary>
        public string SymbolPath
        {
            get { return this.libraryComponentData?.SymbolPath(); }
        }

        public string SimulationParameters
        {
            get
            {
                // Joins the names, not the values, of loaded parameters that
                // Utils.IsSimulationParameter accepts, giving for example "A, B". The result is an
                // empty string when none match or parameters have not been loaded.
                return string.Join(", ", Parameters.Values.Select(i => i.Name).Where(i => Utils.IsSimulationParameter(i)).ToArray());
            }
        }

        /// <summary>
        /// Gets the list of models.
        /// </summary>
        public List<ComponentModel> Models { get; }
        
        /// <summary>
        /// Gets the list parameters.
        /// </summary>
        public Dictionary<string, Parameter> Parameters { get; }
        
        /// <summary>
        /// Gets the component's designator.
        /// </summary>
        public string Designator { get; set; }

        /// <summary>
        /// Loads component's models.
        /// </summary>
        public void LoadModels()
        {
            if (isModelsLoaded) { return; }
            if (this.libraryComponentData == null)
            {
                throw new Exception("Cannot load models as libraryComponentData hasn't been provided.");
            }
            // Loads the underlying component on demand so ModelCount and GetModel see its models.
            if (!this.libraryComponentData.IsLoaded())
            {
                this.libraryComponentData.Load();
            }
            for (int i = 0; i < this.libraryComponentData.ModelCount(); i++)
            {
                var model = this.libraryComponentData.GetModel(i);
                // Models with an empty name, or with a kind other than SCHLIB, PCBLIB or SIM, are
                // skipped, so ConvertModelKindToModelType's exception cannot be reached from here.
                if (!String.IsNullOrEmpty(model.Name()) && IsSupportedModelKind(model.Kind()))
                {
                    var newModel = new ComponentModel
                    {
                        Name = model.Name(),
                        Type = ConvertModelKindToModelType(model.Kind()),
                        Location = model.Location(),
                        LocationType = model.LocationType(),
                        FilePath = model.FilePath(),
                        DisplayFilePath = model.DisplayFilePath(),
                        IsVFSFile = model.IsVFSFile(),
                        IsDefault = model.IsDefault(),
                    };
                    // The simulation fields are read from Parameters through FindParameterValue;
                    // if LoadParameters has not run, they all come back as empty strings. Without
                    // sub-library data, no ExtendedData is attached.
                    if (newModel.Type == ModelType.Simulation && subLibraryData != null)
                    {
                        var extendedData = new SimulationModelData()
                        {
                            Kind = FindParameterValue("Simulation Kind"),
                            SubKind = FindParameterValue("Simulation SubKind"),
                            SpicePrefix = FindParameterValue("Simulation SpicePrefix"),
                            ExcludedParts = FindParameterValue("Simulation ExcludedParts"),
                            Netlist = FindParameterValue("Simulation Netlist"),
                            PortMap = FindParameterValue("Simulation PortMap"),
                            Description = FindParameterValue("Simulation Description"),
                            FilePath = newModel.FilePath,
                        };
                        // The "Simulation Parameters" value is split into name/value pairs;
                        // ParseSimModelParameters shows the format.
                        var simModelParameters = ParseSimModelParameters(FindParameterValue("Simulation Parameters"));
                        extendedData.Parameters.AddRange(simModelParameters);
                        newModel.ExtendedData = extendedData;
                    }
                    // The flags are only ever set to true here, so one matching model of a type is
                    // enough.
                    switch (newModel.Type)
                    {
                        case ModelType.Symbol: HasSchModel = true; break;
                        case ModelType.Footprint: HasPcbModel = true; break;
                        case ModelType.Simulation: HasSimModel = true; break;
                    }
                    Models.Add(newModel);
                }
            }
            isModelsLoaded = true;
        }

        /// <summary>
        /// Loads component's parameters.
        /// </summary>
        public void LoadParameters()
        {
            if (isParametersLoaded) { return; }
            if (this.libraryComponentData == null)
            {
                throw new Exception("Cannot load parameters as libraryComponentData hasn't been provided.");
            }
            bool hasNameParameter = false;
            bool hasDescriptionParameter = false;
            for (var i = 0; i < this.libraryComponentData.ParamCount(); i++)
            {
                var param = this.libraryComponentData.GetParameter(i);
                // Designator is never copied into Parameters, whatever the library kind.
                if (Utils.IsSameText(param.Name(), "Designator")) { continue; }
                bool isNameParameter = Utils.IsSameText(param.Name(), "Name");
                if (isNameParameter) 
                {
                    hasNameParameter = true;
                }
                bool isDescriptionParameter = Utils.IsSameText(param.Name(), "Description");
                if (isDescriptionParameter)
                {
                    hasDescriptionParameter = true;
                }
                // For example, in an integrated library a parameter called Value is dropped, while
                // Name and Description are kept for every kind. A null value is stored as an empty
                // string.
                if (libraryKind == TLibraryKind.SchematicLibrary || isNameParameter || isDescriptionParameter)
                {
                    var paramValue = param.Value() ?? string.Empty;
                    AddParameter(param.Name(), paramValue, param.IsVisible());
                }
            }
            // Integrated libraries always end up with Name and Description entries. Missing ones
            // are added as hidden, with Name taken from the component's Name and Description left
            // empty.
            if (libraryKind == TLibraryKind.IntegratedLibrary)
            {
                if (!hasNameParameter)
                {
                    AddParameter("Name", this.Name, false);
                }
                if (!hasDescriptionParameter)
                {
                    AddParameter("Description", string.Empty, false);
                }
            }
            isParametersLoaded = true;
        }

        public string GetDefaultPcbModelName()
        {
            // Returns the first footprint model flagged as default, in load order. Returns an
            // empty string when there is none or when LoadModels has not run.
            var defaultPcbLibrary = Models.FirstOrDefault(i => i.IsDefault && i.Type == ModelType.Footprint);
            if (defaultPcbLibrary == null) { return string.Empty; }
            return defaultPcbLibrary.Name;
        }

        public void AddParameter(string name, string value, bool isVisible)
        {
            // A duplicate name, compared ignoring case, is silently ignored rather than
            // overwriting the existing value; a null name throws from ContainsKey.
            if (Parameters.ContainsKey(name)) { return; }
            var param = new Parameter
            {
                Name = name,
                Value = value,
                IsVisible = isVisible,
            };
            Parameters.Add(name, param);
        }

        private string FindParameterValue(string name)
        {
            var parameter = Parameters.ContainsKey(name) ? Parameters[name] : null;
            // Returns an empty string for an absent parameter or for one whose value is null.
            return parameter?.Value ?? string.Empty;
        }

        private List<KeyValuePair<string,string>> ParseSimModelParameters(string parameters)
        {
            var result = new List<KeyValuePair<string,string>>();
            if (!string.IsNullOrEmpty(parameters))
            {
                // Turns the "[]" separators into '|' and "{}" into '=' before splitting. For
                // example, "!R{}1k[]C{}2p" becomes "!R=1k|C=2p", which splits into "!R=1k" and
                // "C=2p" and gives the pairs (R, 1k) and (C, 2p). Segments without '=' are
                // dropped, and only the text up to a second '=' is kept as the value.
                var simCompParameters = parameters.Replace("[]", "|");
                simCompParameters = simCompParameters.Replace("{}", "=");
                var p = simCompParameters.Split('|');
                foreach (var i in p)
                {
                    if (!string.IsNullOrEmpty(i))
                    {
                        var j = i.Split('=');
                        if (j.Count() >= 2)
                        {
                            var name = j[0];
                            // A leading '!' is removed from the name; a '!' anywhere else stays.
                            if (!string.IsNullOrEmpty(name) && name.IndexOf('!') == 0)
                            {
                                name = name.Substring(1, name.Length - 1);
                            }
                            var value = j[1];
                            KeyValuePair<string, string> parameter = new KeyValuePair<string, string>(name, value);
                            result.Add(parameter);
                        }
                    }
                }
            }
            return result;
        }

        private bool IsSupportedModelKind(string value)
        {
            // Kinds are compared through Utils.IsSameText, the same check
            // ConvertModelKindToModelType uses, so both methods accept the same three kinds.
            return Utils.IsSameText(value, "SCHLIB") ||
                   Utils.IsSameText(value, "PCBLIB") ||
                   Utils.IsSameText(value, "SIM");
        }

        private ModelType ConvertModelKindToModelType( string value)
        {
            if (Utils.IsSameText(value, "SCHLIB")) { return ModelType.Symbol; }
            if (Utils.IsSameText(value, "PCBLIB")) { return ModelType.Footprint; }
            if (Utils.IsSameText(value, "SIM")) { return ModelType.Simulation; }
            throw new Exception("Unsupported model kind '" + value + "'");
        }
    }
}
