/*
 * Exposes one pin configuration of an electronics system design key component as an
 * IPinConfiguration: a pin designator, a list of function names and a symbolic name, owned by an
 * electronics system design document adapter and given a Layer3Id from Layer3Id.Create. Values are
 * stored as given and returned unchanged.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign
{
    [DebuggerDisplay("ESD Pin Configuration Adapter {DM_PinDesignator()}")]
    public class ElectronicsSystemDesignPinConfigurationAdapter : BaseAdapter, IPinConfiguration
    {
        public string PinDesignator { get; }
        public IReadOnlyList<string> Functions { get; }
        public string SymbolicName { get; }
        public ElectronicsSystemDesignDocumentAdapter OwnerDocumentAdapter { get; }

        public ElectronicsSystemDesignPinConfigurationAdapter(string pinDesignator, IReadOnlyList<string> functions, string symbolicName, ElectronicsSystemDesignDocumentAdapter ownerDocumentAdapter) : base (Layer3Id.Create())
        {
            PinDesignator = pinDesignator;
            Functions = functions;
            SymbolicName = symbolicName;
            OwnerDocumentAdapter = ownerDocumentAdapter;
        }

        internal override IDMObjectType ObjectType() => IDMObjectType.ePin;

        /// <summary>
        /// Ties under the base adapter comparison are broken by an alphanumeric comparison of pin
        /// designators.
        /// </summary>
        public static int Compare(ElectronicsSystemDesignPinConfigurationAdapter pinConfiguration1, ElectronicsSystemDesignPinConfigurationAdapter pinConfiguration2)
        {
            var compareById = BaseAdapter.Compare(pinConfiguration1, pinConfiguration2);

            if (compareById != 0)
                return compareById;

            return AlphaNumericComparatorFast.CompareStr(pinConfiguration1.DM_PinDesignator(), pinConfiguration2.DM_PinDesignator());
        }

        /// <summary>
        /// Joins the functions with commas after the designator, e.g. designator A1 with functions
        /// GPIO and UART_TX gives "Pin Configuration A1:GPIO,UART_TX"; an empty function list
        /// leaves nothing after the colon.
        /// </summary>
        public override string DM_LongDescriptorString() => $"Pin Configuration {PinDesignator}:{string.Join(",", Functions)}";
        public override IDocument DM_OwnerDocument() => OwnerDocumentAdapter;
        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eEsdPinConfiguration;
        public string DM_PinDesignator() => PinDesignator;
        public int DM_FunctionsCount() => Functions.Count;
        /// <summary>
        /// Index goes straight to the function list; valid indexes run from zero to
        /// DM_FunctionsCount minus one.
        /// </summary>
        public string DM_Function(int index) => Functions[index];
        public string DM_SymbolicName() => SymbolicName;
    }
}
