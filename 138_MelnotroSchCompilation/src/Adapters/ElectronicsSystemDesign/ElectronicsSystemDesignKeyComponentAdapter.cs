/*
 * Exposes an electronics system design key component, described by its info record, through
 * IKeyComponent, with a fresh Layer3Id from Layer3Id.Create. The constructor copies the given pin
 * configurations into a new list sorted by a shared comparison, so DM_PinConfiguration indexes
 * follow that sorted order rather than the caller's. The unique id and family description are read
 * from the info record on each call, and the owner document and implementation are stored as given
 * and returned unchanged.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Abstract;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign
{
    /// <summary>
    /// The debugger shows the family description read from the info record.
    /// </summary>
    [DebuggerDisplay("ESD Key Component Adapter {DM_FamilyDescription()}")]
    public class ElectronicsSystemDesignKeyComponentAdapter : BaseAdapter, IKeyComponent
    {
        public ElectronicsSystemDesignKeyComponentInfo KeyComponentInfo { get; }
        public ElectronicsSystemDesignDocumentAdapter OwnerDocumentAdapter { get; }
        public IReadOnlyList<ElectronicsSystemDesignPinConfigurationAdapter> PinConfigurations { get; }
        public IKeyComponentImplementation Implementation { get; }

        public ElectronicsSystemDesignKeyComponentAdapter(
            ElectronicsSystemDesignKeyComponentInfo keyComponentInfo,
            ElectronicsSystemDesignDocumentAdapter ownerDocumentAdapter,
            IKeyComponentImplementation implementation,
            IEnumerable<ElectronicsSystemDesignPinConfigurationAdapter> pinConfigurations) : base(Layer3Id.Create())
        {
            KeyComponentInfo = keyComponentInfo;
            OwnerDocumentAdapter = ownerDocumentAdapter;
            Implementation = implementation;
            // Copying into a new list means that adding to or removing from the caller's sequence
            // later does not change this adapter, and sorting once here fixes the order for every
            // index lookup.
            var pinConfigurationsList = new List<ElectronicsSystemDesignPinConfigurationAdapter>(pinConfigurations);
            pinConfigurationsList.Sort(Comparisons.ElectronicsSystemDesignPinConfigurationAdapterComparison);
            PinConfigurations = pinConfigurationsList;
        }

        /// <summary>
        /// Key components are classed as ePart here, not with an object type of their own.
        /// </summary>
        internal override IDMObjectType ObjectType() => IDMObjectType.ePart;

        /// <summary>
        /// Uses the base adapter comparison first and falls back to an alphanumeric comparison of
        /// family descriptions only when that returns zero.
        /// </summary>
        public static int Compare(ElectronicsSystemDesignKeyComponentAdapter keyComponent1, ElectronicsSystemDesignKeyComponentAdapter keyComponent2)
        {
            var compareById = BaseAdapter.Compare(keyComponent1, keyComponent2);

            if (compareById != 0)
                return compareById;

            return AlphaNumericComparatorFast.CompareStr(keyComponent1.DM_FamilyDescription(), keyComponent2.DM_FamilyDescription());
        }

        /// <summary>
        /// The long form prefixes the family description, e.g. a description of MCU gives "Key
        /// Component MCU".
        /// </summary>
        public override string DM_LongDescriptorString() => $"Key Component {DM_FamilyDescription()}";
        public override IDocument DM_OwnerDocument() => OwnerDocumentAdapter;
        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eKeyComponent;
        public string DM_UniqueId() => KeyComponentInfo.UniqueId;
        public string DM_FamilyDescription() => KeyComponentInfo.FamilyDescription;
        public int DM_PinConfigurationsCount() => PinConfigurations.Count;
        /// <summary>
        /// Index goes straight to the sorted list; valid indexes run from zero to
        /// DM_PinConfigurationsCount minus one.
        /// </summary>
        public IPinConfiguration DM_PinConfiguration(int index) => PinConfigurations[index];
        public IKeyComponentImplementation DM_Implementation() => Implementation;
    }
}
