/*
 * The central data and command contract behind a variant document. Initialize takes a source
 * project and a server document, and the Get calls read a document's group types, groups,
 * variants, components and project parameters. Edits to groups, options, variants, parameters and
 * per-variant part choices go through this contract. Output leaves through SaveToProject,
 * SaveToFile, the text savers and the reports. LoadData, GetGroupTypes, GetComponents and
 * UpdateState return tasks, and the rest run synchronously. A separate set of calls records, reads
 * and resolves component variation differences.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.VariantManager.Contracts.Arguments;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.LibraryComponent;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Loading;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Reporting;
using Melnotro.VariantManager.Contracts.Integration;

namespace Melnotro.VariantManager.Contracts.Repositories
{
    public interface IVariantManagerRepository
    {
        /// <summary>
        /// Both arguments are typed as object, so this contract does not fix their types.
        /// </summary>
        void Initialize(object sourceProject, object sourceServerDoc);

        /// <summary>
        /// These five properties expose ready-made values for the alternate, not-fitted and fitted
        /// part states, plus the fitted and custom options.
        /// </summary>
        IVariantValue AlternateVariantValue { get; }

        IVariantValue NotFittedVariantValue { get; }

        IVariantValue FittedVariantValue { get; }

        IOption FittedOption { get; }

        IOption CustomOption { get; }

        /// <summary>
        /// A Task gives no results until it completes, so callers await it before reading the
        /// document or the returned collections.
        /// </summary>
        Task LoadData(IVariantManagerDocument document);

        Task<IReadOnlyCollection<IGroupType>> GetGroupTypes(IVariantManagerDocument document);

        IReadOnlyCollection<IGroup> GetGroups(IVariantManagerDocument document);

        IReadOnlyCollection<IVariant> GetVariants(IVariantManagerDocument document);

        Task<IReadOnlyCollection<IVariantComponent>> GetComponents(IVariantManagerDocument document);

        /// <summary>
        /// Rename and delete return a bool for success; AddGroup takes a group and returns an
        /// IGroup.
        /// </summary>
        bool RenameGroup(IVariantManagerDocument document, IGroup group, string newName);

        bool DeleteGroup(IVariantManagerDocument document, IGroup group);

        IGroup AddGroup(IVariantManagerDocument document, IGroup group);

        /// <summary>
        /// Option calls take the group but no document, so names are handled within that group.
        /// </summary>
        bool RenameOption(IGroup group, IOption option, string newName);
        
        IGroup GetGroupByName(IVariantManagerDocument document, string value);
        
        /// <summary>
        /// GroupVariationKind gives the same value several names: Or, Predefined and Alternate
        /// equal Option, and NotSpecified equals Fitted.
        /// </summary>
        IOption AddOption(IGroup groupModel, string name, GroupVariationKind variationKind);

        IOption GetOptionByName(IGroup group, string value);

        bool DeleteOption(IGroup groupModel, IOption option);

        IReadOnlyCollection<IOption> GetPredefinedOptions();

        IReadOnlyCollection<IVariantValue> GetPartsOptions();
        
        /// <summary>
        /// This pair is keyed by group component and option and deals in IVariantValue, the same
        /// key and value types as IGroupComponent.OptionToVariantPartMapping.
        /// </summary>
        void SetOptionVariantForComponent(IGroupComponent component, IOption option, IVariantValue value);

        IVariantValue GetOptionVariantForComponent(IGroupComponent component, IOption option);

        void NavigateToComponent(IComponent component);

        void NavigateToExplorer(IComponent component);

        /// <summary>
        /// checkPinCompatibility defaults to true, so a caller has to pass false to switch it off;
        /// ClonePart takes the same two inputs and has no such switch.
        /// </summary>
        IVariantValue ReplacePart(IComponent sourceComponent, IVariantValue variantValue, bool checkPinCompatibility = true);

        IVariantValue ClonePart(IComponent sourceComponent, IVariantValue variantValue);

        IVariant GetVariantByName(IVariantManagerDocument document, string value);

        bool DeleteVariant(IVariantManagerDocument document, IVariant variant);

        bool RenameVariant(IVariant variant, string value);

        IVariant AddVariant(IVariantManagerDocument document, string value);

        IVariant CloneVariant(IVariantManagerDocument document, IVariant sourceVariant, string newName);

        /// <summary>
        /// The comparer is typed over object, not IGroup.
        /// </summary>
        IComparer<object> GetGroupComparer();

        /// <summary>
        /// Takes the same component, variant and value triple that
        /// IVariantComponent.VariantToPartMapping relates.
        /// </summary>
        void SetVariantForComponent(IVariantComponent component, IVariant variant, IVariantValue value);

        Task UpdateState(IVariantManagerDocument document);

        bool ShowDrawingStyles();

        /// <summary>
        /// showOnlyVaried narrows the report for the variants passed in.
        /// </summary>
        void ShowReport(IVariantManagerDocument document, IReadOnlyCollection<IVariant> variants, bool showOnlyVaried);

        IReadOnlyCollection<IParameter> GetProjectParameters(IVariantManagerDocument variantManagerDocument);

        /// <summary>
        /// Both text savers take SaveVariantArg entries and variant names as separate arrays.
        /// </summary>
        void SaveComponentsToTxt(SaveVariantArg[] variantArgs, string[] variantNames);

        void SaveParametersToTxt(SaveVariantArg[] variantArgs, string[] variantNames);

        bool HasComponentVariations(IVariantManagerDocument document, IVariant variant);

        IVariant GetOriginalBaseVariant(IVariantManagerDocument document);

        void ShowQuickReport(IQuickReportSource source);

        void RenameVariantParameter(IVariant variant, IParameter parameter, string newName);

        /// <summary>
        /// An overload: this form takes only the parameter and a value of type object, while the
        /// form below also takes the original parameter and a variant value.
        /// </summary>
        void SetParameterValue(IParameter parameter, object value);

        IParameter AddVariantParameter(IVariantManagerDocument document, IVariant variant);

        void DeleteVariantParameters(IVariantManagerDocument document, IVariant variant, IParameter[] parameters);

        /// <summary>
        /// parameter is passed by ref, so the caller's variable may be replaced by another
        /// instance.
        /// </summary>
        void SetParameterValue(IParameter originalParameter, IVariantValue variantValue, ref IParameter parameter, object value);

        void SaveToProject(IVariantManagerDocument document);

        /// <summary>
        /// Writes the document's variants to the file: a row a component with the part it takes in
        /// each variant, as SaveComponentsToTxt writes its table.
        /// </summary>
        void SaveToFile(IVariantManagerDocument document, string fileName);

        /// <summary>
        /// WasDataModifiedOnImport is a separate flag about the import.
        /// </summary>
        IGroupSelectedOptionMap ImportFromProject(IVariantManagerDocument document);

        bool WasDataModifiedOnImport { get; }
        
        IVariantValue CreateAlternateFittedPart(IVariantComponent component, IVariant variant);

        IParameter GetParameterByName(IVariantValue variantValue, string parameterName);

        HashSet<string> GetParameterEntities(IComponent component, IParameter parameter);

        void ShowProperties(bool forceFocus);
        
        void SetOptionForVariantComponent(IVariantComponent component, IVariant variant, IOption option);

        void SetOverwriteSchematicSymbolForVariant(IVariant variant, bool value);

        void SetOverwritePcbFootprintForVariant(IVariant variant, bool value);

        void SetAllowForFabricationOutputsForVariant(IVariant variant, bool value);

        void SetAllowForPasteMaskForVariant(IVariant variant, bool value);

        bool GetIsPasteMaskForVariantsAvailable();

        void ReportAnalytic(IVariantManagerDocument document);

        /// <summary>
        /// Takes the repository to use as an argument as well as the parameter and its original.
        /// </summary>
        IComponentParameter CreateComponentParameter(IVariantManagerRepository repository, IVariantComponent component, IVariant sourceVariant, IVariantValue variantValue, IParameter parameter, IParameter originalParameter);

        /// <summary>
        /// The returned info can go to GetParametersFromComponentInfo, which yields a dictionary of
        /// strings keyed by string.
        /// </summary>
        ILibraryComponentInfo ShowComponentSearch(IVariantComponent selectedComponent);

        Dictionary<string, string> GetParametersFromComponentInfo(ILibraryComponentInfo componentInfo);

        bool IsVariantsStatesChanged(IVariantManagerDocument document);

        /// <summary>
        /// None of the conflict calls takes a document, so the differences they add, read and
        /// resolve are held by the repository itself.
        /// </summary>
        bool HasComponentConflicts();

        IConflictedComponent GetComponentVariationDifference(IVariantComponent component);

        void AddComponentVariationDifference(IConflictedComponent componentConflict);

        void MarkDifferencesAsResolved();

        void SetComponentVariationDifferenceAsResolved(IConflictedComponent componentConflict);

        /// <summary>
        /// Paired with EndLoading; neither takes arguments, so the loading state they mark lives in
        /// the repository.
        /// </summary>
        void BeginLoading();
        
        void EndLoading();
    }
}
