/*
 * Imports a project's variant data into the in-memory variant document and later reconciles the
 * two. ImportFromProject builds groups from the project's variant groups, including their
 * components and options, then builds variants and links each component's variation to a part
 * value and a group option. SynchronizeData rebuilds groups from the flattened project and merges
 * them into the existing groups and components. It then compares each document variant with its
 * project variant and records the differences in the repository. GetVariantPart is shared by both
 * paths, and it can add components to the alternate library. The two flags record that work for
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Loading;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.DataModel;
using Melnotro.VariantManager.DataModel.Objects;
using Melnotro.VariantManager.DataModel.Primitives;
using Melnotro.VariantManager.Repositories;
using Melnotro.VariantManager.UI.Properties;
using Rt_Schematic;
using RT_Workspace;
using SCH;
using RT_Library;
using IComponent = RT_Workspace.IComponent;
using IParameter = Melnotro.VariantManager.Contracts.DataModel.Objects.IParameter;

namespace Melnotro.VariantManager.Services
{
    /// <summary>
    /// Holds no state across calls except the two flags below. The import methods read the project
    /// through the workspace API and write into a VariantManagerDocument.
    /// </summary>
    internal class VariantsImporter : IVariantsImporter
    {
        /// <summary>
        /// Set by GetVariantPart when a component was loaded from the schematic server and added to
        /// the alternate library. ImportFromProject saves the library only when this flag is true.
        /// </summary>
        private bool isAlternateLinkRestored = false;
        /// <summary>
        /// Set by GetAlternateLibraryLink when a library link needed its vault name updated. It is
        /// exposed so the caller can tell that the imported data differs from what the project
        /// held.
        /// </summary>
        private bool wasDataModifiedOnImport;

        /// <summary>
        /// Only ImportFromProject resets this flag, so after SynchronizeData it may still hold a
        /// value from an earlier import or be raised by the conflict check.
        /// </summary>
        public bool WasDataModifiedOnImport => wasDataModifiedOnImport;

        /// <summary>
        /// Returns null when projectObj is not an IProject or has no variant manager. Otherwise it
        /// returns the map that LoadVariants fills with group/variant/option records. Groups must
        /// be loaded before variants, because variants look up options through the map that
        /// LoadGroups fills.
        /// </summary>
        public IGroupSelectedOptionMap ImportFromProject(IVariantManagerDocument document, object projectObj, object libraryObj, bool usePhysical = false)
        {
            // Clears both flags first, so each import reports only its own library additions and
            // link updates.
            ResetState();

            //temporary variables
            var workspaceProject = projectObj as IProject;
            // A null library is not rejected here. It is passed down to the library lookups in
            // GetVariantPart as it is.
            var schLib = libraryObj as ISch_Lib;

            // The null-conditional call covers both a wrong project type and a project without a
            // variant manager.
            if (workspaceProject?.DM_VariantManager() == null)
            {
                return null;
            }

            var selectedOptionMap = new GroupSelectedOptionMap();
            // This cast requires the caller to pass the concrete document type; any other
            // IVariantManagerDocument throws InvalidCastException.
            var internalDocument = (VariantManagerDocument)document;
            var variantManagerImpl = workspaceProject.DM_VariantManager();


            // Keyed by the project option's unique id. The value pairs the imported Group with its
            // Option, so a component variation's DM_ReferenceGroupOption key can be resolved to
            // both.
            var groupOptionMap = new Dictionary<string, Tuple<Group, Option>>();

            // Adds groups and their options to the document and fills groupOptionMap as a side
            // effect.
            LoadGroups(workspaceProject, internalDocument, variantManagerImpl, groupOptionMap, schLib);

            // Needs the document's components that LoadGroups added, because variants are matched
            // per component.
            LoadVariants(internalDocument, usePhysical, workspaceProject, variantManagerImpl, groupOptionMap, schLib, selectedOptionMap);

            // Set during GetVariantPart when a server-loaded component was copied into the
            // alternate library; saving persists those additions.
            if (isAlternateLinkRestored)
            {
                VariantManagerRepository.SaveProjectVariantLibrary(schLib);
            }

            return selectedOptionMap;
        }

        /// <summary>
        /// Called at the start of every import, so the flags describe only the current run.
        /// </summary>
        private void ResetState()
        {
            isAlternateLinkRestored = false;
            wasDataModifiedOnImport = false;
        }

        /// <summary>
        /// Builds one Group per project variant group and fills its components according to the
        /// group kind. It adds a group only if no group with the same Identity and Kind is already
        /// in the document. Only newly added groups get their options loaded into optionMap. The
        /// component-class lookups are built lazily and reused across iterations.
        /// </summary>
        private void LoadGroups(IProject project, VariantManagerDocument document, IVariantManager variantManager, Dictionary<string, Tuple<Group, Option>> optionMap, ISch_Lib schLib)
        {
           // Both caches stay null until the first component-class group appears, so projects
           // without class groups never build them.
           List<IComponentClass> componentClasses = null;
           Dictionary<string, IComponent> componentPhysDesignatorMap = null; 
           
            //Fill document to components map if it is needed
            var flattened = project.DM_DocumentFlattened();
            // Components of the flattened project, gathered once and shared by all group kinds.
            var allComponents = VariantManagerRepository.GetComponentsFromDocument(flattened);
            // Document ids are compared case-insensitively, so ids that differ only in case share
            // one component list.
            var documentMap = new Dictionary<string, List<IComponent>>(StringComparer.OrdinalIgnoreCase);
            FillDocumentMap(allComponents, documentMap);

            //Import all groups
            for (int i = 0, j = variantManager.DM_GroupCount(); i < j; i++)
            {
                // Each project group keeps its reference id as the Identity; the reference type
                // selects how its components are found.
                var varGroup = variantManager.DM_Group(i);
                var groupIdentithy = varGroup.DM_ReferenceId();
                // Unknown reference types map to Undefined, and the switch below then adds no
                // components for them.
                var groupType = GetGroupType(varGroup.DM_ReferenceType());
                // Saved marks the group as already persisted in the project.
                var newGroup = new Group(groupIdentithy, varGroup.DM_Name(), groupType)
                {
                    Saved = true,
                };

                // get group components depending on group type
                switch (newGroup.Kind)
                {
                    // Document groups are matched to a schematic by file name or by name, then
                    // take every component owned by that document.
                    case GroupKind.Document:
                        GetDocumentGroupComponents(project, document, newGroup, documentMap);
                        break;
                    case GroupKind.SheetSymbol:
                        // Sheet-symbol groups take the components of every child sheet of the
                        // symbol whose unique id equals the group identity.
                        GetSheetSymbolGroupComponents(flattened, document, newGroup, documentMap);
                        break;
                    case GroupKind.ComponentClass:
                        // For class groups the Description is set to the Identity.
                        // SynchronizeGroupProperties later compares Name with Description to
                        // decide whether to take the project's name.
                        newGroup.Description = newGroup.Identity;
                        // The list of classes is materialized once and reused for every later
                        // class group.
                        componentClasses ??= DxpHelper.GetComponentClasses(flattened).ToList(); 
                        if (componentPhysDesignatorMap == null)
                        {                           
                            componentPhysDesignatorMap = new Dictionary<string, IComponent>(StringComparer.OrdinalIgnoreCase);
                            foreach (var c in allComponents)
                            {
                                var designator = c.DM_PhysicalDesignator();
                                // TryAdd keeps the first component seen for each physical
                                // designator. For example, two components with designator "R1"
                                // leave only the first in the map.
                                componentPhysDesignatorMap.TryAdd(designator, c);
                            }
                        }

                        // Matches the class by group Name first, then by group Identity, both
                        // case-insensitively.
                        var componentClass = componentClasses.FirstOrDefault(cls => string.Equals(newGroup.Name, cls.DM_Name(), StringComparison.OrdinalIgnoreCase)) ??
                                             componentClasses.FirstOrDefault(cls => string.Equals(newGroup.Identity, cls.DM_Name(), StringComparison.OrdinalIgnoreCase));
                        if (componentClass == null)
                        {
                            // A class group whose class no longer exists skips the rest of the
                            // iteration, so it is neither added to the document nor given options.
                            continue;
                        }
                        // Members are looked up by physical designator in the map built above.
                        GetComponentClassesComponents(document, componentClass, componentPhysDesignatorMap, newGroup, flattened);
                        break;
                }

                // Duplicate detection uses both Identity and Kind, so a Document group and a
                // SheetSymbol group with the same identity can coexist.
                if (!document.Groups.Any(groupItem => groupItem.Identity == newGroup.Identity && groupItem.Kind == newGroup.Kind))
                {
                    document.AddGroup(newGroup);

                    // Options are loaded after the group is added and after its components are
                    // known, because each option's per-component mapping needs the group's
                    // components.
                    LoadGroupOptions(optionMap, varGroup, newGroup, schLib, project);
                }
            }
        }

        /// <summary>
        /// Groups components by the document id of their logical owner. Components without an owner
        /// are left out. The first component for a document creates its list, and later ones append
        /// to it, keeping the order of allComponents.
        /// </summary>
        private void FillDocumentMap(IList<IComponent> allComponents, Dictionary<string, List<IComponent>> documentIdToComponentMap)
        {
            foreach (var component in allComponents)
            {
                // A null owner means the component cannot be assigned to a document group, so it
                // is skipped.
                var owner = component.DM_LogicalOwnerDocument();
                if (owner != null)
                {
                    var id = owner.DM_DocumentID();
                    if (!documentIdToComponentMap.ContainsKey(id))
                    {
                        documentIdToComponentMap.Add(id, new List<IComponent>());
                    }

                    documentIdToComponentMap[id].Add(component);
                }
            }
        }

        /// <summary>
        /// Adds to the group every class member whose name is found as a physical designator in the
        /// map. Members with no matching component are ignored.
        /// </summary>
        private void GetComponentClassesComponents(VariantManagerDocument document, IComponentClass componentClass, Dictionary<string, IComponent> componentPhysDesignatorMap, Group newGroup, IDocument flattened)
        {
            var memberCount = componentClass.DM_MemberCount();
            for (int k = 0; k < memberCount; k++)
            {
                var member = componentClass.DM_Members(k);
                // Class members are stored as designator strings, so this lookup depends on the
                // case-insensitive map built in LoadGroups.
                if (componentPhysDesignatorMap.TryGetValue(member, out var component))
                {
                    // The component is registered in the document through the repository, and the
                    // resulting model is wrapped for the group.
                    var groupComponent = new GroupComponent(VariantManagerRepository.AddComponentToDocumentImpl(document, component, component.DM_LogicalOwnerDocument()));
                    newGroup.AddComponent(groupComponent);
                }
            }
        }

        /// <summary>
        /// Creates one Or option per project option and adds it to the group. It records the option
        /// in optionMap, and for each group component it maps the option to a part value when the
        /// option varies that component.
        /// </summary>
        private void LoadGroupOptions(Dictionary<string, Tuple<Group, Option>> optionMap, IVariantGroup group, Group newGroup, ISch_Lib schLib, IProject project)
        {
            for (int i = 0, j = group.DM_OptionCount(); i < j; i++)
            {
                IVariantGroupOption option = group.DM_Option(i);
                // Every imported option gets GroupVariationKind.Or, whatever the project holds.
                var newOption = new Option(option.DM_Name(), GroupVariationKind.Or)
                {
                    Saved = true,
                };

                newGroup.AddOption(newOption);
                // The first group registering a given option unique id wins; later duplicates are
                // still added to their own group but are not reachable from optionMap.
                if (!optionMap.ContainsKey(option.DM_UniqueId()))
                {
                    optionMap.Add(option.DM_UniqueId(), new Tuple<Group, Option>(newGroup, newOption));
                }

                // Only GroupComponent instances can hold a per-option mapping; other
                // IGroupComponent implementations are skipped.
                foreach (var groupComponent in newGroup.Components.OfType<GroupComponent>())
                {
                    // Components are matched to the option's variations by unique id; components
                    // the option does not vary get no entry for this option.
                    var optionVariationComponent = option.DM_FindComponentVariationByUniqueId(groupComponent.Identity);
                    if (optionVariationComponent != null)
                    {
                        // The same part conversion as for variants is used, so an option can also
                        // trigger alternate-library loading.
                        groupComponent.Mapping.Add(newOption, GetVariantPart(groupComponent.Component, optionVariationComponent, schLib, project));
                    }
                }
            }
        }

        /// <summary>
        /// Finds the sheet symbol whose unique id equals the group identity, case-insensitively,
        /// and adds the components of each of its child sheets. If no symbol matches, the group
        /// stays empty.
        /// </summary>
        private void GetSheetSymbolGroupComponents(IDocument flattened, VariantManagerDocument document, Group newGroup, Dictionary<string, List<IComponent>> documentsIdToComponentsMap)
        {
            var symbol = DxpHelper.GetSheetSymbols(flattened).FirstOrDefault(smb => string.Equals(smb.DM_UniqueId(), newGroup.Identity, StringComparison.OrdinalIgnoreCase));
            if (symbol != null)
            {
                // A symbol can have several child sheets; each one with components in the map
                // contributes them.
                var childsCount = symbol.DM_ChildSheetCount();
                for (int k = 0; k < childsCount; k++)
                {
                    var child = symbol.DM_ChildSheet(k);
                    // Child sheets with no owned components have no map entry and are skipped.
                    if (documentsIdToComponentsMap.ContainsKey(child.DM_DocumentID()))
                    {
                        VariantManagerRepository.AddComponentsToGroup(document, documentsIdToComponentsMap[child.DM_DocumentID()], newGroup, child);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the schematic for a document group and adds all components owned by it. The
        /// group stays empty when no schematic matches or the schematic owns no components.
        /// </summary>
        private void GetDocumentGroupComponents(IProject project, VariantManagerDocument document, Group newGroup, Dictionary<string, List<IComponent>> documentsIdToComponentsMap)
        {
            // Materialized because it may be searched twice below.
            var documents = DxpHelper.GetSchematicDocuments(project).ToList();
            // Tries the full file name against Identity, then the extensionless file name against
            // Name. For example, a group with Identity "Power.SchDoc" matches the first way, and a
            // group named "Power" matches "Power.SchDoc" the second way.
            var targetDocument = documents.FirstOrDefault(doc => string.Equals(doc.DM_FileName(), newGroup.Identity, StringComparison.OrdinalIgnoreCase)) ??
                                    documents.FirstOrDefault(doc => string.Equals(Path.GetFileNameWithoutExtension(doc.DM_FileName()), newGroup.Name, StringComparison.OrdinalIgnoreCase));
            // A matched schematic with no components has no map entry, so nothing is added.
            if (targetDocument != null && documentsIdToComponentsMap.ContainsKey(targetDocument.DM_DocumentID()))
            {
                VariantManagerRepository.AddComponentsToGroup(document, documentsIdToComponentsMap[targetDocument.DM_DocumentID()], newGroup, targetDocument);
            }
        }

        /// <summary>
        /// Maps the workspace group source enum to the local GroupKind, with Undefined for anything
        /// else.
        /// </summary>
        private GroupKind GetGroupType(TVaraintGroupSource referenceType)
        {
            switch (referenceType)
            {
                case TVaraintGroupSource.vgsDocument:
                    return GroupKind.Document;

                case TVaraintGroupSource.vgsSheetSymbol:
                    return GroupKind.SheetSymbol;

                case TVaraintGroupSource.vgsClass:
                    return GroupKind.ComponentClass;

                // Undefined groups get no components in LoadGroups, and GetProjectGroupMapByKind
                // returns null for them during synchronization.
                default:
                    return GroupKind.Undefined;
            }
        }

        /// <summary>
        /// Creates a Variant per project variant and fills each document component's part and
        /// option mappings for it, then copies the variant's parameters. Components are matched to
        /// variations by unique id first and by designator second. Designator matches are gathered
        /// into one warning shown after all variants. When usePhysical is set and a current project
        /// variant exists, the other variants are skipped and not added to the document.
        /// </summary>
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Backwards compatibility.")]
        private void LoadVariants(
            VariantManagerDocument document,
            bool usePhysical,
            IProject project,
            IVariantManager variantManager,
            Dictionary<string, Tuple<Group, Option>> optionDataMap,
            ISch_Lib schLib,
            GroupSelectedOptionMap selectedGroupOptionMap)
        {
            // Case-insensitive, so the same designator reported by several variants appears once
            // in the warning.
            var warnings = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Read once and compared by reference to each variant below.
            var physicalVariation = project.DM_CurrentProjectVariant();
            for (int i = 0, j = variantManager.DM_VariantCount(); i < j; i++)
            {
                var variant = variantManager.DM_Variant(i);

                var newVariant = new Variant(variant.DM_Description())
                {
                    Identity = variant.DM_UniqueId(),
                    OverwriteSchematicSymbol = variant.DM_OverwriteSchematicSymbol(),
                    OverwritePcbFootprint = variant.DM_OverwritePCBFootprint(),
                    AllowForFabricationOutputs = variant.DM_AllowFabricationOutputs(),
                    AllowForPasteMask = variant.DM_AllowVariationPastMask(),
                    Saved = true,
                };

                // Skipped variants leave the loop before AddVariant, so the document never holds
                // them; the IsIgnorable flag only marks the discarded object.
                if (usePhysical && physicalVariation != null && variant != physicalVariation)
                {
                    newVariant.IsIgnorable = true;
                    continue;
                }

                // Holds the variations already claimed by unique id, so the designator fallback
                // below cannot give the same variation to a second component.
                var matchedVariations = new HashSet<IComponentVariation>();

                // The first pass runs over all components before any designator matching. This
                // ensures a GUID match always takes precedence, whatever the component order.
                foreach (IVariantComponent component in document.Components)
                {
                    IComponentVariation matchedByGuidVariation = FindComponentVariant(variant, component);
                    if (matchedByGuidVariation != null)
                    {
                        matchedVariations.Add(matchedByGuidVariation);
                    }
                }

                // The second pass assigns the variation to each component, preferring the
                // unique-id match.
                foreach (VariantComponent component in document.Components)
                {
                    IComponentVariation componentVariation = FindComponentVariant(variant, component);
                    if (componentVariation == null)
                    {
                        // Fallback by designator. For example, if component B has no id match but
                        // shares designator "C5" with a variation already matched by id to
                        // component A, that variation is in matchedVariations and B is skipped.
                        componentVariation = variant.DM_FindComponentVariationByDesignator(component.Designator);
                        // Components with no variation at all get no mapping for this variant,
                        // which later checks treat as fitted.
                        if (componentVariation == null || matchedVariations.Contains(componentVariation))
                        {
                            continue;
                        }

                        // A designator-only match still links the part, but its designator is
                        // reported as a questionable link.
                        warnings.Add(componentVariation.DM_PhysicalDesignator());
                    }

                    // The part value depends on the variation kind: not fitted, fitted, or
                    // alternate with parameter overrides.
                    component.VariantToPartMapping.Add(newVariant, GetVariantPart(component.Component, componentVariation, schLib, project));

                    // The option key links the variation back to a group option loaded in
                    // LoadGroups; an empty key or an unknown key leaves the option mapping unset.
                    var optionKey = componentVariation.DM_ReferenceGroupOption();
                    if (!string.IsNullOrEmpty(optionKey) && optionDataMap.TryGetValue(optionKey, out var data))
                    {
                        component.VariantToOptionMapping.Add(newVariant, data.Item2);
                        // Records that this variant selects this option of the group, for the map
                        // returned to the caller.
                        selectedGroupOptionMap.AddRecord(data.Item1, newVariant, data.Item2);
                    }
                }

                for (int k = 0, l = variant.DM_ParameterCount(); k < l; k++)
                {
                    var parameter = variant.DM_Parameters(k);
                    if (parameter != null)
                    {
                        // The literal "<no parameter>" is stored as an empty string, matching the
                        // handling of varied component parameters.
                        var parameterValue = parameter.DM_Value();
                        // The comparison ignores case, so any casing of the marker is replaced.
                        if (string.Equals(parameterValue, "<no parameter>", StringComparison.OrdinalIgnoreCase))
                        {
                            parameterValue = string.Empty;
                        }

                        // Parameters are added one at a time; the parameter type is derived from
                        // the name by the repository.
                        newVariant.AddParameters(new[] { new Parameter(parameter.DM_Name(), parameterValue, VariantManagerRepository.GetParameterType(parameter.DM_Name())) });
                    }
                }                

                // Added only after all of its component mappings and parameters are filled.
                document.AddVariant(newVariant);
            }

            // A single message lists all designators, joined with ", ", rather than one message
            // per variant.
            if (warnings.Count > 0)
            {
                var warn = string.Join(", ", warnings);
                // The resource string receives the designator list and a newline as its format
                // arguments.
                MessageBox.ShowWarning(string.Format(Resources.System_IncrecctVariantsLinks, warn, Environment.NewLine), "Warning");
            }
        }

        /// <summary>
        /// Converts one component variation into a part value. Not-fitted variations and normal
        /// ones with no parameter variations return the shared NotFitted and Fitted values. Any
        /// other variation becomes a new Alternate value built from the alternate library link.
        /// That value is filled with parameters taken from the component, from the alternate
        /// library, or from the schematic server, and then overlaid with the variation's parameter
        /// values.
        /// </summary>
        private IVariantValue GetVariantPart(Component component, IComponentVariation componentVariation, ISch_Lib schLib, RT_Workspace.IProject project)
        {
            // Not-fitted variations carry no parameters, so the shared instance is returned
            // directly.
            if (componentVariation.DM_VariationKind() == TVariationKind.vkNotFitted)
            {
                return VariantValue.NotFitted;
            }

            // Records whether the value came from an alternate part or from a fitted part with
            // changed parameters. IsComponentVariationHasAlternateState and the other state checks
            // compare against this.
            var originalVariationKind = VariationKind.Alternate;

            // A normal variation with parameter changes still yields an Alternate-kind value; only
            // OriginalVariationKind remembers it was fitted. For example, zero variations returns
            // Fitted, while two varied parameters return an Alternate value with
            // OriginalVariationKind Fitted.
            if (componentVariation.DM_VariationKind() == TVariationKind.vkNormal)
            {
                if (componentVariation.DM_VariationCount() == 0)
                {
                    return VariantValue.Fitted;
                }
                originalVariationKind = VariationKind.Fitted;
            }

            // May replace the link with an updated one and mark the import as having modified
            // data.
            var alternateLink = GetAlternateLibraryLink(componentVariation);
            // All library identity fields are copied from the link, so the value can be compared
            // with the component and used for library lookups. IsSameFootprint and the original
            // footprint name come from different sources and are later refreshed by
            // SynchronizeParameters.
            var variantPart = new VariantValue(alternateLink.DM_DesignItemID(), VariationKind.Alternate)
            {
                IsManaged = alternateLink.DM_IsLinkedToVault(),
                Name = alternateLink.DM_DesignItemID(),
                VaultGuid = alternateLink.DM_VaultGUID(),
                ItemGuid = alternateLink.DM_ItemGUID(),
                RevisionGuid = alternateLink.DM_RevisionGUID(),
                SymbolReference = alternateLink.DM_SymbolReference(),
                DesignItemId = alternateLink.DM_DesignItemID(),
                LibraryIdentifier = alternateLink.DM_LibraryIdentifier(),
                SourceLibraryName = alternateLink.DM_SourceLibraryName(),
                UseLibraryName = alternateLink.DM_UseLibraryName(),
                DatabaseTableName = alternateLink.DM_DatabaseTableName(),
                UseDBTableName = alternateLink.DM_UseDBTableName(),
                FootprintName = alternateLink.DM_Footprint(),
                LibraryIdentifierKind = VariantManagerRepository.GetInternalKindByIdentifierKind(alternateLink.DM_LibIdentifierKind()),
                IsSameFootprint = alternateLink.DM_IsSameFootprint(),
                OriginalVariationKind = originalVariationKind,
                OriginalFootprintName = component.FootprintName,
                IsDirty = true,
            };

            // These six fields identify the alternate component in the alternate library.
            var searchFields = new VariantManagerRepository.ComponentSearchFields(alternateLink.DM_VaultGUID(), alternateLink.DM_ItemGUID(), alternateLink.DM_RevisionGUID(),
                                                                                alternateLink.DM_DesignItemID(), alternateLink.DM_SourceLibraryName(), alternateLink.DM_DatabaseTableName());

            // When the alternate link points at the component itself, its own parameters are
            // cloned instead of reading any library.
            if (IsSameAlternateComponent(component, variantPart))
            {
                foreach (var parameter in component.Parameters)
                {
                    variantPart.AddParameter(CloneParameter(parameter));
                }
            }
            else
            {
                // First source: the project's alternate library, using the link's search fields
                // and managed flag.
                var alternateComponents = VariantManagerRepository.TryGetComponentFromAlternateLibrary(schLib, searchFields, variantPart.IsManaged);
                if (alternateComponents != null)
                {
                    // The footprint is loaded before the other part parameters from the same
                    // library component.
                    VariantManagerRepository.LoadFootprintParameter(alternateComponents, variantPart, null);

                    VariantManagerRepository.LoadPartParameters(alternateComponents, variantPart);
                }
                else
                {
                    // Second source: the schematic server loads the component by library
                    // identifier and design item id. If the server is unavailable or finds
                    // nothing, the value keeps only the variation's parameters added below.
                    alternateComponents = SCH.GlobalVars.SchServer?.LoadComponent(TLibIdentifierKind.eLibIdentifierKind_NameWithType, variantPart.LibraryIdentifier, variantPart.DesignItemId);
                    if (alternateComponents != null)
                    {
                        // Search fields are rebuilt from the loaded component's own state, because
                        // they can differ from the link's fields.
                        searchFields = new VariantManagerRepository.ComponentSearchFields(alternateComponents.GetState_VaultGUID(), alternateComponents.GetState_ItemGUID(), alternateComponents.GetState_RevisionGUID(),
                       alternateComponents.GetState_DesignItemId(), alternateComponents.GetState_SourceLibraryName(), alternateComponents.GetState_DatabaseTableName());

                        // The managed flag is derived here from a non-empty vault GUID rather than
                        // from the link.
                        if (VariantManagerRepository.TryGetComponentFromAlternateLibrary(schLib, searchFields, !string.IsNullOrEmpty(searchFields.VaultGUID)) == null)
                        {
                            // Adding to the library raises the flag that makes ImportFromProject
                            // save the library.
                            isAlternateLinkRestored = true;
                            VariantManagerRepository.AddSchComponentToAlternateLibrary(project, schLib, alternateComponents);
                        }

                        VariantManagerRepository.LoadFootprintParameter(alternateComponents, variantPart, null);

                        VariantManagerRepository.LoadPartParameters(alternateComponents, variantPart);
                    }
                }
            }

            // Variation parameters are applied last, so they override any same-named parameter
            // loaded above.
            for (int i = 0, j = componentVariation.DM_VariationCount(); i < j; i++)
            {
                IParameterVariation parameterVar = componentVariation.DM_Variations(i);
                // Footprint variations are excluded from the parameter list; the footprint comes
                // from the link's DM_Footprint instead.
                if (parameterVar != null && !string.Equals("Footprint", parameterVar.DM_ParameterName(), StringComparison.OrdinalIgnoreCase))
                {
                    var value = parameterVar.DM_VariedValue();
                    // The literal "<no parameter>" becomes an empty value.
                    if (string.Equals(value, "<no parameter>", StringComparison.OrdinalIgnoreCase))
                    {
                        value = string.Empty;
                    }

                    // A varied Description parameter also sets the part's Description, and it is
                    // still added as a parameter below.
                    if (string.Equals(parameterVar.DM_ParameterName(), "Description", StringComparison.OrdinalIgnoreCase))
                    {
                        variantPart.Description = value;
                    }

                    // The parameter type is derived from its name by the repository.
                    var parameter = new Parameter(parameterVar.DM_ParameterName(), value, VariantManagerRepository.GetParameterType(parameterVar.DM_ParameterName()))
                    {
                        // Ordinary parameters can always be varied; system parameters can be
                        // varied only if they are also listed among the varied system parameters.
                        CanBeVaried = !VariantManagerRepository.SystemParameters.Contains(parameterVar.DM_ParameterName()) || VariantManagerRepository.VariedSystemParameters.Contains(parameterVar.DM_ParameterName())
                    };

                    // The component's own parameter of the same name, if any, restricts whether
                    // this one can vary.
                    var originalParameter = component.GetParameterByName(parameter.Name);
                    if (originalParameter != null)
                    {
                        // A component parameter that cannot be varied forces the variant parameter
                        // to be non-variable too.
                        if (!originalParameter.CanBeVaried)
                        {
                            parameter.CanBeVaried = false;
                        }

                        if (!variantPart.IsDirty && variantPart.VariationKind == VariationKind.Fitted && !string.Equals(parameter.Value, originalParameter.Value))
                        {
                            variantPart.IsDirty = true;
                        }

                        // Marked as varied only when the component's parameter allows variation.
                        parameter.IsVaried = originalParameter.CanBeVaried;
                    }
                    else
                    {
                        // A parameter the component lacks is always treated as varied.
                        parameter.IsVaried = true;
                    }

                    // Removing any existing parameter with this name keeps one parameter per name,
                    // and the variation's value replaces the library or cloned value.
                    var addedParameter = variantPart.GetParameterByName(parameter.Name);
                    if (addedParameter != null)
                    {
                        variantPart.RemoveParameter(addedParameter);
                    }

                    variantPart.AddParameter(parameter);
                }
            }

            return variantPart;
        }

        /// <summary>
        /// Returns the variation's alternate library link. When that link needs a vault name
        /// update, the update is applied to the object returned by DM_CreateCopy instead, and
        /// wasDataModifiedOnImport is set.
        /// </summary>
        private IComponentLibraryLink GetAlternateLibraryLink(IComponentVariation componentVariation)
        {
            var componentLibraryLink = componentVariation.DM_AlternateLibraryLink();
            // Most links pass through unchanged; only those flagged for a vault name update are
            // replaced.
            if(componentLibraryLink.DM_NeedsVaultNameUpdateInLibraryData())
            {
                componentLibraryLink = componentLibraryLink.DM_CreateCopy();
                componentLibraryLink.DM_UpdateVaultNameInLibraryData();
                wasDataModifiedOnImport = true;
            }
            return componentLibraryLink;
        }

        /// <summary>
        /// True only when all six identity fields of the component and part match
        /// case-insensitively. A null field matches only another null. GetVariantPart uses this to
        /// decide whether to clone the component's parameters instead of searching a library.
        /// </summary>
        private bool IsSameAlternateComponent(Component component, VariantValue variantPart)
        {
            return string.Equals(component.VaultGuid, variantPart.VaultGuid, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(component.ItemGuid, variantPart.ItemGuid, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(component.RevisionGuid, variantPart.RevisionGuid, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(component.DesignItemId, variantPart.DesignItemId, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(component.SourceLibraryName, variantPart.SourceLibraryName, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(component.DatabaseTableName, variantPart.DatabaseTableName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Copies the name, value, allowed values, variability and system flag of a concrete
        /// Parameter. Any other IParameter implementation yields a parameter with empty name and
        /// value.
        /// </summary>
        private IParameter CloneParameter(IParameter componentParameter)
        {
            // The pattern match also filters out null, which yields the empty parameter as well.
            if (!(componentParameter is Parameter parameter))
            {
                return new Parameter(string.Empty, string.Empty);
            }

            return new Parameter(parameter.Name, parameter.Value)
            {
                AvailableEntityValues = new HashSet<string>(parameter.AvailableEntityValues),
                CanBeVaried = parameter.CanBeVaried,
                IsSystemParameter = parameter.IsSystemParameter
            };
        }

        /// <summary>
        /// Finds the project variation for a document component. It looks by unique id first, and
        /// by unique-id name only when the component's UniqueIdPath is the literal "$$$". It
        /// returns null when the variant, the component or its model is null.
        /// </summary>
        private IComponentVariation FindComponentVariant(IProjectVariant projectVariant, IVariantComponent variantComponent)
        {
            // Null inputs return null, which callers treat as "no variation", meaning fitted.
            if (projectVariant == null || variantComponent?.Component == null)
            {
                return null;
            }

            // The component's Identity is used as the unique id to search for.
            var result = projectVariant.DM_FindComponentVariationByUniqueId(variantComponent.Identity);
            // The by-name lookup is attempted only for components whose UniqueIdPath equals "$$$";
            // all other components rely solely on the unique-id search.
            if (result == null && variantComponent.Component.UniqueIdPath == "$$$")
            {
                result = projectVariant.DM_FindComponentVariationByUniqueIdName(variantComponent.Identity);
            }

            return result;
        }

        /// <summary>
        /// Reconciles the document with the current project. It indexes the document's groups by
        /// kind and builds fresh groups from the project. It merges those groups into the document,
        /// then adds or removes document components to match them, and finally records variant
        /// differences in the repository. Each step is awaited before the next because they share
        /// the maps and the document. Does nothing when project is not an IProject.
        /// </summary>
        public async Task SynchronizeData(IVariantManagerDocument document, IVariantManagerRepository repository, object project, object libraryObj)
        {
            var internalProject = project as IProject;
            var library = libraryObj as ISch_Lib;
            if (internalProject == null)
            {
                return;
            }

            // The flattened document and component list are computed once and passed to every
            // step.
            var flattened = internalProject.DM_DocumentFlattened();
            var allComponents = VariantManagerRepository.GetComponentsFromDocument(flattened);
            //Key - document id, value - list of components
            //Used to skip identical comparing by path
            var documentsIdToComponentsMap = new Dictionary<string, List<IComponent>>(StringComparer.OrdinalIgnoreCase);
            // The same document-id index as LoadGroups uses, so document and sheet groups are
            // built the same way.
            FillDocumentMap(allComponents, documentsIdToComponentsMap);

            // The schematic documents are used to build one Document group per schematic with
            // components.
            var documents = DxpHelper.GetSchematicDocuments(internalProject);

            // One map per group kind, keyed by group Identity. SynchronizeGroups removes entries
            // as they are matched, and whatever remains marks groups that are no longer in the
            // project.
            Dictionary<string, IGroup> documentToGroupMap = new Dictionary<string, IGroup>();
            Dictionary<string, IGroup> componentClassToGroupMap = new Dictionary<string, IGroup>();
            Dictionary<string, IGroup> sheetSymbolToGroupMap = new Dictionary<string, IGroup>();

            // Must complete before SynchronizeGroups, which consumes these maps.
            await Task.Run(() => FillGroupMapsByType(document, documentToGroupMap, sheetSymbolToGroupMap, componentClassToGroupMap));

            // Builds fresh groups from the project without touching the document.
            var newGroups = await Task.Run(() => GetProjectGroups(flattened, documents, allComponents, documentsIdToComponentsMap)); 

            // Updates existing groups, adds new ones and removes missing ones. It must run before
            // SynchronizeVariantComponents, which relies on newGroups alone.
            await Task.Run(() => SynchronizeGroups(document, newGroups, documentToGroupMap, sheetSymbolToGroupMap, componentClassToGroupMap));

            // Brings the document's variant component list in line with every component that
            // appears in any new group.
            await Task.Run(() => SynchronizeVariantComponents(document, newGroups));

            // Runs on the calling context after the background steps; it compares each variant's
            // states and may call GetVariantPart, which can touch the alternate library.
            CheckBothSideChanges(internalProject, repository, document, library);
        }

        /// <summary>
        /// Returns true on the first document component whose state in a project variant differs
        /// from its mapping in the matching document variant. Variants are matched by description
        /// against OriginalName; project variants with no matching document variant are not
        /// checked. Returns false when project is not an IProject or nothing differs.
        /// </summary>
        public bool IsVariantsStatesChanged(object project, IVariantManagerDocument document)
        {
            var workspaceProject = project as IProject;
            if (workspaceProject == null)
            {
                return false;
            }

            // Assumes the project has a variant manager; a null one is not handled here.
            var variantManager = workspaceProject.DM_VariantManager();
            for (int i = 0, j = variantManager.DM_VariantCount(); i < j; i++)
            {
                // The same lookup and comparison order as CheckBothSideChanges, which records the
                // differences this method only detects.
                IProjectVariant variant = variantManager.DM_Variant(i);

                // Check for removed or edited variants in system library
                var documentVariant = document.Variants.FirstOrDefault(x => x.OriginalName == variant.DM_Description());
                // A variant that is only in the project is not counted as a change here.
                if (documentVariant != null)
                {
                    // Every document component is checked against this project variant.
                    foreach (var component in document.Components)
                    {
                        var componentVariation = FindComponentVariant(variant, component);
                        // No variation in the project means fitted, so the component matches only
                        // if its document mapping is also fitted or absent.
                        if (componentVariation == null)
                        {
                            // An absent or null document mapping counts as fitted.
                            if (IsComponentVariationHasFittedState(component, documentVariant))
                            {
                                continue;
                            }

                            return true;
                        }
                        else
                        {
                            // Variation kinds other than these three fall through and count as
                            // unchanged.
                            switch (componentVariation.DM_VariationKind())
                            {
                                case TVariationKind.vkNormal:
                                    {
                                        if (!IsComponentVariationHasFittedState(component, documentVariant))
                                        {
                                            return true;
                                        }

                                        break;
                                    }
                                case TVariationKind.vkNotFitted:
                                    {
                                        if (!IsComponentVariationHasNotFittedState(component, documentVariant))
                                        {
                                            return true;
                                        }

                                        break;
                                    }
                                case TVariationKind.vkAlternate:
                                    {
                                        if (!IsComponentVariationHasAlternateState(component, documentVariant, componentVariation))
                                        {
                                            return true;
                                        }

                                        break;
                                    }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True only when the component has a non-null mapping for the variant whose original kind
        /// is Alternate and whose library fields match the project variation's alternate link.
        /// </summary>
        private bool IsComponentVariationHasAlternateState(IVariantComponent component, IVariant variant, IComponentVariation componentVariation)
        {
            // A missing mapping means the document holds no alternate state, so the check fails.
            if (component.VariantToPartMapping.TryGetValue(variant, out var variantPart))
            {
                // A value built from a fitted part with varied parameters has
                // OriginalVariationKind Fitted and so does not count as alternate.
                if (variantPart == null || variantPart.OriginalVariationKind != VariationKind.Alternate)
                {
                    return false;
                }

                // Compares identity and footprint fields, not parameters, so parameter-only
                // differences in an alternate part are not detected here.
                if (!IsAlternatePartsEquals(variantPart, componentVariation))
                {
                    return false;
                }

            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares six fields of the part with the variation's alternate link, case-insensitively,
        /// treating null as empty. Returns false at the first mismatch or when the link is null.
        /// </summary>
        private bool IsAlternatePartsEquals(IVariantValue part, IComponentVariation componentVariation)
        {
            // Reads the link directly, without the vault name update that GetAlternateLibraryLink
            // may apply.
            var alternateLibraryLink = componentVariation.DM_AlternateLibraryLink();
            if (alternateLibraryLink == null)
            {
                return false;
            }

            // Null is coalesced to empty on both sides, so a null field on one side equals an
            // empty string on the other.
            if (!string.Equals(part.DesignItemId ?? string.Empty, alternateLibraryLink.DM_DesignItemID() ?? string.Empty, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!string.Equals(part.VaultGuid ?? string.Empty, alternateLibraryLink.DM_VaultGUID() ?? string.Empty, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!string.Equals(part.ItemGuid ?? string.Empty, alternateLibraryLink.DM_ItemGUID() ?? string.Empty, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!string.Equals(part.RevisionGuid ?? string.Empty, alternateLibraryLink.DM_RevisionGUID() ?? string.Empty, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!string.Equals(part.SymbolReference ?? string.Empty, alternateLibraryLink.DM_SymbolReference() ?? string.Empty, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // The footprint is compared last; for example, "SOT23" and "sot23" are equal under the
            // case-insensitive comparison.
            if (!string.Equals(part.FootprintName ?? string.Empty, alternateLibraryLink.DM_Footprint() ?? string.Empty, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when the component has a non-null mapping for the variant whose original kind
        /// is Not_Fitted. A missing or null mapping fails.
        /// </summary>
        private bool IsComponentVariationHasNotFittedState(IVariantComponent component, IVariant variant)
        {
            if (component.VariantToPartMapping.TryGetValue(variant, out var variantPart))
            {
                if (variantPart == null || variantPart.OriginalVariationKind != VariationKind.Not_Fitted)
                {
                    return false;
                }

            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True unless the component has a non-null mapping for the variant with an original kind
        /// other than Fitted. Absence and null both count as fitted, unlike the other two state
        /// checks.
        /// </summary>
        private bool IsComponentVariationHasFittedState(IVariantComponent component, IVariant variant)
        {
            // Both a missing key and a null value skip the inner check and fall through to true.
            if (component.VariantToPartMapping.TryGetValue(variant, out var variantPart) && variantPart != null)
            {
                if (variantPart.OriginalVariationKind != VariationKind.Fitted)
                {
                    return false;
                }
            }

            // Callers treat a component without a mapping as fitted, because LoadVariants adds no
            // mapping when a variant does not vary the component.
            return true;
        }

        /// <summary>
        /// For each project variant that has a matching document variant, compares every
        /// VariantComponent's project state with its document mapping and records any mismatch in
        /// the repository. The mismatch is recorded as a conflict when the component is dirty and
        /// as a change otherwise.
        /// </summary>
        private void CheckBothSideChanges(IProject project, IVariantManagerRepository repository, IVariantManagerDocument document, ISch_Lib library)
        {
            // Assumes the project has a variant manager, as in IsVariantsStatesChanged.
            var variantManager = project.DM_VariantManager();
            for (int i = 0, j = variantManager.DM_VariantCount(); i < j; i++)
            {
                IProjectVariant variant = variantManager.DM_Variant(i);

                // Check for removed or edited variants in system library
                var documentVariant = document.Variants.FirstOrDefault(x => x.OriginalName == variant.DM_Description());
                // Project variants not found in the document by description produce no
                // differences.
                if (documentVariant != null)
                {
                    // OfType skips components that are not VariantComponent, since the sync
                    // helpers need the concrete type.
                    foreach (VariantComponent component in document.Components.OfType<VariantComponent>())
                    {
                        var componentVariation = FindComponentVariant(variant, component);
                        // No project variation is handled like a normal variation: the component
                        // is expected to be fitted.
                        if (componentVariation == null)
                        {
                            SyncFittedStateForComponent(repository, component, documentVariant);
                            continue;
                        }
                       

                        // Kinds outside these three record nothing.
                        switch (componentVariation.DM_VariationKind())
                        {
                            case TVariationKind.vkNormal:
                                {
                                    SyncFittedStateForComponent(repository, component, documentVariant);
                                    // This continue applies to the foreach over components.
                                    continue;                                   
                                }
                            case TVariationKind.vkNotFitted:
                                {
                                    SyncNotFittedStateForComponent(repository, component, documentVariant);
                                    continue;
                                }
                            case TVariationKind.vkAlternate:
                                {
                                    // The alternate case also needs the project and library,
                                    // because the external state is built with GetVariantPart.
                                    SyncAlternatePartStateForComponent(repository, component, documentVariant, componentVariation, project, library);
                                    break;
                                }
                        }

                       
                    }
                }
            }
        }

        /// <summary>
        /// When the document's state does not match the project's alternate part, builds the
        /// project's part with GetVariantPart and adds it to the component's difference record,
        /// together with the local mapping.
        /// </summary>
        private void SyncAlternatePartStateForComponent(IVariantManagerRepository repository, VariantComponent component, IVariant variant,
            IComponentVariation componentVariation, IProject project, ISch_Lib library)
        {
            // Matching parts record nothing, so GetVariantPart runs only for real mismatches.
            if (!IsComponentVariationHasAlternateState(component, variant, componentVariation))
            {
                // Building the external state can load or add library components and set this
                // class's flags.
                var externalState = GetVariantPart(component.Component, componentVariation, library, project);
                VariantValue localState = null;
                // A missing or non-VariantValue mapping leaves localState null in the recorded
                // difference.
                if (component.VariantToPartMapping.TryGetValue(variant, out var vPart))
                {
                    localState = vPart as VariantValue;
                }

                // Reuses the component's existing difference, so changes from several variants
                // accumulate in one record per component.
                var difference = repository.GetComponentVariationDifference(component) as ComponentVariantDifference ?? new ComponentVariantDifference(component);

                // A component with local edits records a conflict; an unedited one records a plain
                // change for the repository to apply.
                if (component.IsDirty)
                {
                    difference.AddConflict(variant, localState, externalState);
                }
                else
                {
                    difference.AddChanges(variant, localState, externalState);
                }

                repository.AddComponentVariationDifference(difference);
            }
        }

        /// <summary>
        /// When the document's state for the variant is not Not_Fitted, records a difference from
        /// the local state to the shared NotFitted value, as a conflict or a change depending on
        /// IsDirty.
        /// </summary>
        private void SyncNotFittedStateForComponent(IVariantManagerRepository repository, VariantComponent component, IVariant variant)
        {
            if (!IsComponentVariationHasNotFittedState(component, variant))
            {
                VariantValue localState = null;
                if (component.VariantToPartMapping.TryGetValue(variant, out var vPart))
                {
                    localState = vPart as VariantValue;
                }

                var difference = repository.GetComponentVariationDifference(component) as ComponentVariantDifference ?? new ComponentVariantDifference(component);

                if (component.IsDirty)
                {
                    difference.AddConflict(variant, localState, VariantValue.NotFitted);
                }
                else
                {
                    difference.AddChanges(variant, localState, VariantValue.NotFitted);
                }

                repository.AddComponentVariationDifference(difference);
            }
        }

        /// <summary>
        /// When the document holds a non-null, non-fitted state for the variant, records a
        /// difference from that state to the shared Fitted value, as a conflict or a change
        /// depending on IsDirty.
        /// </summary>
        private void SyncFittedStateForComponent(IVariantManagerRepository repository, VariantComponent component, IVariant variant)
        {
            // The check fails only when a non-null mapping exists, so the indexer reads below
            // always find the key.
            if (!IsComponentVariationHasFittedState(component, variant))
            {
                var difference = repository.GetComponentVariationDifference(component) as ComponentVariantDifference ?? new ComponentVariantDifference(component);

                if (component.IsDirty)
                {
                    // The stored mapping is passed directly as the local state, without the
                    // VariantValue cast used by the other sync helpers.
                    difference.AddConflict(variant, component.VariantToPartMapping[variant], VariantValue.Fitted);
                }
                else
                {
                    difference.AddChanges(variant, component.VariantToPartMapping[variant], VariantValue.Fitted);
                }

                repository.AddComponentVariationDifference(difference);
            }
        }

        /// <summary>
        /// Maps each project component variation's unique id to the document variants in which it
        /// is not fitted. Returns an empty map when project is not an IProject.
        /// </summary>
        public IReadOnlyDictionary<string, List<IVariant>> SynchronizeVariantsState(IVariantManagerDocument document, object project)
        {
            // Keys are component variation unique ids.
            var result = new Dictionary<string, List<IVariant>>();
            var workspaceProject = project as IProject;
            if (workspaceProject == null)
            {
                return result;
            }

            // Identities are fixed first so that the variants can be indexed by Identity below.
            document.FixVariantIdentities();

            // Variants without Identity are left out; ToDictionary throws if two remaining
            // variants share an Identity.
            var groupMap = document.Variants
                .Where(variant => variant.Identity != null)
                .ToDictionary(variant => variant.Identity);

            var variantManager = workspaceProject.DM_VariantManager();
            for (int i = 0, j = variantManager.DM_VariantCount(); i < j; i++)
            {
                IProjectVariant variant = variantManager.DM_Variant(i);

                // Only not-fitted variations contribute entries.
                for (int v = 0, w = variant.DM_VariationCount(); v < w; v++)
                {
                    IComponentVariation componentVariation = variant.DM_Variations(v);
                    if (componentVariation != null && componentVariation.DM_VariationKind() == TVariationKind.vkNotFitted)
                    {
                        // The entry is created even when the project variant has no document
                        // counterpart, so a key can map to an empty list.
                        if (!result.ContainsKey(componentVariation.DM_UniqueId()))
                        {
                            result.Add(componentVariation.DM_UniqueId(), new List<IVariant>());
                        }

                        // Project variants are matched to document variants by unique id equal to
                        // document Identity. For example, a variation not fitted in two matched
                        // variants ends with a two-element list.
                        if (groupMap.ContainsKey(variant.DM_UniqueId()))
                        {
                            result[componentVariation.DM_UniqueId()].Add(groupMap[variant.DM_UniqueId()]);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Makes the document's component list match the components of the new groups. It removes
        /// components that are no longer present, along with their available entries. Components
        /// that remain get their parameters refreshed. New ones are added as fresh
        /// VariantComponents and registered as available.
        /// </summary>
        private void SynchronizeVariantComponents(IVariantManagerDocument document, IList<IGroup> newGroups)
        {
            var internalDocument = (VariantManagerDocument)document;

            // Add throws if two document components share an Identity; the key comparison here is
            // case-sensitive.
            var variantComponents = new Dictionary<string, VariantComponent>();
            foreach (VariantComponent component in document.Components.OfType<VariantComponent>())
            {
                variantComponents.Add(component.Identity, component);
            }

            // Collects every distinct component across all new groups.
            var groupComponents = new Dictionary<string, IGroupComponent>();
            foreach (var group in newGroups)
            {
                foreach (var component in group.Components)
                {
                    // TryAdd keeps the first occurrence when one component appears in several
                    // groups.
                    groupComponents.TryAdd(component.Identity, component);
                }
            }

            // Iterates the separate map, so removing from the document's list inside the loop is
            // allowed.
            foreach (var oldComponent in variantComponents)
            {
                // A component missing from every new group is dropped from the document.
                if (!groupComponents.ContainsKey(oldComponent.Key))
                {
                    internalDocument.Components.Remove(variantComponents[oldComponent.Key]);
                    // The available-components key pairs the identity with the source document
                    // name.
                    internalDocument.AvailableComponents.Remove((oldComponent.Key, oldComponent.Value.Component.SourceDocumentName));
                }
                else
                {
                    // Removing the matched component from groupComponents leaves only brand-new
                    // components for the loop below.
                    SynchronizeParameters(oldComponent.Value, groupComponents[oldComponent.Key]);
                    groupComponents.Remove(oldComponent.Key);
                }
            }

            // What remains is in the project but not yet in the document.
            foreach (var newComponent in groupComponents)
            {
                var component = (Component)newComponent.Value.Component;
                internalDocument.Components.Add(new VariantComponent(component));
                // Registered under the same (identity, source document) key that removal uses.
                internalDocument.AvailableComponents.Add((component.Identity, component.SourceDocumentName), component);
            }
        }

        /// <summary>
        /// Replaces the component's parameters with the source's. When the source has a Footprint
        /// parameter, every non-null variant part of the component is given that footprint as its
        /// original footprint. Each part's IsSameFootprint is then recomputed.
        /// </summary>
        private void SynchronizeParameters(VariantComponent destination, IGroupComponent source)
        {
            // Clearing first drops parameters that the source no longer has.
            destination.Component.ClearParameters();
            foreach (var sourceParameter in source.Component.Parameters)
            {
                destination.Component.AddParameter(sourceParameter);
                // Only the Footprint parameter triggers the variant part refresh.
                if (string.Equals("Footprint", sourceParameter.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Every mapped variant is updated, not only alternates.
                    foreach (var map in destination.VariantToPartMapping)
                    {
                        if (map.Value != null)
                        {
                            var value = (VariantValue)map.Value;
                            value.OriginalFootprintName = sourceParameter.Value;
                            // Case-insensitive: for example, original "SOIC8" and variant
                            // footprint "soic8" give true.
                            value.IsSameFootprint = string.Equals(value.OriginalFootprintName, value.FootprintName, StringComparison.OrdinalIgnoreCase);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges freshly built project groups into the document. Groups present on both sides are
        /// updated in place; sheet-symbol groups are updated in every document group sharing that
        /// identity. Project-only groups are added under their kind's group type, created if
        /// needed. The kind maps end up holding only document groups with no project counterpart,
        /// and those are marked missing and removed.
        /// </summary>
        private void SynchronizeGroups(IVariantManagerDocument document, IList<IGroup> newGroups, Dictionary<string, IGroup> documentGroupMap, Dictionary<string, IGroup> symbolGroupMap,
            Dictionary<string, IGroup> classGroupMap)
        {
            // Shared across all groups, so a component is property-synchronized only once even
            // when it belongs to several groups.
            var updatedComponents = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Tracks the component instance placed in a group, so later groups reuse the same
            // object instead of a duplicate.
            var addedComponents = new Dictionary<string, IGroupComponent>(StringComparer.OrdinalIgnoreCase);
            var internalDocument = (VariantManagerDocument)document;
            // Sheet-symbol identity to every document group with that identity.
            var channelsMap = new Dictionary<string, List<IGroup>>();
            // Built from the document before any changes in the loop below.
            FillChannels(channelsMap, document);

            //NOTE: Add new groups, add new components to groups, remove missed components from groups
            foreach (var newGroup in newGroups)
            {
                // Undefined groups return null and are ignored.
                var groups = GetProjectGroupMapByKind(newGroup.Kind, documentGroupMap, symbolGroupMap, classGroupMap);
                // The group type is resolved or created for every group of a known kind, even when
                // the group already exists.
                if (groups != null)
                {
                    // Creating the type here ensures a new group has a list to join.
                    var type = GetOrCreateGroupTypeByKind(internalDocument, newGroup.Kind);
                    // Existing groups are matched by Identity within their kind.
                    if (groups.ContainsKey(newGroup.Identity))
                    {
                        // A sheet symbol can have several document groups with one identity, and
                        // each of them is synchronized.
                        if (newGroup.Kind == GroupKind.SheetSymbol && channelsMap.TryGetValue(newGroup.Identity, out var channelGroups))
                        {
                            foreach (var channelGroup in channelGroups)
                            {
                                SynchronizeGroupProperties(channelGroup, newGroup, addedComponents, updatedComponents);
                            }
                        }
                        else
                        {
                            SynchronizeGroupProperties(groups[newGroup.Identity], newGroup, addedComponents, updatedComponents);
                        }

                        // Removing the matched entry leaves only groups that the project no longer
                        // has.
                        groups.Remove(newGroup.Identity);
                    }
                    else
                    {
                        // A group found only in the project is added as-is, with its freshly built
                        // components.
                        type.Groups.Add(newGroup);
                    }
                }
            }

            // Must run after the loop, once the maps hold only unmatched document groups.
            SetIsMissingForGroup(internalDocument, documentGroupMap, GroupKind.Document);
            SetIsMissingForGroup(internalDocument, symbolGroupMap, GroupKind.SheetSymbol);
            SetIsMissingForGroup(internalDocument, classGroupMap, GroupKind.ComponentClass);
        }

        /// <summary>
        /// Collects document sheet-symbol groups by Identity, keeping every group that shares an
        /// identity in document order.
        /// </summary>
        private void FillChannels(Dictionary<string, List<IGroup>> channelsMap, IVariantManagerDocument document)
        {
            foreach (var groupType in document.AvailableGroupTypes)
            {
                if (groupType.Kind == GroupKind.SheetSymbol)
                {
                    foreach (var group in groupType.Groups)
                    {
                        if (!channelsMap.ContainsKey(group.Identity))
                        {
                            channelsMap.Add(group.Identity, new List<IGroup>());
                        }

                        channelsMap[group.Identity].Add(group);
                    }
                }
            }
        }

        /// <summary>
        /// Marks each leftover group of the given kind as missing and removes it from that kind's
        /// group type. If the document has no type of that kind, the groups are only marked.
        /// </summary>
        private void SetIsMissingForGroup(IVariantManagerDocument document, Dictionary<string, IGroup> groupMap, GroupKind groupKind)
        {
            // The kind's group type, or null if the document has none.
            var documentType = document.AvailableGroupTypes.FirstOrDefault(x => x.Kind == groupKind) as GroupType;
            foreach (Group group in groupMap.Values.OfType<Group>())
            {
                group.IsMissing = true;
                // Removal happens after IsMissing is set, so a component holding the group still
                // sees the flag.
                documentType?.Groups.Remove(group);
            }
        }

        /// <summary>
        /// Updates an existing group from its project counterpart. The name is taken over, matching
        /// components are updated, new ones are added or reused from earlier groups, and components
        /// absent from the project are removed. The two shared collections carry state from earlier
        /// groups of the same run.
        /// </summary>
        private void SynchronizeGroupProperties(IGroup oldGroup, IGroup newGroup, Dictionary<string, IGroupComponent> addedComponents, HashSet<string> synchronizedComponents)
        {
            var castedOldGroup = (Group)oldGroup;
            // The name is replaced only when it still equals the description. Imported class
            // groups start that way, since Description is set to Identity.
            if (string.Equals(castedOldGroup.Name, castedOldGroup.Description, StringComparison.OrdinalIgnoreCase))
            {
                castedOldGroup.Name = newGroup.Name;
            }

            // Add throws if the old group holds two components with the same identity.
            var componentsMap = new Dictionary<string, IGroupComponent>(StringComparer.OrdinalIgnoreCase);
            foreach (var component in oldGroup.Components)
            {
                componentsMap.Add(component.Identity, component);
            }

            // Each project component is classified as already handled, existing, seen in another
            // group, or new.
            foreach (var component in newGroup.Components)
            {
                // Already synchronized through an earlier group: if this group also holds it, it
                // is kept untouched. For example, if component X was synced in group A and group B
                // already contains X, Remove succeeds and B keeps its X.
                if (synchronizedComponents.Contains(component.Identity) && componentsMap.Remove(component.Identity))
                {
                    continue;
                }

                // An existing component is updated once and recorded as the shared instance for
                // later groups.
                if (componentsMap.ContainsKey(component.Identity))
                {
                    SynchronizeComponentProperties(componentsMap[component.Identity], component);
                    // TryAdd leaves an entry made by an earlier group unchanged.
                    addedComponents.TryAdd(component.Identity, componentsMap[component.Identity]);
                    componentsMap.Remove(component.Identity);
                    synchronizedComponents.Add(component.Identity);
                }
                else if (addedComponents.ContainsKey(component.Identity))
                {
                    // The component was seen in an earlier group, so that instance is added to
                    // this group too.
                    castedOldGroup.AddComponent(addedComponents[component.Identity]);
                }
                else
                {
                    // A new component: the project's instance is added and becomes the shared one.
                    castedOldGroup.AddComponent(component);
                    addedComponents.Add(component.Identity, component);
                }
            }

            // Components left in the map were not in the project group.
            RemoveMissingComponents(castedOldGroup, componentsMap);
        }

        /// <summary>
        /// Marks each leftover GroupComponent as missing and removes it from the group. Other
        /// IGroupComponent types in the map are ignored.
        /// </summary>
        private void RemoveMissingComponents(Group group, Dictionary<string, IGroupComponent> componentsMap)
        {
            foreach (GroupComponent component in componentsMap.Values.OfType<GroupComponent>())
            {
                component.IsMissing = true;
                group.RemoveComponent(component);
            }
        }

        /// <summary>
        /// Copies identity, library and footprint fields from the project component onto the
        /// existing one, keeping the existing object. Parameters are then merged by name: values
        /// are updated, new ones are added, and the remaining old ones are removed.
        /// </summary>
        private void SynchronizeComponentProperties(IGroupComponent oldGroupComponent, IGroupComponent newGroupComponent)
        {
            // Despite its name, this variable holds the existing group component being updated.
            var newGroupComponentCast = (GroupComponent)oldGroupComponent;
            // The group component's source library name is updated along with the component's own
            // fields.
            newGroupComponentCast.SourceLibraryName = newGroupComponent.SourceLibraryName;
            var oldComponent = newGroupComponentCast.Component;
            var newComponent = newGroupComponent.Component;

            oldComponent.Name = newComponent.Name;
            oldComponent.Designator = newComponent.Designator;
            oldComponent.Description = newComponent.Description;
            oldComponent.DesignItemId = newComponent.DesignItemId;
            oldComponent.VaultGuid = newComponent.VaultGuid;
            oldComponent.ItemGuid = newComponent.ItemGuid;
            oldComponent.RevisionGuid = newComponent.RevisionGuid;
            oldComponent.SymbolReference = newComponent.SymbolReference;
            oldComponent.SourceLibraryName = newComponent.SourceLibraryName;
            oldComponent.UseLibraryName = newComponent.UseLibraryName;
            oldComponent.DatabaseTableName = newComponent.DatabaseTableName;
            oldComponent.UseDBTableName = newComponent.UseDBTableName;
            oldComponent.FootprintName = newComponent.FootprintName;
            oldComponent.LibraryIdentifier = newComponent.LibraryIdentifier;
            oldComponent.LibraryIdentifierKind = newComponent.LibraryIdentifierKind;
            oldComponent.IsSameFootprint = newComponent.IsSameFootprint;
            oldComponent.IsManaged = newComponent.IsManaged;
            oldComponent.SourceDocumentName = newComponent.SourceDocumentName;
            // Starts with all existing parameters; each one matched below is taken out, so the
            // rest can be removed.
            var componentParametersMap = new Dictionary<string, Parameter>();
            foreach (var existingParameter in oldComponent.Parameters.OfType<Parameter>())
            {
                componentParametersMap[existingParameter.Name] = existingParameter;
            }

            foreach (var newParameter in newComponent.Parameters.OfType<Parameter>())
            {
                // Matched parameters keep their object and settings; only the value changes.
                if (oldComponent.GetParameterByName(newParameter.Name) is Parameter oldParameter)
                {
                    oldParameter.Value = newParameter.Value;
                    componentParametersMap.Remove(oldParameter.Name);
                }
                else
                {
                    // A parameter new to the component is added using the project's object.
                    oldComponent.AddParameter(newParameter);
                }
            }

            // Leftover names are parameters the project component no longer has.
            RemoveMissingParameters(oldComponent, componentParametersMap);
        }

        /// <summary>
        /// Removes each listed parameter from the component.
        /// </summary>
        private void RemoveMissingParameters(Component component, Dictionary<string, Parameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                component.RemoveParameter(parameter.Value);
            }
        }

        /// <summary>
        /// Returns the document's group type for the kind. When none exists, it creates one with
        /// the localized name for that kind (Undefined for others) and adds it to the document's
        /// available types first.
        /// </summary>
        private GroupType GetOrCreateGroupTypeByKind(VariantManagerDocument document, GroupKind groupKind)
        {
            // The as-cast yields null for a type of this kind that is not a GroupType, and that
            // also leads to creating one.
            var groupType = document.AvailableGroupTypes.FirstOrDefault(x => x.Kind == groupKind) as GroupType;
            if (groupType == null)
            {
                switch (groupKind)
                {
                    case GroupKind.Document:
                        groupType = new GroupType(GroupKind.Document, Resources.GroupsView_GroupKind_Schematic);
                        break;
                    case GroupKind.SheetSymbol:
                        groupType = new GroupType(GroupKind.SheetSymbol, Resources.GroupsView_GroupKind_Sheet);
                        break;
                    case GroupKind.ComponentClass:
                        groupType = new GroupType(GroupKind.ComponentClass, Resources.GroupsView_GroupKind_ComponentClass);
                        break;
                    default:
                        groupType = new GroupType(GroupKind.Undefined, Resources.GroupsView_GroupKind_Undefined);
                        break;
                }

                // Registered before returning, so later calls for this kind find it.
                document.AvailableGroupTypes.Add(groupType);

                return groupType;
            }

            return groupType;
        }

        /// <summary>
        /// Selects the identity map for the group's kind, or null for kinds that are not
        /// synchronized.
        /// </summary>
        private Dictionary<string, IGroup> GetProjectGroupMapByKind(GroupKind newGroupKind, Dictionary<string, IGroup> documentGroupMap, Dictionary<string, IGroup> symbolGroupMap, Dictionary<string, IGroup> classGroupMap)
        {
            switch (newGroupKind)
            {
                case GroupKind.Document:
                    return documentGroupMap;
                case GroupKind.SheetSymbol:
                    return symbolGroupMap;
                case GroupKind.ComponentClass:
                    return classGroupMap;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Indexes every document group by Identity into the map for its kind. Groups of other
        /// kinds are not indexed.
        /// </summary>
        private void FillGroupMapsByType(IVariantManagerDocument document, Dictionary<string, IGroup> documentIdentityToGroupMap,
            Dictionary<string, IGroup> sheetSymbolToGroupMap, Dictionary<string, IGroup> componentClassToGroupMap)
        {
            foreach (var group in document.AvailableGroupTypes.SelectMany(groupType => groupType.Groups))
            {
                switch (group.Kind)
                {
                    case GroupKind.Document:
                        // Add throws on a duplicate identity among Document groups.
                        documentIdentityToGroupMap.Add(group.Identity, group);
                        break;
                    case GroupKind.SheetSymbol:
                        // Sheet-symbol identities can repeat; only the first group is indexed, and
                        // FillChannels keeps the full list.
                        if (!sheetSymbolToGroupMap.ContainsKey(group.Identity))
                        {
                            sheetSymbolToGroupMap.Add(group.Identity, group);
                        }
                  
                        break;
                    case GroupKind.ComponentClass:
                        // Add throws on a duplicate identity among ComponentClass groups.
                        componentClassToGroupMap.Add(group.Identity, group);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds project groups of all three kinds from the project's current state, without
        /// touching the document. The result holds document groups first, then sheet-symbol groups,
        /// then class groups.
        /// </summary>
        private IList<IGroup> GetProjectGroups(IDocument flattened, IEnumerable<IDocument> documents, IList<IComponent> allComponents, Dictionary<string, List<IComponent>> documentsIdToComponentsMap)
        {           
            var result = new List<IGroup>();

            foreach (var doc in documents)
            {
                // Only schematics that own components get a Document group.
                if (documentsIdToComponentsMap.ContainsKey(doc.DM_DocumentID()))
                {
                    var docName = Path.GetFileNameWithoutExtension(doc.DM_FileName());
                    // Identity is the file name and Name is the file name without extension, e.g.
                    // "Power.SchDoc" and "Power". These are the same forms
                    // GetDocumentGroupComponents matches on.
                    var docGroup = new Group(doc.DM_FileName(), docName, GroupKind.Document);
                    foreach (var component in documentsIdToComponentsMap[doc.DM_DocumentID()])
                    {
                        var componentModel = VariantManagerRepository.GetComponentModel(component.DM_LogicalOwnerDocument(), component);
                        docGroup.AddComponent(new GroupComponent(componentModel));
                    }

                    result.Add(docGroup);
                }
            }

            // GetSheetSymbolGroups scans every sheet symbol of the flattened document, so it runs
            // once for the whole project.
            var sheetGroups = GetSheetSymbolGroups(flattened, documentsIdToComponentsMap);
            result.AddRange(sheetGroups);

            // Class groups are matched by physical designator against the full component list.
            var classGroups = GetComponentClassesGroups(flattened, allComponents);
            result.AddRange(classGroups);

            return result;
        }

        /// <summary>
        /// Builds one ComponentClass group per class with at least one member found among the
        /// components. Classes with no matching member produce no group.
        /// </summary>
        private IReadOnlyCollection<IGroup> GetComponentClassesGroups(IDocument sourceDoc, IList<IComponent> allComponents)
        {
            var result = new List<IGroup>();
            // Designators are matched case-insensitively; the first component for each designator
            // is kept.
            var componentMap = new Dictionary<string, IComponent>(StringComparer.OrdinalIgnoreCase);
            
            foreach (var component in allComponents)
            {
                var designator = component.DM_PhysicalDesignator();
                // Equivalent to the TryAdd in LoadGroups, keeping the same first-wins rule.
                if (!componentMap.ContainsKey(designator))
                {
                    componentMap.Add(designator, component);
                }
            }

            // The group is created on the first matching member, so empty classes never appear.
            // The name lookup is case-sensitive.
            var classNameToGroupMap = new Dictionary<string, Group>();
            for (int i = 0, j = sourceDoc.DM_ComponentClassCount(); i < j; i++)
            {
                var componentClass = sourceDoc.DM_ComponentClasses(i);
                var componentClassName = componentClass.DM_Name();
                for (int k = 0, l = componentClass.DM_MemberCount(); k < l; k++)
                {
                    var member = componentClass.DM_Members(k);
                    // Members without a matching component are ignored.
                    if (componentMap.ContainsKey(member))
                    {
                        // Identity and Name are both the class name.
                        if (!classNameToGroupMap.ContainsKey(componentClassName))
                        {
                            var newGroup = new Group(componentClassName, componentClassName, GroupKind.ComponentClass);
                            classNameToGroupMap.Add(componentClassName, newGroup);
                            result.Add(newGroup);
                        }

                        var classGroup = classNameToGroupMap[componentClassName];
                        var sourceComponent = componentMap[member];
                        var targetComponent = VariantManagerRepository.GetComponentModel(sourceComponent.DM_LogicalOwnerDocument(), sourceComponent);
                        // A fresh component model is built for every membership, so a component in
                        // two classes gets two separate models.
                        classGroup.AddComponent(new GroupComponent(targetComponent));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one SheetSymbol group per sheet symbol of the flattened document, holding the
        /// components of all its child sheets. Symbols without components still produce an empty
        /// group.
        /// </summary>
        private IReadOnlyCollection<IGroup> GetSheetSymbolGroups(IDocument sourceDoc, Dictionary<string, List<IComponent>> documentsIdToComponentsMap)
        {
            var result = new List<IGroup>();
            for (int i = 0, j = sourceDoc.DM_SheetSymbolCount(); i < j; i++)
            {
                var symbol = sourceDoc.DM_SheetSymbols(i);
                // Identity is the symbol's unique id and Name its physical designator, matching
                // how LoadGroups finds symbols.
                var symbolGroup = new Group(symbol.DM_UniqueId(), symbol.DM_PhysicalDesignator(), GroupKind.SheetSymbol);
                for (int k = 0, l = symbol.DM_ChildSheetCount(); k < l; k++)
                {
                    var child = symbol.DM_ChildSheet(k);
                    // Child sheets with no owned components have no map entry and add nothing.
                    if (documentsIdToComponentsMap.ContainsKey(child.DM_DocumentID()))
                    {
                        foreach (var c in documentsIdToComponentsMap[child.DM_DocumentID()])
                        {
                            var component = VariantManagerRepository.GetComponentModel(c.DM_LogicalOwnerDocument(), c);
                            symbolGroup.AddComponent(new GroupComponent(component));
                        }
                    }
                }

                // Added even when empty, unlike class groups.
                result.Add(symbolGroup);
            }

            return result;
        }
    }
}
