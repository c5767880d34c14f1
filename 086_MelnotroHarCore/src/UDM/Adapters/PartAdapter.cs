/*
 * Adapts a harness component into a document model part. Almost every designator variant,
 * footprint, library identity and location query reads straight from the wrapped
 * HarnessComponentBase. Pins come from the PinAdapters list the caller supplies. Parameters are
 * collected from the component, evaluated against the owning document, project and project options
 * with two dynamic values added, and then wrapped. Implementations are wrapped in order of model
 * name and then model type. GetAssociatedParts builds new pinless PartAdapters for associated
 * components, optionally including parts reached through the pins.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.Utils;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.AdaptersHelpers;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;

using RT_Library;
using RT_SchDataModel;
using RT_Workspace;

using Rt_Schematic;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class PartAdapter : PartAdapterBase
    {
        /// <summary>
        /// DM_Pins(index) and DM_PinCount use this list directly, so its order and length define
        /// the part's pins.
        /// </summary>
        public IReadOnlyList<PinAdapter> PinAdapters { get; }

        /// <summary>
        /// Display text and cross-probe text are both just the component designator.
        /// </summary>
        public override string DisplayText => ComponentBase.Designator;

        public override string CrossProbe => ComponentBase.Designator;

        private HarnessComponentBase ComponentBase { get; }

        /// <summary>
        /// Kept for parameter evaluation and passed on to the associated part adapters that
        /// GetAssociatedParts creates.
        /// </summary>
        private IHarnessProject Project { get; }

        private IHarnessProjectOptions ProjectOptions { get; }

        /// <summary>
        /// Collects and creates Harness Part adapters for all associated components, even from Cavities.
        /// </summary>
        public IEnumerable<IPart> GetAssociatedParts(bool includeCavities)
        {
            // The component's own associated parts come first. With includeCavities, parts
            // associated through each pin adapter are appended after them, and duplicates are not
            // removed.
            var associatedParts = ComponentBase.HarnessAssociatedParts.AsEnumerable();
            if (includeCavities)
            {
                associatedParts = associatedParts.Concat(PinAdapters.SelectMany(p => p.GetAssociatedParts()));
            }
            foreach (var associatedPart in associatedParts)
            {
                // An entry is skipped when its component is not a HarnessComponentBase or when its
                // data object has a null or empty symbol revision GUID.
                var associatedComponent = associatedPart.GetComponent() as HarnessComponentBase;
                if (associatedComponent is not null && !string.IsNullOrEmpty(associatedComponent.DataObject.GetSymbolRevisionGUID()))
                {
                    // Each result gets a fresh Guid and no pins. The method is an iterator, so
                    // each enumeration builds a new set of adapters.
                    var adapter = new PartAdapter(System.Guid.NewGuid(), associatedComponent, AdapterUtils.EmptyPinAdapters, OwnerDocument as DocumentAdapter, Project, ProjectOptions);
                    yield return adapter;
                }
            }
        }

        public PartAdapter(System.Guid id, HarnessComponentBase componentBase, IReadOnlyList<PinAdapter> pinAdapters, DocumentAdapter? ownerDocument,
            IHarnessProject project, IHarnessProjectOptions projectOptions) : base(id, componentBase.Id, ownerDocument!)
        {
            ComponentBase = componentBase;
            PinAdapters = pinAdapters;
            Project = project;
            ProjectOptions = projectOptions;
        }

        protected override IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters()
        {
            var parameters = ComponentBase.GetParametersFromComponent(TObjectId.eHarnessComponent);
            // Extra values available during evaluation: CurrentFootprint is the component's
            // footprint, and VariantName is always "[No Variations]".
            Dictionary<string, string> dynamicParameters = new()
            {
                {"CurrentFootprint", ComponentBase.Footprint },
                {"VariantName", "[No Variations]" }
            };
            // Evaluation runs before Build, so the wrapped adapters carry the evaluated values for
            // this document and project.
            parameters.EvaluateParameterValues((OwnerDocument as DocumentAdapter)?.Document!, Project, ProjectOptions, dynamicParameters);
            return ParameterInfoAdaptersBuilder.Build(parameters, this);
        }

        protected override IReadOnlyList<ImplementationAdapter> CollectImplementationAdapters()
        {
            var resultAdapters = new List<ImplementationAdapter>();
            // Sorted by ModelName first and by ModelType for equal names, both with
            // AlphaNumericComparatorFast, so the order does not depend on how the component stores
            // its implementations.
            foreach (var componentImpl in ComponentBase.Implementations.OrderBy(componentImpl => componentImpl.ModelName, AlphaNumericComparatorFast.Instance).ThenBy(componentImpl => componentImpl.ModelType, AlphaNumericComparatorFast.Instance))
            {
                // Each implementation adapter gets a fresh Guid and this part as its owner.
                resultAdapters.Add(new ImplementationAdapter(System.Guid.NewGuid(), componentImpl, this));
            }
            return resultAdapters;
        }

        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdPart;

        // Used for sorting document model objects in Project. As well as to display different Parts in Variants. Cannot be empty!
        public override string DM_ShortDescriptorString() => DM_FullPhysicalDesignatorForDisplay();

        /// <summary>
        /// Both the full physical designator and the logical designator resolve to
        /// ComponentBase.Designator, so the descriptor repeats the same designator.
        /// </summary>
        public override string DM_LongDescriptorString() =>
            ObjectsDescriptorsUtils.GetPartDescriptor(DM_FullPhysicalDesignator(), DM_LogicalDesignator());

        public override string DM_FullPhysicalDesignatorForDisplay() => ComponentBase.Designator;

        public override IDocument DM_OwnerDocument() => OwnerDocument;

        public override int DM_LocationX() => ComponentBase.Location.X;

        public override int DM_LocationY() => ComponentBase.Location.Y;

        public override ISchDataObject GetSourceObject() => ComponentBase.DataObject;

        public override INetItem DM_Pins(int index) => PinAdapters[index];

        public override int DM_PinCount() => PinAdapters.Count;

        public override int DM_DesignatorLocationX() => ComponentBase.DesignatorLocation.X;

        public override int DM_DesignatorLocationY() => ComponentBase.DesignatorLocation.Y;

        public override string DM_Footprint() => ComponentBase.Footprint;

        public override string DM_Comment() => ComponentBase.Comment;

        public override string DM_PhysicalDesignator() => ComponentBase.Designator;

        public override string DM_FullPhysicalDesignator() => ComponentBase.Designator;

        public override string DM_FullLogicalDesignator() => ComponentBase.Designator;

        public override string DM_FullLogicalDesignatorForDisplay() => ComponentBase.Designator;

        public override string DM_LogicalDesignator() => ComponentBase.Designator;

        public override string DM_UniqueIdName() => ComponentBase.GetUniqueId();

        public override string DM_SourceLibraryName() => ComponentBase.SourceLibraryName;

        public override string DM_Description() => ComponentBase.ComponentDescription;

        /// <summary>
        /// The part id, part count and lock state all come from the component, unlike a no-connect,
        /// which fixes them at 1 and locked.
        /// </summary>
        public override int DM_PartID() => ComponentBase.CurrentPartId;

        public override int DM_MaxPartCount() => ComponentBase.GetPartsCount();

        public override bool DM_PartIdLocked() => ComponentBase.PartIdLocked;

        public override TComponentKind DM_ComponentKind() => ComponentBase.ComponentKind;

        public override int DM_AllPinCount() => ComponentBase.AllPinCount;

        /// <summary>
        /// The kind is derived from UseLibraryName, SourceLibraryName and VaultGUID.
        /// DM_LibraryIdentifier then combines it with the database table name only when
        /// UseDBTableName is true and with an empty string otherwise.
        /// </summary>
        public override TLibIdentifierKind DM_LibIdentifierKind() =>
            PartAdapterHelper.GetLibIdentifierKind(
                ComponentBase.UseLibraryName, ComponentBase.SourceLibraryName, ComponentBase.VaultGUID);

        public override string DM_LibraryIdentifier() =>
            RtLibraryExt.CalculateLibraryIdentifier(DM_LibIdentifierKind(), ComponentBase.SourceLibraryName,
                ComponentBase.UseDBTableName ? ComponentBase.DatabaseTableName : string.Empty, ComponentBase.VaultGUID);

        public override string DM_DesignItemID() => ComponentBase.DesignItemId;

        public override string DM_SymbolReference() => ComponentBase.LibReference;

        public override bool DM_UseLibraryName() => ComponentBase.UseLibraryName;

        public override bool DM_UseDBTableName() => ComponentBase.UseDBTableName;

        public override string DM_VaultGUID() => ComponentBase.VaultGUID;

        public override string DM_ItemGUID() => ComponentBase.ItemGUID;

        public override string DM_RevisionGUID() => ComponentBase.RevisionGUID;

        public override bool DM_IsGenericComponent() => ComponentBase.IsGenericComponent;

        /// <summary>
        /// Unlike the read accessors, this writes through to the component's data object.
        /// </summary>
        public override void SetPartIdLocked(bool value) => ComponentBase.DataObject!.SetPartIdLocked(value);

        /// <summary>
        /// Orders parts by ObjectId difference; for example, ids 12 and 7 give 5, so the first part
        /// sorts after the second. Any object that is not a PartAdapter returns 1.
        /// </summary>
        protected override int Compare(DMObjectAdapter obj)
        {
            if (obj is not PartAdapter it)
                return 1;
            return ComponentBase.ObjectId - it.ComponentBase.ObjectId;
        }

        protected override string GetDesignator() => DM_LogicalDesignator();

        protected override Point GetLocation() => ComponentBase.Location;
    }
}
