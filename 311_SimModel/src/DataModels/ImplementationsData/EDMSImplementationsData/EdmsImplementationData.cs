/*
 * Builds simulation model data for a component taken from a vault item revision, not from a placed
 * schematic sheet. The constructor stores the implementation file, item revision, schematic
 * component and vault. FillImplementationData then reads identity and pins from the schematic
 * component, model fields from the implementation file, and parameters from both sources. Item
 * revision parameters become component parameters and implementation file parameters become model
 * parameters, except for reserved names that set model fields instead. LoadModelFile only wraps
 * the model file name given at construction, and the map and excluded parts are also fixed at
 * construction.
 */
using System;
using RT_Library;
using RT_Types;
using Rt_Schematic;
using RT_Workspace;
using RT_IntegratedLibrary;
using Rt_EDMS;
using SimModel.DataModels.ImplementationFiles;
using SimModel.Infrastructure;

namespace SimModel.DataModels.ImplementationsData.EDMSImplementationsData
{
    public  class EdmsImplementationData : ImplementationData
    {
        /// <summary>
        /// Model file name supplied at construction; LoadModelFile uses it instead of any location
        /// argument.
        /// </summary>
        private readonly string modelFileName;

        public EdmsImplementationData(IImplementationFile implementationFile, IULB_ItemRevision itemRevision,
            ISch_Component schComp, IEDMS_Vault vault, string modelFileName, string mapAsString, string excludedParts)
        {
            ImplFile = implementationFile;
            ItemRevision = itemRevision;
            SchComp = schComp;
            Vault = vault;
            this.modelFileName = modelFileName;
            ModelMap = mapAsString;
            ExcludedParts = excludedParts;
            // Always set here, so every instance reports DocumentIsLibrary as true.
            DocumentIsLibrary = true;
        }

        public IImplementationFile ImplFile { get; }

        public IULB_ItemRevision ItemRevision { get; }

        public ISch_Component SchComp { get; }

        public IEDMS_Vault Vault { get; }

        public override void LoadModelFile(bool useComponentLibrary, string libraryIdentifier, string modelName, string modelLocation, bool useIntOrDbLibrary)
        {
            // Only the model name argument is used; the file name comes from the constructor, and
            // the library flags, identifier and location arguments are ignored.
            ModelFile = new ModelFile(modelName, modelFileName);
        }

        public override void SaveImplementationData()
        {
        }

        public override void FillImplementationData()
        {
            // The identifier kind is always the vault name. With a null vault, the library name
            // and identifier keep whatever values they already hold, while the design item ID
            // still comes from the item revision.
            ComponentLibIdentifierKind = TLibIdentifierKind.eLibIdentifierKind_VaultName;
            if (Vault != null)
            {
                ComponentSourceLibraryName = Vault.GetHRID();
                ComponentLibraryIdentifier = Vault.GetHRID();
            }
            ComponentDesignItemID = ItemRevision.GetHRID();
            ComponentPartCount = SchComp.GetState_PartCountNoPart0();
            ComponentCurrentPart = SchComp.GetState_CurrentPartID();
            ComponentDesignator = SchComp.GetState_SchDesignator().GetState_Text();
            GetState_ComponentPins(SchComp);
            ModelDescription = ImplFile.GetDescription();
            ModelName = ImplFile.GetModelName();
            ModelUseComponentLibrary = true;
            GetState_Parameters();
            // GetState_Parameters is what sets ModelNetlist from the implementation file's Netlist
            // parameter, so the character fix must run after it. The property is copied to a local
            // because a property can't be passed by ref.
            var netlist = ModelNetlist;
            SimUtils.FixMBCSCharacter(ref netlist);
            ModelNetlist = netlist;
        }

        private void GetState_Parameters()
        {
            // Item revision parameters come first and are all kept as editable string component
            // parameters; with a count of zero the bound is -1 and the loop is skipped.
            for (var i = 0; i <= ItemRevision.GetParameterCount() - 1; i++)
            {
                var currParam = new ParameterData();
                currParam.Name = ItemRevision.GetParameterName(i);
                currParam.Value = ItemRevision.GetParameterValue(i);
                currParam.ParameterType = TParameterType.eParameterType_String;
                currParam.ReadOnlyState = TParameter_ReadOnlyState.eReadOnly_None;
                currParam.IsComponentParameter = true;
                Parameters.AddParameter(currParam);
            }
            // Netlist, Kind, SubKind and Spice Prefix, matched ignoring case, fill model fields
            // and are not listed; every other implementation file parameter is added as a model,
            // not component, parameter. A repeated reserved name overwrites the earlier value.
            for (var i = 0; i <= ImplFile.GetParameterCount() - 1; i++)
            {
                var currParamName = ImplFile.GetParameterName(i);
                var currParamValue = ImplFile.GetParameterValue(i);

                if (StringUtils.StringsEqualIgnoreCase(currParamName, "Netlist"))
                {
                    ModelNetlist = currParamValue;
                }
                else if (StringUtils.StringsEqualIgnoreCase(currParamName, "Kind"))
                {
                    ModelKind = currParamValue;
                }
                else if (StringUtils.StringsEqualIgnoreCase(currParamName, "SubKind"))
                {
                    ModelSubKind = currParamValue;
                }
                else if (StringUtils.StringsEqualIgnoreCase(currParamName, "Spice Prefix"))
                {
                    ModelPrefix = currParamValue;
                }
                else
                {
                    var currParamData = new ParameterData();
                    currParamData.Name = currParamName;
                    currParamData.Value = currParamValue;
                    currParamData.ParameterType = TParameterType.eParameterType_String;
                    currParamData.IsComponentParameter = false;
                    Parameters.AddParameter(currParamData);
                }
            }
        }

        private void GetState_ComponentPins(ISch_Component component)
        {
            // The list is rebuilt from scratch so repeated fills don't accumulate pins.
            ComponentPinList.Clear();
            var compPins = GetPins(component);
            for (var i = 0; i <= compPins.Count - 1; i++)
            {
                ISch_Pin currPin;
                // Objects that can't be viewed as a schematic pin are skipped, and only pins in
                // the component's current display mode are kept, so pins from other display modes
                // are left out.
                if (ImplementationDataUtils.Supports(compPins[i], out currPin))
                {
                    if (currPin.GetState_OwnerPartDisplayMode() == component.GetState_DisplayMode())
                    {
                        ComponentPinList.Add(new SchPin(currPin.GetState_OwnerPartId(), currPin.GetState_Designator(), currPin.GetState_Name()));
                    }
                }
            }
        }
    }
}
