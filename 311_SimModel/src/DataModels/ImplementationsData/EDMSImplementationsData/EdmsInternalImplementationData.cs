/*
 * Holds simulation model data for a model edited straight from an implementation file, with no
 * schematic component behind it. FillImplementationData copies the file's description, name,
 * location, netlist, kind, subkind, prefix, excluded parts and syntax into model fields, clears
 * the map and cache location, then FillParameters brings the Parameters collection into line with
 * the file. SaveImplementationData goes the other way, writing UpdatedParameters back into the
 * file. FillParameters skips the reserved names Netlist, Kind, SubKind, Spice Prefix and Excluded
 * Parts, and SaveParameters never deletes them from the file.
 */
using System;
using RT_Library;
using RT_Types;
using Rt_Schematic;
using RT_Workspace;
using RT_IntegratedLibrary;
using SimModel.DataModels.ImplementationFiles;
using SimModel.Infrastructure;

namespace SimModel.DataModels.ImplementationsData.EDMSImplementationsData
{
    public class EdmsInternalImplementationData : ImplementationData
    {
        private readonly SimImplementationFile implementationFile;

        /// <summary>
        /// Reconciles Parameters with the file in two passes: first it drops entries the file no
        /// longer has, then it updates or adds an entry for each file parameter, so calling it
        /// again doesn't create duplicates.
        /// </summary>
        private void FillParameters()
        {
            // Walks backwards so that deleting at index i leaves the indexes still to visit
            // unchanged. Entries with reserved names are kept even when the file lacks them.
            for (var i = Parameters.Count - 1; i >= 0; i--)
            {
                var currParam = Parameters.Get(i);

                if (StringUtils.StringsEqualIgnoreCase(currParam.Name, "Netlist") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "Kind") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "SubKind") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "Spice Prefix") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "Excluded Parts"))
                {
                    continue;
                }

                if (implementationFile.GetParameterByName(currParam.Name) == null)
                {
                    Parameters.Delete(i);
                }
            }
            // Existing entries found by name are updated in place; every entry touched here
            // becomes an editable string model parameter, whatever it was before.
            for (var i = 0; i <= implementationFile.ParameterCount - 1; i++)
            {
                var currParam = implementationFile.GetParameterByIndex(i);

                if (StringUtils.StringsEqualIgnoreCase(currParam.Name, "Netlist") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "Kind") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "SubKind") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "Spice Prefix") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "Excluded Parts"))
                {
                    continue;
                }

                var paramData = Parameters.GetByName(currParam.Name);
                if (paramData == null)
                {
                    paramData = new ParameterData();
                    paramData.Name = currParam.Name;
                    Parameters.AddParameter(paramData);
                }
                paramData.Value = currParam.Value;
                paramData.ParameterType = TParameterType.eParameterType_String;
                paramData.ReadOnlyState = TParameter_ReadOnlyState.eReadOnly_None;
                paramData.IsComponentParameter = false;
            }
        }

        private void SaveParameters()
        {
            // Without UpdatedParameters there is nothing to save, and the file is left untouched.
            if (UpdatedParameters == null) return;

            // The first pass removes file parameters that the updated set no longer contains,
            // iterating backwards so deletions don't shift unvisited indexes; reserved names are
            // never removed here.
            for (var i = implementationFile.ParameterCount - 1; i >= 0; i--)
            {
                var currParam = implementationFile.GetParameterByIndex(i);
                if (StringUtils.StringsEqualIgnoreCase(currParam.Name, "Netlist") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "Kind") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "SubKind") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "Spice Prefix") ||
                    StringUtils.StringsEqualIgnoreCase(currParam.Name, "Excluded Parts"))
                {
                    continue;
                }

                var paramData = UpdatedParameters.GetByName(currParam.Name);
                if (paramData == null)
                {
                    implementationFile.DeleteParameter(i);
                }
            }
            // The second pass writes each updated value, overwriting a parameter of the same name
            // or appending a new one, so afterwards the file holds the updated parameters plus any
            // reserved ones it already had.
            for (var i = 0; i <= UpdatedParameters.Count - 1; i++)
            {
                var paramData = UpdatedParameters.Get(i);
                var currParam = implementationFile.GetParameterByName(paramData.Name);
                if (currParam != null)
                {
                    currParam.Value = paramData.Value;
                }
                else
                {
                    implementationFile.AddParameter(paramData.Name, paramData.Value);
                }
            }

        }

        public EdmsInternalImplementationData(SimImplementationFile implementationFile)
        {
            this.implementationFile = implementationFile;
            // There is no component, so the library identifier kind is marked as having none.
            ComponentLibIdentifierKind = TLibIdentifierKind.eLibIdentifierKind_HasNoLibIdentifier;
        }

        public override void LoadModelFile(bool useComponentLibrary, string libraryIdentifier, string modelName, string modelLocation, bool useIntOrDbLibrary)
        {
            base.LoadModelFile(useComponentLibrary, libraryIdentifier, modelName, modelLocation, useIntOrDbLibrary);
        }

        public override void SaveImplementationData()
        {
            SaveParameters();
        }

        public override void FillImplementationData()
        {
            ModelDescription = implementationFile.Description;
            ModelName = implementationFile.ModelName;
            ModelLocation = implementationFile.ModelFilename;
            // The file gives no cache location or map, so both are reset to empty rather than kept
            // from an earlier fill.
            ModelCacheLocation = string.Empty;
            ModelMap = "";
            ModelNetlist = implementationFile.NetList;
            ModelKind = implementationFile.Kind;
            ModelSubKind = implementationFile.SubKind;
            ModelPrefix = implementationFile.SpicePrefix;
            ExcludedParts = implementationFile.ExcludedParts;
            Syntax = implementationFile.Syntax;
            FillParameters();
        }
    }
}
