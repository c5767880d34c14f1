/*
 * Keeps a project's project variants and variant groups, lets callers add, find, remove and select
 * them, and saves or loads both to an INI-style option file. Export_ToFile writes each variant and
 * then each group to numbered sections through an IOptionsWriter. Import_FromFile reads the same
 * section layout back through IniFileReader and rebuilds the objects with the same add methods
 * callers use. The current variant is shared state: the public setter notifies the project, while
 * the silent and no-notification setters skip that. DM_RemoveRedundantVariations prunes component
 * variations against the project's flattened document, so it needs Project set and cannot be used
 * after Dispose clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Notifications;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Workspace;
using BelviMex.VariantManager.Interfaces;
using BelviMex.VariantManager.Utils;
using RT_ClientServerInterface;
using RT_Workspace;
using ParameterUtils = Melnotro.Edp.Classes.StringParameters.ParameterUtils;
using Melnotro.Edp.Interfaces.Extenstions;

namespace BelviMex.VariantManager
{
    public class ProjectVariantManager: IVariantManager, IProjectProvider, IDisposable
    {
        /// <summary>
        /// Set by the constructor and cleared to null by Dispose; the calls that use it with ?.
        /// simply skip their project notifications once it is null.
        /// </summary>
        public IProject Project { get; private set; }

        /// <summary>
        /// Kept in insertion order; export numbers sections by list position, so this order becomes
        /// the section numbering in the file.
        /// </summary>
        private readonly List<IVariantGroup> groups = new List<IVariantGroup>();
        /// <summary>
        /// Order matters here too: DM_VariantIndex, DM_Variant and the ProjectVariant section
        /// numbers on export all follow list position.
        /// </summary>
        private readonly List<IProjectVariant> variants = new List<IProjectVariant>();

        /// <summary>
        /// A placeholder variant described as "[No Variations]"; it is never added to variants, so
        /// it is not counted, exported or returned by the find methods.
        /// </summary>
        private readonly IProjectVariant noVariant;
        /// <summary>
        /// Null until a setter assigns it; the setters do not check it against variants, so it can
        /// hold noVariant or a variant that is not in the list.
        /// </summary>
        private IProjectVariant currentProjectVariant;
        private bool isDisposed;

        public ProjectVariantManager(IProject project)
        {
            this.Project = project;
            this.noVariant = new ProjectVariant(this);
            this.noVariant.DM_SetDescription("[No Variations]");
        }

        /// <summary>
        /// Runs the same cleanup as Dispose when Dispose was never called; Dispose suppresses it
        /// afterwards.
        /// </summary>
        ~ProjectVariantManager()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only clears Project, and the flag turns repeated calls into no-ops; isDisposing is not
        /// consulted, so the finalizer and Dispose do the same work.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposed) return;
            Project = null;
            this.isDisposed = true;
        }

        /// <summary>
        /// Variants go to ProjectVariant1, ProjectVariant2 and so on, and groups to VariantGroup1
        /// onward, matching the 1-based names ReadSection looks for on import.
        /// </summary>
        public void Export_ToFile(IOptionsWriter writer, bool padPasteMaskOutputForVariants)
        {
            for (int v = 0; v < variants.Count; v++) Export_ToFileProjectVariant(v + 1, writer, variants[v], padPasteMaskOutputForVariants);
            for (int g = 0; g < groups.Count; g++) Export_ToFileProjectGroup(g + 1, writer, groups[g]);
        }

        /// <summary>
        /// Writes one group under VariantGroup{index}: name, id, option count, the reference pair
        /// when present, then each option and its component variations as joined parameter strings.
        /// </summary>
        private void Export_ToFileProjectGroup(int index, IOptionsWriter writer, IVariantGroup variantGroup)
        {
            if (variantGroup == null) return;
            string sectionId = $"VariantGroup{index}";
            writer.WriteString(sectionId,"Name", variantGroup.DM_Name());
            writer.WriteString(sectionId,"UniqueId", variantGroup.DM_UniqueId());
            int optionCount = variantGroup.DM_OptionCount();
            writer.WriteInteger(sectionId, "OptionCount", optionCount);

            // Reference keys are written only when a reference id is set; import tests KeyExists,
            // so a group without them keeps its reference unset.
            if (!string.IsNullOrEmpty(variantGroup.DM_ReferenceId()))
            {
                writer.WriteString(sectionId, "ReferenceId", variantGroup.DM_ReferenceId());
                // The enum is stored as its integer value, which import casts back to
                // TVaraintGroupSource.
                writer.WriteString(sectionId, "ReferenceType", ((int)variantGroup.DM_ReferenceType()).ToString());
            }

            Dictionary<string, string> exportParameters = new Dictionary<string, string>();
            for (int idxOption = 0; idxOption < optionCount; idxOption++)
            {
                // One dictionary is reused for every option and variation, so it is cleared before
                // each export fills it.
                exportParameters.Clear();

                // Options are numbered from 0, unlike variant sections, giving keys Option0,
                // Option0VariationCount, Option0Variation0 and so on.
                string optionParameterName = $"Option{idxOption}";
                // The casts need the concrete VariantGroupOption and ComponentVariation types; any
                // other implementation throws InvalidCastException here.
                var option = (VariantGroupOption)variantGroup.DM_Option(idxOption);
                option.Export_ToParameters(exportParameters);

                int variationsCount = option.DM_VariationCount();
                writer.WriteString(sectionId, optionParameterName, ParameterUtils.JoinParametersIntoString(exportParameters));
                writer.WriteInteger(sectionId, optionParameterName + "VariationCount", variationsCount);
                for (var undx = 0; undx < variationsCount; undx++)
                {
                    exportParameters.Clear();

                    string variationParamName = $"{optionParameterName}Variation{undx}";
                    ComponentVariation compVariation = (ComponentVariation)option.DM_Variations(undx);
                    compVariation.Export_ToParameters(exportParameters);

                    writer.WriteString(sectionId, variationParamName, ParameterUtils.JoinParametersIntoString(exportParameters));
                }
            }
        }

        /// <summary>
        /// Writes one variant's flags and counts under ProjectVariant{index}, its parameters to
        /// separate sections, and its component and parameter variations as keys of the variant
        /// section.
        /// </summary>
        private void Export_ToFileProjectVariant(int index, IOptionsWriter writer, IProjectVariant variant,
            bool padPasteMaskOutputForVariants)
        {
            if (variant == null) return;
            string sectionId = "ProjectVariant" + index;
            writer.WriteString(sectionId,"UniqueId", variant.DM_UniqueId());
            writer.WriteString(sectionId,"Description", variant.DM_Description());

            // false vals need to be written
            if (!variant.DM_OverwriteSchematicSymbol())
                writer.WriteBoolean(sectionId, "OverwriteSchematicSymbol", false);
            // As with the symbol flag, a true value is left out, and import's default of true
            // restores it.
            if (!variant.DM_OverwritePCBFootprint())
                writer.WriteBoolean(sectionId, "OverwritePCBFootprint", false);
            
            // AllowFabrication is always written; import reads it with a default of false.
            writer.WriteBoolean(sectionId, "AllowFabrication", variant.DM_AllowFabricationOutputs());
            writer.WriteInteger(sectionId, "ParameterCount", variant.DM_ParameterCount());
            writer.WriteInteger(sectionId, "VariationCount", variant.DM_VariationCount());
            // The past-mask flag is written only when the option is on and the flag is true;
            // import reads it under the same option with a default of false.
            if (padPasteMaskOutputForVariants && variant.DM_AllowVariationPastMask())
                writer.WriteBoolean(sectionId, "AllowVariationPastMask", variant.DM_AllowVariationPastMask());

            var parameterCount = variant.DM_ParameterCount();
            for (int dx = 0; dx < parameterCount; dx++)
            {
                IParameter parameter = variant.DM_Parameters(dx);
                if (parameter == null) continue;

                // The section name uses index + 1 and index is already 1-based, so the first
                // parameter of ProjectVariant1 goes to section Parameter2_1;
                // Import_FromFileObjectParameter builds the same name from the same section
                // number.
                string prj = "Parameter" + (index + 1) + "_" + (dx + 1);
                writer.WriteString(prj,"Name", parameter.DM_Name());
                writer.WriteString(prj,"Value", parameter.DM_Value());
            }

            Dictionary<string, string> dict = new Dictionary<string, string>();
            // Uncc numbers parameter variations across all component variations of this variant,
            // not per variation: with two under Variation1 and one under Variation2, the keys are
            // ParamVariation1, ParamVariation2, then ParamVariation3.
            int Uncc = 0;
            // parameterCount is reused from here on as the component variation count.
            parameterCount = variant.DM_VariationCount();
            for (int dx = 0; dx < parameterCount; dx++)
            {
                dict.Clear();

                ComponentVariation variation = (ComponentVariation) variant.DM_Variations(dx);
                variation.Export_ToParameters(dict);

                // Each VariationN key is written before its own ParamVariation keys, and import
                // depends on that key order to pair them.
                writer.WriteString(sectionId, "Variation" + (dx + 1), ParameterUtils.JoinParametersIntoString(dict));
                int paramVariationCount = variation.DM_VariationCount();
                for (int bx = 0; bx < paramVariationCount; bx++)
                {
                    dict.Clear();

                    var paramVariation = (ParameterVariation) variation.DM_Variations(bx);
                    paramVariation.Export_ToParameters(dict);

                    writer.WriteString(sectionId, "ParamVariation" + (Uncc + 1), ParameterUtils.JoinParametersIntoString(dict));
                    // Each parameter variation is paired with its component's physical designator
                    // under the same number; Import_FromFileProjectVariant passes over these keys
                    // because they do not start with ParamVariation.
                    writer.WriteString(sectionId, "ParamDesignator" + (Uncc + 1), variation.DM_PhysicalDesignator());
                    Uncc++;
                }
            }

            // Written after all variation keys; import does not read the number but stops its key
            // scan when it reaches this key.
            writer.WriteInteger(sectionId, "ParamVariationCount", Uncc);
        }
            

        /// <summary>
        /// Sections are read in three passes, variants before groups, and each pass stops at the
        /// first missing section number.
        /// </summary>
        public void Import_FromFile(string fileName,bool padPasteMaskOutputForVariants)
        {
            IniFileReader ini = new IniFileReader(fileName, ";");
            ReadSection(ini, "ProjectVariant", Import_FromFileProjectVariant, padPasteMaskOutputForVariants);
            //Project variants stored in document prefix causes document variants to also record. Document variants maintained for backwards compatibility (e.g. opening project in version < 17.1)
            ReadSection(ini, "DocumentVariant", Import_FromFileProjectVariant, padPasteMaskOutputForVariants);
            ReadSection(ini, "VariantGroup", Import_FromFileProjectGroup, padPasteMaskOutputForVariants);
        }

        /// <summary>
        /// Rebuilds one variant from its section: creates it through DM_AddVariant, applies the
        /// flags with the defaults export relies on, imports its parameters, then each component
        /// variation together with the parameter variations that follow it in the file.
        /// </summary>
        private void Import_FromFileProjectVariant(string sectionId, int index, IniFileReader iniFileReader, bool padPasteMaskOutputForVariants)
        {
            string uniqueId = iniFileReader.GetValue(sectionId, "UniqueId", "");
            string description = iniFileReader.GetValue(sectionId, "Description", "");
            int parameterCount = iniFileReader.GetInteger(sectionId, "ParameterCount", 0, int.MinValue, int.MaxValue);
            int variationCount = iniFileReader.GetInteger(sectionId, "VariationCount", 0, int.MinValue, int.MaxValue);

            // The variant is added to variants before any of its contents are read, so a section
            // with missing keys still yields a variant in the list.
            var variant = (ProjectVariant)DM_AddVariant(description, uniqueId);
            variant.DM_SetOverwriteSchematicSymbol(iniFileReader.GetBoolean(sectionId, "OverwriteSchematicSymbol",true));
            variant.DM_SetOverwritePCBFootprint(iniFileReader.GetBoolean(sectionId, "OverwritePCBFootprint",true));
            variant.DM_SetAllowFabricationOutputs(iniFileReader.GetBoolean(sectionId, "AllowFabrication", false));
            if (padPasteMaskOutputForVariants)
                variant.DM_SetAllowVariationPastMask(iniFileReader.GetBoolean(sectionId, "AllowVariationPastMask", false));

            for (int index2 = 0; index2 < parameterCount; index2++)
                Import_FromFileObjectParameter(index, index2, iniFileReader, variant);

            // All entries of the section in file order; the loop below treats each as key=value
            // text and relies on that order to tell which ParamVariation keys belong to which
            // Variation key.
            var allParameters = iniFileReader.GetAllValues(sectionId).ToArray();
            for (int index2 = 0; index2 < variationCount; index2++)
            {
                string variationName = "Variation" + (index2 + 1);
                string value = iniFileReader.GetValue(sectionId, variationName, string.Empty);
                // A missing or empty Variation key skips that variation and all of its parameter
                // variations.
                if (string.IsNullOrEmpty(value))
                    continue;

                var compVariation = new ComponentVariation(this, variant);
                compVariation.Import_FromParameters(value);
                variant.AddVariation(compVariation);

                // Once a key starting with this variation's name has been seen the flag stays set,
                // and ParamVariation keys after it are collected until the next Variation key or
                // ParamVariationCount.
                bool matchesVariation = false;
                foreach (string prmValue in allParameters)
                {
                    matchesVariation |= prmValue.StartsWith(variationName);
                    if (matchesVariation)
                    {
                        // ParamVariation keys begin with Param, not Variation, so this test does
                        // not end the block on them.
                        if ((prmValue.StartsWith("Variation") && !prmValue.StartsWith(variationName)) || prmValue.StartsWith("ParamVariationCount"))
                            break;

                        if (prmValue.StartsWith("ParamVariation"))
                        {
                            var paramVariation = new ParameterVariation();
                            // Everything up to and including the first '=' is dropped, leaving the
                            // stored parameter string.
                            paramVariation.Import_FromParameters(prmValue.Remove(0, prmValue.IndexOf('=') + 1));

                            // A parameter variation for a name already present overwrites the
                            // existing one's value instead of adding a second, so the last one in
                            // the file wins.
                            IParameterVariation existingVariation = compVariation.DM_FindParameterVariation(paramVariation.DM_ParameterName());
                            if (existingVariation != null)
                            {
                                existingVariation.DM_SetParameterName(paramVariation.DM_ParameterName());
                                existingVariation.DM_SetVariedValue(paramVariation.DM_VariedValue());
                            }
                            else
                            {
                                compVariation.AddParameterVariation(paramVariation);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads Parameter{index1 + 1}_{index2 + 1}, the same section name export wrote; a
        /// parameter with no name is skipped, while an empty value is still added.
        /// </summary>
        private void Import_FromFileObjectParameter(int index1, int index2, IniFileReader iniFileReader, IProjectVariant projectVariant)
        {
            string section = "Parameter" + (index1 + 1) + "_" + (index2 + 1);
            string name = iniFileReader.GetValue(section, "Name", "");
            string value = iniFileReader.GetValue(section, "Value", "");
            if (string.IsNullOrEmpty(name)) return;
            projectVariant.DM_AddParameter(name, value);
        }

        /// <summary>
        /// Recreates a group with its stored name and id, the reference pair only if a ReferenceId
        /// key exists, and each option with its component variations, using the 0-based Option keys
        /// export wrote.
        /// </summary>
        private void Import_FromFileProjectGroup(string sectionId, int index, IniFileReader iniFileReader, bool padPasteMaskOutputForVariants)
        {
            var uniqueId = iniFileReader.GetValue(sectionId, "UniqueId", string.Empty);
            string groupName = iniFileReader.GetValue(sectionId, "Name", string.Empty);

            IVariantGroup group = DM_AddGroup(groupName, uniqueId);

            if (iniFileReader.KeyExists(sectionId, "ReferenceId"))
            {
                var globalProjectId = iniFileReader.GetValue(sectionId, "ReferenceId", string.Empty);
                group.DM_SetReferenceId(globalProjectId);
                
                // The integer is cast straight to the enum; a missing key gives 0.
                var referenceType = (TVaraintGroupSource)iniFileReader.GetInteger(sectionId, "ReferenceType", 0, int.MinValue, int.MaxValue);
                group.DM_SetReferenceType(referenceType);
            }

            int optionCount = iniFileReader.GetInteger(sectionId, "OptionCount", 0, int.MinValue, int.MaxValue);
            for (int idxOption = 0; idxOption < optionCount; idxOption++)
            {
                string optionName = $"Option{idxOption}";
                string optionValue = iniFileReader.GetValue(sectionId, optionName, string.Empty);

                var option = (VariantGroupOption)group.DM_AddOption(string.Empty); //We don't really use the name for anything
                // Import_FromParameters then passes the stored Name and UniqueId to the option,
                // replacing the empty name set above.
                option.Import_FromParameters(optionValue);
                int variationsCount = iniFileReader.GetInteger(sectionId, $"{optionName}VariationCount", 0, int.MinValue, int.MaxValue);
                for (int idxVariation = 0; idxVariation < variationsCount; idxVariation++)
                {
                    string variationName = $"{optionName}Variation{idxVariation}";
                    string variationValue = iniFileReader.GetValue(sectionId, variationName, string.Empty);

                    // Variations are created through the option so they are attached to it before
                    // their stored parameters are applied.
                    var compVariation = (ComponentVariation)option.DM_AddComponentVariation();
                    compVariation.Import_FromParameters(variationValue);
                }
            }
        }

        /// <summary>
        /// Calls readMethod for Title1, Title2 and so on while the section exists, passing the
        /// 1-based number; if ProjectVariant1 and ProjectVariant3 exist but ProjectVariant2 does
        /// not, only the first is read.
        /// </summary>
        private void ReadSection(IniFileReader iniFileReader, string sectionTitle, System.Action<string, int, IniFileReader, bool> readMethod, bool padPasteMaskOutputForVariants)
        {
            int sectionNumber = 1;
            string key = sectionTitle + sectionNumber;
            while (iniFileReader.SectionExists(key))
            {
                readMethod(key, sectionNumber++, iniFileReader, padPasteMaskOutputForVariants);
                key = sectionTitle + sectionNumber;
            }
        }

        /// <summary>
        /// Creates a variant tied to this manager without adding it to variants;
        /// DM_AddVariant(IProjectVariant) or DM_InsertVariant adds it.
        /// </summary>
        public IProjectVariant DM_CreateProjectVariant()
        {
            var variant = new ProjectVariant(this);
            return variant;
        }

        public IParameterVariation DM_CreateParameterVariation()
        {
            return new ParameterVariation();
        }

        public IComponentLibraryLink DM_CreateComponentLibraryLink()
        {
            return new ComponentLibraryLink();
        }

        /// <summary>
        /// Returns the same placeholder instance on every call.
        /// </summary>
        public IProjectVariant DM_NoVariant()
        {
            return noVariant;
        }

        /// <summary>
        /// Passes a null id to VariantGroup, which runs it through VariantsUtils.CheckUniqueId like
        /// any other id.
        /// </summary>
        public IVariantGroup DM_AddGroup()
        {
            var group = new VariantGroup(this, null);
            groups.Add(group);

            return group;
        }

        public IVariantGroup DM_AddGroup(string name, string uniqueId)
        {
            var group = new VariantGroup(this, uniqueId);
            group.DM_SetName(name);
            groups.Add(group);

            return group;
        }

        /// <summary>
        /// An out-of-range index throws ArgumentOutOfRangeException from List.RemoveAt.
        /// </summary>
        public void DM_RemoveGroup(int index)
        {
            groups.RemoveAt(index);
        }

        public void DM_RemoveGroup(IVariantGroup variantGroup)
        {
            groups.Remove(variantGroup);
        }

        /// <summary>
        /// Removes only the first group whose name matches ignoring case; nothing happens when none
        /// matches.
        /// </summary>
        public void DM_RemoveGroupByName(string name)
        {
            IVariantGroup group = DM_FindGroupByName(name);
            if (group != null)
                DM_RemoveGroup(group);
        }

        public void DM_RemoveGroupByUniqueId(string uniqueId)
        {
            IVariantGroup group = DM_FindGroupByUniqueId(uniqueId);
            if (group != null)
                DM_RemoveGroup(group);
        }

        /// <summary>
        /// The first match wins, ignoring case; returns null when no group matches.
        /// </summary>
        public IVariantGroup DM_FindGroupByName(string name)
        {
            return groups.FirstOrDefault(g => string.Equals(g.DM_Name(), name, System.StringComparison.OrdinalIgnoreCase));
        }

        public IVariantGroup DM_FindGroupByUniqueId(string uniqueId)
        {
            return groups.FirstOrDefault(g => string.Equals(g.DM_UniqueId(), uniqueId, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Acts only on the first variant whose id and description both match, ignoring case; the
        /// project is marked modified only when that variant reports a change, and the search stops
        /// after it either way.
        /// </summary>
        public void DM_FixVariationAfterUniqueIdChange(string oldUniqueId, string newUniqueId, string physicalDesignator,
            string projectVariantUniqueId, string projectVariantDescription, bool removeOriginal)
        {
            foreach (var variant in variants)
            {
                if (!string.Equals(variant.DM_UniqueId(), projectVariantUniqueId, System.StringComparison.OrdinalIgnoreCase)) continue;
                if (!string.Equals(variant.DM_Description(), projectVariantDescription, System.StringComparison.OrdinalIgnoreCase)) continue;

                if (!variant.DM_FixVariationAfterUniqueIdChange(oldUniqueId, newUniqueId, physicalDesignator, removeOriginal))
                    break;

                Project?.DM_SetModified();
                break;
            }
        }

        public IProjectVariant DM_CurrentProjectVariant()
        {
            return this.currentProjectVariant;
        }

        /// <summary>
        /// Setting the same instance again returns without notifying; otherwise the project is told
        /// of the change and then marked modified.
        /// </summary>
        public void DM_SetCurrentProjectVariant(IProjectVariant projVariant)
        {
            if (this.currentProjectVariant == projVariant)
            {
                return;
            }

            this.currentProjectVariant = projVariant;
            Project?.DM_ProjectVariantChanged();
            Project?.DM_SetModified();
        }

        /// <summary>
        /// Used for LinkPrmsFromVariation DXP command where we need to run validation (needs knowledge of current
        /// variant setting) but do not want to actually refresh the workspace
        /// </summary>
        /// <param name="projectVariant"></param>
        public void DM_SetCurrentProjectVariantSilently(IProjectVariant projectVariant)
        {
            // Sets the field without the project's change notification or modified flag, then
            // broadcasts only the select-variant notification for the project's server document.
            DM_SetCurrentProjectVariantNoNotification(projectVariant);

            Notifications.BroadcastDocumentNotification(
                Project?.DM_ServerDocument(),
                (int)TDOC_Notification.WM_DM_SELECT_PROJECT_VARIANT,
                -1,
                false,
                null);
        }

        /// <summary>
        /// Allow manager to set the active variant when project opens, without broadcasting that the variant
        /// has changed.
        /// </summary>
        /// <param name="projectVariant"></param>
        public void DM_SetCurrentProjectVariantNoNotification(IProjectVariant projectVariant)
        {
            // Neither notifies the project nor marks it modified; the comparison is by reference.
            if (this.currentProjectVariant != null && this.currentProjectVariant == projectVariant)
            {
                return;
            }
            
            this.currentProjectVariant = projectVariant;
        }

        /// <summary>
        /// Appends without checks, so the same instance can be added twice.
        /// </summary>
        public void DM_AddVariant(IProjectVariant projectVariant)
        {
            this.variants.Add(projectVariant);
        }

        public IProjectVariant DM_AddVariant()
        {
            var variant = new ProjectVariant(this);
            DM_AddVariant(variant);

            return variant;
        }

        public IProjectVariant DM_AddVariant(string description, string uniqueId)
        {
            // The new variant is already in variants when its id and description are set.
            var variant = DM_AddVariant();
            variant.DM_SetUniqueId(uniqueId);
            variant.DM_SetDescription(description);

            return variant;
        }

        /// <summary>
        /// An index equal to Count appends; anything beyond that makes List.Insert throw.
        /// </summary>
        public void DM_InsertVariant(int index, IProjectVariant projectVariant)
        {
            this.variants.Insert(index, projectVariant);
        }

        public void DM_RemoveVariant(int index)
        {
            this.variants.RemoveAt(index);
        }

        public void DM_RemoveVariant(IProjectVariant projectVariant)
        {
            this.variants.Remove(projectVariant);
        }

        /// <summary>
        /// Removes only the first variant whose description matches ignoring case.
        /// </summary>
        public void DM_RemoveVariantByDescription(string description)
        {
            IProjectVariant variant = DM_FindVariantByDescription(description);
            if (variant != null)
                DM_RemoveVariant(variant);
        }

        public int DM_VariantCount()
        {
            return this.variants.Count;
        }

        public IProjectVariant DM_Variant(int index)
        {
            return this.variants[index];
        }

        public IProjectVariant DM_FindVariantByDescription(string description)
        {
            return this.variants.FirstOrDefault(v => string.Equals(v.DM_Description(), description, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns -1 when the variant is not in the list, for example for noVariant.
        /// </summary>
        public int DM_VariantIndex(IProjectVariant projectVariant)
        {
            return this.variants.IndexOf(projectVariant);
        }

        /// <summary>
        /// Clears variants only; groups, the current variant and noVariant are kept.
        /// </summary>
        public void DM_ClearVariants()
        {
            this.variants.Clear();
        }

        public int DM_GroupCount()
        {
            return groups.Count;
        }

        public IVariantGroup DM_Group(int index)
        {
            return groups[index];
        }

        /// <summary>
        /// Same as Dispose: it only clears Project.
        /// </summary>
        public void DM_Destroy()
        {
            Dispose();
        }

        /// <summary>
        /// Go through each project variant, and remove all variations for exposed components that are not used
        /// by the each of the variants.
        ///
        /// In the event that a designator is shared by multiple physical designators 
        /// handling redundant variations case
        /// </summary>
        /// <remarks>
        /// This method is a Project Variant equivalent of <see cref="Utils.VariantsUtils.RemoveRedundantVariations"/>
        /// </remarks>
        public void DM_RemoveRedundantVariations()
        {
            // Reused for every variant: the component variations that the flattened document's
            // non-inferred components map to by part; every other variation is removed after the
            // scan.
            var usedVariants = new List<IComponentVariation>();
            var componentsByDesignator = new Dictionary<string, IComponent>();

            // Needs Project; after Dispose it is null and this call throws.
            var flattenedDoc = Project.DM_DocumentFlattened();
            foreach (IProjectVariant variant in variants)
            {
                usedVariants.Clear();

                bool needToCheckDesignators = componentsByDesignator.IsEmpty();
                // Built fresh for each variant: maps each variation found by unique id to the
                // physical designator of the component it was found for.
                Dictionary<IComponentVariation, string> cvDesignators = new Dictionary<IComponentVariation, string>();

                for (int i = 0; i < flattenedDoc.DM_ComponentCount(); i++)
                {
                    IComponent comp = flattenedDoc.DM_Components(i);
                    
                    if (!comp.DM_IsInferredObject())
                    {
                        // The lookup by part here and FindComponentVariant's lookup by unique id
                        // are separate and may return different variations.
                        usedVariants.Add(variant.DM_FindComponentVariationByPart(comp));
                        
                        //create a map of each comp var HashCode to the designator of the associated comp. 
                        //This may be necessary in cases where multiple physical components are defined 
                        //with the same designator. See handling redundant variations case
                        //This mapping allows the door to retain a CompVar that differs from the ones referenced
                        //above as long as an associated physical counterpart exists in the project.
                        IComponentVariation componentVariant = FindComponentVariant(comp, variant);
                        if (componentVariant != null)
                        {
                            cvDesignators.Add(componentVariant, comp.DM_PhysicalDesignator());
                        }
                    }
                    
                    //Dictionary will be populated with only designators as keys in first pass.
                    //IComponents may be indexed by multiple designators, but are projected onto
                    //a single designator entry above. Subsequent passes will leave dictionary content intact
                    if (needToCheckDesignators)
                        componentsByDesignator.AddIgnoreDuplicate(comp.DM_PhysicalDesignator(), comp);
                }

                ((ProjectVariant)variant).RemoveComponentVariations(cv => !usedVariants.Contains(cv), false);

                ((ProjectVariant)variant).RemoveComponentVariations(cv =>
                {
                    // Second pass: a variation is dropped if it reports itself redundant, or if
                    // its designator names no component in the flattened document; a variation for
                    // R5 goes when no flattened component has designator R5.
                    if (cv.DM_IsRedundant())
                        return true;
                    //Use designator that differs from physical counterpart in cases where this happens.
                    //It means that the comp var was indexed by its design item ID while the physical
                    //component was indexed by a different design item ID that happens to be one of many
                    //physical designators with the same physical designator.
                    if(!cvDesignators.TryGetValue(cv, out var designator))
                        designator = cv.DM_PhysicalDesignator();

                    return !componentsByDesignator.TryGetValue(designator, out _);
                }, true);
            }
        }
        
        /// <summary>
        /// Looks the variation up by the component's unique id; only when that finds nothing and
        /// the component's unique-id path is the literal "$$$" does it retry by unique-id name.
        /// </summary>
        private IComponentVariation FindComponentVariant(IComponent component, IProjectVariant projectVariant)
        {
            var currentStr = component.DM_UniqueId();
            var variation = projectVariant.DM_FindComponentVariationByUniqueId(currentStr);
            if (variation == null && component.DM_UniqueIdPath() == "$$$")
            {
                variation = projectVariant.DM_FindComponentVariationByUniqueIdName(currentStr);
            }

            return variation;
        }
    }
}
