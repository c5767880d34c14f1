/*
 * Binds simulation model data to a schematic component and one of its simulation implementations.
 * FillImplementationData reads component identity, pins, model fields, the first data file link
 * and parameters, routing reserved names such as Netlist, Kind and Source into model fields, then
 * loads stress settings. SaveImplementationData writes the model fields and one data file link
 * back. UpdateParameters then moves each parameter to the container its IsComponentParameter flag
 * calls for and rewrites the reserved ones in a fixed order. Stress settings are then stored, on a
 * stress implementation or as prefixed parameters, or removed when the device type is unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using RT_IntegratedLibrary;
using RT_Library;
using RT_Types;
using Rt_Schematic;
using RT_Workspace;
using SCH;
using SCHInterfaces;
using SimModel.Infrastructure;
using StressUtils = Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils;

namespace SimModel.DataModels.ImplementationsData.SchImplementationsData
{
    public class SchImplementationData : ImplementationData
    {
        public SchImplementationData(ISch_Implementation implementation, ISch_Component component, TModelEditContext context)
        {
            Component = component;
            SimImplementation = implementation;
            Context = context;
        }

        /// <summary>
        /// Current schematic component.
        /// </summary>
        public ISch_Component Component { get; }

        /// <summary>
        /// Current simulation model implementation.
        /// </summary>
        public ISch_Implementation SimImplementation { get; }

        /// <summary>
        /// Context of the simulation model view.
        /// </summary>
        public TModelEditContext Context { get; }

        public override void FillImplementationData()
        {
            // When both the vault GUID and the revision GUID are non-empty, the component is
            // treated as source managed and identified by those GUIDs; if either is empty, it
            // falls back to the library identifier and design item ID.
            ComponentLibIdentifierKind = Component.GetState_LibIdentifierKind();
            ComponentSourceLibraryName = Component.GetState_SourceLibraryName();
            if (Component.GetState_VaultGUID() != string.Empty && Component.GetState_RevisionGUID() != string.Empty)
            {
                ComponentLibraryIdentifier = Component.GetState_VaultGUID();
                ComponentDesignItemID = Component.GetState_RevisionGUID();
                IsSourceManaged = true;
            }
            else
            {
                ComponentLibraryIdentifier = Component.GetState_LibraryIdentifier();
                ComponentDesignItemID = Component.GetState_DesignItemId();
                IsSourceManaged = false;
            }
            ComponentPartCount = Component.GetState_PartCountNoPart0();
            ComponentCurrentPart = Component.GetState_CurrentPartID();
            ComponentDesignator = Component.GetState_SchDesignator().GetState_Text();
            FillComponentPinList(Component);
            ModelDescription = SimImplementation.GetState_Description();
            ModelName = SimImplementation.GetState_ModelName();
            // Only the first data file link is read; with no links the location is empty.
            ModelLocation = SimImplementation.GetState_DatafileLinkCount() == 0 ? string.Empty : SimImplementation.GetState_SchDatafileLink(0).GetState_Location();
            ModelMap = SimImplementation.GetState_MapAsString();
            ModelUseComponentLibrary = SimImplementation.GetState_UseComponentLibrary();
            // GetState_Parameters sets ModelNetlist, so the netlist character fix must come after
            // it; a local copy is used because a property can't be passed by ref.
            GetState_Parameters(Component, SimImplementation);
            var netlist = ModelNetlist;
            SimUtils.FixMBCSCharacter(ref netlist);
            ModelNetlist = netlist;
            LoadStressData();
        }

        public override void SaveImplementationData()
        {
            SimImplementation.SetState_Description(ModelDescription);
            SimImplementation.SetState_ModelName(ModelName);
            SimImplementation.SetState_MapAsString(ModelMap);
            // Links are cleared and at most one is added back, so no earlier link survives a save;
            // the extension is mdl for a Model file type and ckt for any other.
            SimImplementation.ClearAllDatafileLinks();
            if (ModelFile != null)
            {
                string modelFileExt = (ModelFile.FileType == ModelFileType.Model) ?
                    "mdl" :
                    "ckt";
                SimImplementation.AddDataFileLink(ModelName, ModelLocation, modelFileExt);
            }
            SimImplementation.SetState_UseComponentLibrary(ModelUseComponentLibrary);
            UpdateParameters(Component, SimImplementation);
            
            // Stress data is saved when the stress tab was opened, a stress implementation already
            // exists or Parameters holds Stress DeviceType, and the device type is known. An
            // Unknown type removes stress data instead. A known type with none of those three
            // conditions leaves stress data untouched.
            bool hasStressImpl = (GetStressImplementation() != null);
            bool hasStressDeviceType = Parameters.ContainsKey("Stress DeviceType");
            if ((StressTabWasActivated || hasStressImpl || hasStressDeviceType) && StressDeviceType != StressUtils.SmokeDeviceType.Unknown)
            {
                SaveStressData();
                return;
            }
            if (StressDeviceType == StressUtils.SmokeDeviceType.Unknown)
            {
                RemoveStressData();
            }
        }

        private void FillComponentPinList(ISch_Component component)
        {
            ComponentPinList.Clear();
            var compPins = GetPins(component);
            for (var i = 0; i <= compPins.Count - 1; i++)
            {
                if (compPins[i].GetState_OwnerPartDisplayMode() == component.GetState_DisplayMode())
                {
                    ComponentPinList.Add(new SchPin(compPins[i]));
                }
            }
        }

        private void UpdateParameters(ISch_Component component, ISch_Implementation simImpl)
        {
            // Runs only after an edit has produced UpdatedParameters. The two lists record
            // parameter objects already on the component and on the implementation, so
            // AddUniqueModelParameter can update them in place instead of creating duplicates.
            if (UpdatedParameters == null) return;

            var componentParameterList = new List<ISch_Parameter>();
            var implParameters = new List<ISch_Parameter>();

            var excludedDuplicates = new List<string>();

            var originalComponentParams = GetParameters(component);

            // Component pass: Comment, the system designator parameter and UniqueID are never
            // touched. A parameter present in the updated set but flagged as a model parameter is
            // moved onto the implementation, and one flagged as a component parameter is recorded.
            // Component parameters missing from the updated set stay on the component.
            for (var i = 0; i <= originalComponentParams.Count - 1; i++)
            {
                ISch_Parameter currParam;

                if (ImplementationDataUtils.Supports<ISch_Parameter>(originalComponentParams[i], out currParam))
                {
                    if (!(StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "Comment") || 
                        StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), RT_ComponentConfigurator.Consts.cSysParamName_Designator) ||
                        StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "UniqueID")))
                    {
                        var paramData = UpdatedParameters.GetByName(currParam.GetState_Name());

                        if (paramData != null)
                        {
                            if (!paramData.IsComponentParameter)
                            {
                                // The slot is cleared because the object it held is removed from
                                // the component by ChangeCurrentContainer.
                                originalComponentParams[i] = null;
                                ChangeCurrentContainer(ref currParam, implParameters, simImpl, component);
                            }
                            else
                            {
                                componentParameterList.Add(currParam);
                            }
                        }
                    }
                }
            }

            // These reserved names are written from model fields further down, so the
            // implementation pass keeps them as they are and only records them for reuse.
            excludedDuplicates.Add("Kind");
            excludedDuplicates.Add("SubKind");
            excludedDuplicates.Add("Netlist");
            excludedDuplicates.Add("Spice Prefix");
            excludedDuplicates.Add("Excluded Parts");
            excludedDuplicates.Add("Syntax");
            excludedDuplicates.Add("SimulationCacheLocation");
            excludedDuplicates.Add("Source");

            // The implementation parameters are read after the component pass, so parameters moved
            // onto the implementation there are seen here and land in implParameters.
            var originalImplParams = GetParameters(simImpl);

            for (var i = 0; i <= originalImplParams.Count - 1; i++)
            {
                ISch_Parameter currParam;

                if (ImplementationDataUtils.Supports<ISch_Parameter>(originalImplParams[i], out currParam))
                {
                    if (!excludedDuplicates.Contains(currParam.GetState_Name(), StringComparer.OrdinalIgnoreCase))
                    {
                        var paramData = UpdatedParameters.GetByName(currParam.GetState_Name());

                        // Implementation parameters missing from the updated set are deleted.
                        // Those now flagged as component parameters move to the component and are
                        // added to its list by hand, because that list was built before this loop.
                        if (paramData == null)
                        {
                            originalImplParams[i] = null;
                            RemoveParameter(ref currParam, simImpl);
                        }
                        else if (paramData.IsComponentParameter)
                        {
                            originalImplParams[i] = null;
                            ChangeCurrentContainer(ref currParam, componentParameterList, component, simImpl);
                            componentParameterList.Add(currParam);
                        }
                        else
                        {
                            implParameters.Add(currParam);
                        }
                    }
                    else
                    {
                        implParameters.Add(currParam);
                    }
                }
            }

            // AddParameter() methods have to be called in the following order, because it causes the parameters to be ordered in this way.
            AddUniqueModelParameter("Kind", ModelKind, TParameterType.eParameterType_String, TParameter_ReadOnlyState.eReadOnly_None, implParameters, simImpl);
            AddUniqueModelParameter("SubKind", ModelSubKind, TParameterType.eParameterType_String, TParameter_ReadOnlyState.eReadOnly_None, implParameters, simImpl);
            AddUniqueModelParameter("Spice Prefix", ModelPrefix, TParameterType.eParameterType_String, TParameter_ReadOnlyState.eReadOnly_None, implParameters, simImpl);
            AddUniqueModelParameter("Excluded Parts", ExcludedParts, TParameterType.eParameterType_String, TParameter_ReadOnlyState.eReadOnly_None, implParameters, simImpl);
            AddUniqueModelParameter("Netlist", ModelNetlist, TParameterType.eParameterType_String, TParameter_ReadOnlyState.eReadOnly_None, implParameters, simImpl);
            AddUniqueModelParameter("Syntax", Syntax, TParameterType.eParameterType_String, TParameter_ReadOnlyState.eReadOnly_None, implParameters, simImpl);
            // The cache location is written read-only for both name and value, unlike the other
            // reserved entries.
            AddUniqueModelParameter("SimulationCacheLocation", ModelCacheLocation, TParameterType.eParameterType_String, TParameter_ReadOnlyState.eReadOnly_NameAndValue, implParameters, simImpl);
            AddUniqueModelParameter("Source", Source, TParameterType.eParameterType_String, TParameter_ReadOnlyState.eReadOnly_None, implParameters, simImpl);
            // Each updated parameter is then written into the container that matches its flag,
            // reusing a same-named object from that container's list or creating a new one.
            for (var i = 0; i <= UpdatedParameters.Count - 1; i++)
            {
                var paramData = UpdatedParameters.Get(i);
                if (paramData.IsComponentParameter)
                {
                    AddUniqueModelParameter(paramData.Name, paramData.Value, paramData.ParameterType, paramData.ReadOnlyState, componentParameterList, component);
                }
                else
                {
                    AddUniqueModelParameter(paramData.Name, paramData.Value, paramData.ParameterType, paramData.ReadOnlyState, implParameters, simImpl);
                }
            }
        }

        private void GetState_Parameters(ISch_Component component, ISch_Implementation simImpl)
        {
            // Both passes share one filter limited to parameter objects and visit only first-level
            // children.
            var textFilter = new Rt_Schematic.TObjectSet(new TObjectId[] { TObjectId.eParameter });
            var iter = component.SchIterator_Create();
            iter.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
            iter.AddFilter_ObjectSet(ref textFilter);

            var schObject = iter.FirstSchObject();
            // The iterator is destroyed in finally, so it is released even if reading a parameter
            // throws.
            try
            {
                while (schObject != null)
                {
                    ISch_Parameter currParam;
                    
                    if (ImplementationDataUtils.Supports<ISch_Parameter>(schObject, out currParam))
                    {
                        // Comment, the system designator and UniqueID are left out of Parameters,
                        // matching the names UpdateParameters never touches on the component.
                        if (!(StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "Comment") ||
                        StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), RT_ComponentConfigurator.Consts.cSysParamName_Designator) ||
                        StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "UniqueID")))
                        { 
                            var currParamData = new ParameterData();
                            currParamData.Name = currParam.GetState_Name();
                            currParamData.Value = currParam.GetState_Text();
                            currParamData.ParameterType = currParam.GetState_ParamType();
                            currParamData.ReadOnlyState = currParam.GetState_ReadOnlyState();
                            currParamData.IsComponentParameter = true;
                            Parameters.AddParameter(currParamData);
                        }
                        schObject = iter.NextSchObject();
                    }
                }
            }
            finally
            {
                component.SchIterator_Destroy(ref iter);
            }

            iter = simImpl.SchIterator_Create();
            try
            {
                iter.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                iter.AddFilter_ObjectSet(ref textFilter);

                schObject = iter.FirstSchObject();

                while (schObject != null)
                {
                    ISch_Parameter currParam;

                    if (ImplementationDataUtils.Supports<ISch_Parameter>(schObject, out currParam))
                    {
                        // Reserved names, matched ignoring case, set model fields instead of
                        // becoming parameters; the rest are added as model parameters with their
                        // own type and read-only state.
                        if (StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "Netlist"))
                        {
                            ModelNetlist = currParam.GetState_Text();
                        }
                        else if (StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "Kind"))
                        {
                            ModelKind = currParam.GetState_Text();
                        }
                        else if (StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "SubKind"))
                        {
                            ModelSubKind = currParam.GetState_Text();
                        }
                        else if (StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "Spice Prefix"))
                        {
                            ModelPrefix = currParam.GetState_Text();
                        }
                        else if (StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "Excluded Parts"))
                        {
                            ExcludedParts = currParam.GetState_Text();
                        }
                        else if (StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "Syntax"))
                        {
                            Syntax = currParam.GetState_Text();
                        }
                        else if (StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "SimulationCacheLocation"))
                        {
                            ModelCacheLocation = currParam.GetState_Text();
                        }
                        else if (StringUtils.StringsEqualIgnoreCase(currParam.GetState_Name(), "Source"))
                        {
                            Source = currParam.GetState_Text();
                        }
                        else
                        {
                            var currParamData = new ParameterData();
                            currParamData.Name = currParam.GetState_Name();
                            currParamData.Value = currParam.GetState_Text();
                            currParamData.ParameterType = currParam.GetState_ParamType();
                            currParamData.ReadOnlyState = currParam.GetState_ReadOnlyState();
                            currParamData.IsComponentParameter = false;
                            Parameters.AddParameter(currParamData);
                        }
                    }
                    schObject = iter.NextSchObject();
                }
            }
            finally
            {
                simImpl.SchIterator_Destroy(ref iter);
            }

        }

        private void LoadStressData()
        {
            // The device type is resolved first, its parameter set is built from current values
            // without resetting, and the port map is read last.
            StressUtils.SmokeDeviceType stressDeviceType = LoadStressDeviceType();
            ParameterDictionary parameters = GetStressParametersByDeviceType(stressDeviceType, false);
            StressDeviceType = stressDeviceType;

            UpdateStressParameters(parameters);
            StressMap = LoadStressMap();
        }

        private StressUtils.SmokeDeviceType LoadStressDeviceType()
        {
            // Priority: the model name of an existing stress implementation, then a Stress
            // DeviceType parameter on the simulation implementation, then a type derived from the
            // component.
            IImplementation implementation = GetStressImplementation();
            if (implementation != null)
            {
                return StressUtils.GetSmokeDeviceTypeByName(implementation.GetState_ModelName());
            }

            ISch_Parameter parameter = SimImplementation.GetState_SchParameterByName("Stress DeviceType");
            if (parameter != null)
            {
                return StressUtils.GetSmokeDeviceTypeByName(parameter.GetState_Text());
            }

            return DocumentViewsImports.GetSmokeDeviceType(Component);
        }

        /// <summary>
        /// Builds one entry for each parameter of the device type. Unless resetting, each value is
        /// looked up as "Stress " plus the name on the simulation implementation, then as the bare
        /// name on the component, then on the stress implementation, and falls back to empty; with
        /// reset every value is empty. For a name X, a component that has X while the
        /// implementation has no Stress X gives X's component text, with IsComponentParameter true.
        /// </summary>
        public override ParameterDictionary GetStressParametersByDeviceType(StressUtils.SmokeDeviceType deviceType, bool resetParameterValues)
        {
            var parameters = new ParameterDictionary();
            IImplementation implementation = GetStressImplementation();
            var smokeParameters = StressUtils.GetSmokeParameters(deviceType);

            foreach (var parameterType in smokeParameters)
            {
                string name = StressUtils.GetSmokeDeviceParameterTypeName(parameterType);
                string stressParameterName = "Stress " + name;

                string value;
                if (!resetParameterValues)
                {
                    value = SimImplementation.GetState_SchParameterByName(stressParameterName)?.GetState_Text();
                    if (value == null)
                    {
                        value = Component.GetState_SchParameterByName(name)?.GetState_Text();
                        if (value == null)
                        {
                            value = implementation?.GetState_ParameterByName(name)?.GetState_Text();
                            if (value == null)
                            {
                                value = string.Empty;
                            }
                        }
                    }
                }
                else
                {
                    value = string.Empty;
                }

                bool isComponentParameter = Component.GetState_SchParameterByName(name) != null;

                var parameter = new ParameterData
                {
                    Name = name,
                    Value = value,
                    IsComponentParameter = isComponentParameter
                };
                parameters.AddParameter(parameter);
            }
            return parameters;
        }

        private string LoadStressMap()
        {
            // The stress implementation's PortMap wins over a Stress PortMap parameter on the
            // simulation implementation; with neither, the map is empty.
            ISchParameter stressMapParameter = GetStressImplementation()?.GetState_ParameterByName("PortMap");
            if (stressMapParameter != null)
            {
                return stressMapParameter.GetState_Text();
            }
            ISch_Parameter parameter = SimImplementation.GetState_SchParameterByName("Stress PortMap");
            if (parameter != null)
            {
                return parameter.GetState_Text();
            }
            return string.Empty;
        }

        private void SaveStressData()
        {
            // In the library edit context, stress settings are stored as prefixed parameters on
            // the simulation implementation instead of on a stress implementation.
            if (Context == TModelEditContext.eModelEditContext_MelnotroLibrary)
            {
                SaveStressParametersToServerSimModel();
                return;
            }

            // Otherwise a stress implementation for the device type is obtained on the component,
            // and if none comes back nothing is saved. The port map and each value are set only
            // where that implementation already has a parameter of that name.
            IImplementation smokeImpl = DocumentViewsImports.InitSmokeModel(Component, StressDeviceType);
            if (smokeImpl == null)
            {
                return;
            }

            smokeImpl.GetState_ParameterByName("PortMap")?.SetState_Text(StressMap);

            foreach (ParameterData param in StressParameters.Values)
            {
                smokeImpl.GetState_ParameterByName(param.Name)?.SetState_Text(param.Value);
                UpdateSmokeParameterInComponent(param);
            }
        }

        private void SaveStressParametersToServerSimModel()
        {
            IImplementation implementation = SimImplementation as IImplementation;
            if (implementation == null)
            {
                return;
            }

            // Writes Stress DeviceType, Stress PortMap and one Stress-prefixed entry per stress
            // parameter, the same names that LoadStressDeviceType, LoadStressMap and
            // GetStressParametersByDeviceType read back.
            string name = StressUtils.GetSmokeDeviceTypeName(StressDeviceType);
            implementation.AddParameter(TParameterType.eParameterType_String, "Stress DeviceType", name);
            implementation.AddParameter(TParameterType.eParameterType_String, "Stress PortMap", StressMap);

            foreach (ParameterData param in StressParameters.Values)
            {
                string paramName = "Stress " + param.Name;
                implementation.AddParameter(TParameterType.eParameterType_String, paramName, param.Value);
                UpdateSmokeParameterInComponent(param);
            }
        }

        /// <summary>
        /// Keeps the component in step with a stress parameter: a flagged component parameter is
        /// created as an editable string if missing and then given the value, while an unflagged
        /// one is removed from the component.
        /// </summary>
        private void UpdateSmokeParameterInComponent(ParameterData param)
        {
            ISch_Parameter component = Component.GetState_SchParameterByName(param.Name);
            if (param.IsComponentParameter)
            {
                if(component == null)
                {
                    component = Component.AddSchParameter();
                    component.SetState_Name(param.Name);
                    component.SetState_ParamType(TParameterType.eParameterType_String);
                    component.SetState_ReadOnlyState(TParameter_ReadOnlyState.eReadOnly_None);
                }
                component.SetState_Text(param.Value);
            }
            else
            {
                Component.Remove_Parameter(component);
            }
        }

        private void RemoveStressData()
        {
            // In the library edit context nothing is removed; elsewhere the component's current
            // STRESS implementation, if any, is detached.
            if (Context == TModelEditContext.eModelEditContext_MelnotroLibrary)
            {
                return;
            }
            IImplementation implementation = GetStressImplementation();
            if (implementation != null)
            {
                (Component as ISchComponent)?.RemoveImplementation(implementation);
            }
        }

        /// <summary>
        /// Null when the component isn't an ISchComponent or has no current implementation of model
        /// type STRESS.
        /// </summary>
        private IImplementation GetStressImplementation()
        {
            return (Component as ISchComponent)?.GetState_ImplementationCurrentByModelType("STRESS");
        }

        /// <summary>
        /// Finds a parameter by name, ignoring case, in paramList; if none is found, it creates one
        /// through the schematic server, adds it to container and names it. Text, type and
        /// read-only state are then set. Returns null when there is no match and nothing could be
        /// created, for example when the server is unavailable. A created parameter is not appended
        /// to paramList.
        /// </summary>
        internal static ISch_Parameter AddUniqueModelParameter(string name, string value, TParameterType paramType, TParameter_ReadOnlyState readOnly, List<ISch_Parameter> paramList, ISch_BasicContainer container)
        {
            ISch_Parameter parameter = paramList.FirstOrDefault(p => StringUtils.StringsEqualIgnoreCase(p.GetState_Name(), name));
            if (parameter == null && GlobalVars.SchServer != null)
            {
                ISch_BasicContainer schObject = GlobalVars.SchServer.SchObjectFactory(TObjectId.eParameter, TObjectCreationMode.eCreate_Default);
                if (schObject != null)
                {
                    container.AddAndPositionSchObject(schObject);
                    ImplementationDataUtils.Supports<ISch_Parameter>(schObject, out parameter);
                    if (parameter != null)
                    {
                        parameter.SetState_Name(name);
                    }
                }
            }
            if (parameter != null)
            {
                parameter.SetState_Text(value);
                parameter.SetState_ParamType(paramType);
                parameter.SetState_ReadOnlyState(readOnly);
            }
            return parameter;
        }

        /// <summary>
        /// Detaches the parameter from its container and, when the server is available, destroys it
        /// and clears the caller's reference.
        /// </summary>
        internal static void RemoveParameter(ref ISch_Parameter currentParam, ISch_BasicContainer currentContainer)
        {
            currentContainer.RemoveSchObject(currentParam);
            ISch_BasicContainer schObject;
            if (GlobalVars.SchServer != null && ImplementationDataUtils.Supports<ISch_BasicContainer>(currentParam, out schObject))
            {
                currentParam = null;
                GlobalVars.SchServer.DestroySchObject(ref schObject);
            }
        }

        /// <summary>
        /// Moves a parameter by recreating it in the target container, or updating a same-named one
        /// in targetParameters, then removing it from the source; the caller's reference ends up on
        /// the new object.
        /// </summary>
        private static void ChangeCurrentContainer(ref ISch_Parameter currentParam, List<ISch_Parameter> targetParameters, ISch_BasicContainer targetContainer, ISch_BasicContainer sourceContainer)
        {
            ISch_Parameter newParam = AddUniqueModelParameter(currentParam.GetState_Name(), currentParam.GetState_Text(), currentParam.GetState_ParamType(), currentParam.GetState_ReadOnlyState(), targetParameters, targetContainer);
            RemoveParameter(ref currentParam, sourceContainer);
            currentParam = newParam;
        }
    }
}
