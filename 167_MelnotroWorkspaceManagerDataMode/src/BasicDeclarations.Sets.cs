/*
 * Declares fixed lookup sets and positional tables for the workspace data model, shared through
 * static readonly fields of the BasicDeclarations partial class. The HashSet fields give
 * membership tests over connection codes and workspace object ids. The typed set fields group
 * object ids, printer option sections and page setup results. The arrays turn a value into a
 * character, a string or a pin kind by its position; for instance, the pin kind table gives
 * eElectricPassive at position 3 and eElectricOutput at positions 7 and 8. All values are built
 * once by static initializers, in textual order, before a static field is first read.
 */
using System;
using System.Collections.Generic;
using RT_Workspace;
using WS_BasicDeclarations;

#pragma warning disable CS0436

namespace Melnotro.WorkspaceManager.DataModel {

    #region Global functions

    internal static partial class BasicDeclarations
    {

        #region Pins

        /// <summary>
        /// Static sets are shared by all callers and must not be changed at run time.
        /// </summary>
        public static readonly HashSet<TConnectionCode> DrivingSourceConnectionCodes = new()
        {
            TConnectionCode.eCC_PinOutput,
            TConnectionCode.eCC_PinIO,
            TConnectionCode.eCC_PortBidirectional,
            TConnectionCode.eCC_PortOutput,
            TConnectionCode.eCC_PinPower,
            TConnectionCode.eCC_SheetEntryInput,
            TConnectionCode.eCC_PinOpenEmitter,
            TConnectionCode.eCC_PinHiZ,
            TConnectionCode.eCC_PinOpenCollector,
            TConnectionCode.eCC_SheetEntryBidirectional
        };
        /// <summary>
        /// These are the passive codes used for membership tests; eCC_SheetEntryBidirectional is in
        /// this set and also in DrivingSourceConnectionCodes, so a test against either set accepts
        /// it.
        /// </summary>
        public static readonly HashSet<TConnectionCode> PassiveConnectionCodes = new()
        {
            TConnectionCode.eCC_PinPassive,
            TConnectionCode.eCC_PortInput,
            TConnectionCode.eCC_SheetEntryBidirectional,
            TConnectionCode.eCC_SheetEntryOutput,
            TConnectionCode.eCC_SheetEntryUnspecified,
            TConnectionCode.eCC_PortUnspecified
        };


        #endregion

        #region Workspace Manager

        #region ResolveProjectFocus

        /// <summary>
        /// Schematic documents, devices, sheet symbols, pins and parts, given as a typed set rather
        /// than a HashSet.
        /// </summary>
        public static readonly TWorkspaceObjectIdSet AllNetItems = new(
            TWorkspaceObjectId.eIdDocumentSCH,
            TWorkspaceObjectId.wmDevice,
            TWorkspaceObjectId.eIdSheetSymbol,
            TWorkspaceObjectId.eIdPin,
            TWorkspaceObjectId.eIdPin,
            TWorkspaceObjectId.eIdPart
        );
        /// <summary>
        /// This relies on CreateWorkspaceObjectIdSetFromTo and on the enum order between Begin and
        /// End. New ids placed outside that range are left out.
        /// </summary>
        public static readonly TWorkspaceObjectIdSet AllObjectIDs = CreateWorkspaceObjectIdSetFromTo(TWorkspaceObjectId.eIdAbstractObject, TWorkspaceObjectId.eFakeDevice);
        /// <summary>
        /// readonly fixes only the field reference; Add, Remove or Clear on these HashSets would
        /// still change them for every caller.
        /// </summary>
        public static readonly HashSet<TWorkspaceObjectId> SheetSymbolWorkspaceObjects = new()
        {
            TWorkspaceObjectId.eIdPin,
            TWorkspaceObjectId.eIdPort,
            TWorkspaceObjectId.eIdPin,
            TWorkspaceObjectId.eIdSheetSymbol
        };
        /// <summary>
        /// A membership set of the object kinds listed, including external objects and ports, which
        /// AllNetItems does not hold.
        /// </summary>
        public static readonly HashSet<TWorkspaceObjectId> SignalHarnessProjectSet = new()
        {
            TWorkspaceObjectId.wmDevice,
            TWorkspaceObjectId.eIdPin,
            TWorkspaceObjectId.eIdPort,
            TWorkspaceObjectId.eIdExternalObject,
            TWorkspaceObjectId.eIdPin,
            TWorkspaceObjectId.eIdDocumentSCH,
            TWorkspaceObjectId.eIdSheetSymbol
        };

        #endregion

        #region Constants to handle documentation markup

        /// <summary>
        /// These arrays are indexed by position, so their order must match the order of the values
        /// they encode.
        /// </summary>
        public static readonly char[] ErrorLevelChars = { 'W', 'E', 'F' };
        /// <summary>
        /// Each scope value is turned into text by indexing with its position, so a value at
        /// position 2 gives "Soft", and a value past the end throws IndexOutOfRangeException.
        /// </summary>
        public static readonly string[] DocAnnotationScopeStrings = { "DDE", "Free"  , "Soft", "Hard" };
        /// <summary>
        /// There are two entries, so only positions 0 and 1 are valid indexes.
        /// </summary>
        public static readonly string[] DocAutoNetClassScopeStrings = { "Active", "Single" };

        #endregion


        #endregion Workspace Manager

        /// <summary>
        /// The widest object kind set here: it adds ports, sheet entries and external objects to
        /// the kinds in AllNetItems.
        /// </summary>
        public static readonly HashSet<TWorkspaceObjectId> AllProjectSet =  new()
        {
            TWorkspaceObjectId.wmDevice,
            TWorkspaceObjectId.eIdDocumentSCH,
            TWorkspaceObjectId.eIdSheetSymbol,
            TWorkspaceObjectId.eIdPin,
            TWorkspaceObjectId.eIdPort,
            TWorkspaceObjectId.eIdPin,
            TWorkspaceObjectId.eIdPart,
            TWorkspaceObjectId.eIdPort,
            TWorkspaceObjectId.eIdSheetEntry,
            TWorkspaceObjectId.eIdExternalObject,
            TWorkspaceObjectId.eIdSheetEntry
        };

        /// <summary>
        /// Port and sheet entry codes together, so a test against this set accepts a sheet entry as
        /// well as a port.
        /// </summary>
        public static readonly HashSet<TConnectionCode> ConnectionCodesPort = new()
        {
            TConnectionCode.eCC_PortBidirectional,
            TConnectionCode.eCC_PortInput,
            TConnectionCode.eCC_PortOutput,
            TConnectionCode.eCC_PortUnspecified,
            TConnectionCode.eCC_SheetEntryInput,
            TConnectionCode.eCC_SheetEntryOutput,
            TConnectionCode.eCC_SheetEntryBidirectional,
            TConnectionCode.eCC_SheetEntryUnspecified,
            TConnectionCode.eCC_SheetEntryBidirectional,
            TConnectionCode.eCC_SheetEntryUnspecified
        };

        /// <summary>
        /// Holds only eCC_SheetEntryBidirectional; the input, output and unspecified sheet entry
        /// codes fail a test against it.
        /// </summary>
        public static readonly HashSet<TConnectionCode> ConnectionCodesSheetEntry = new()
        {
            TConnectionCode.eCC_SheetEntryBidirectional
        };
        /// <summary>
        /// All eight pin codes, including passive and input, which DrivingSourceConnectionCodes
        /// leaves out.
        /// </summary>
        public static readonly HashSet<TConnectionCode> ConnectionCodesPin = new()
        {
            TConnectionCode.eCC_PinOutput,
            TConnectionCode.eCC_PinIO,
            TConnectionCode.eCC_PinHiZ,
            TConnectionCode.eCC_PinPassive,
            TConnectionCode.eCC_PinInput,
            TConnectionCode.eCC_PinOpenCollector,
            TConnectionCode.eCC_PinPower,
            TConnectionCode.eCC_PinOpenEmitter
        };

        /// <summary>
        /// Positional lookup table of 10 entries. Each index must match the source enum value's
        /// position, so reordering it silently changes pin kinds.
        /// </summary>
        public static readonly TPinElectrical[] ConvertPortIOPinElectrical = new TPinElectrical[]
        {
            TPinElectrical.eElectricIO,
            TPinElectrical.eElectricInput,
            TPinElectrical.eElectricOutput,
            TPinElectrical.eElectricPassive,
            TPinElectrical.eElectricInput,
            TPinElectrical.eElectricOutput,
            TPinElectrical.eElectricIO,
            TPinElectrical.eElectricOutput,
            TPinElectrical.eElectricOutput,
            TPinElectrical.eElectricIO
        };

        /// <summary>
        /// These are the four sections without ReleaseManagement. This field must stay declared
        /// above AllPrinterOptionSectionsAndRelease, whose initializer reads it, because static
        /// initializers run in textual order and a later declaration would still hold its default
        /// value there.
        /// </summary>
        public static readonly TPrinterOptionSectionSet AllPrinterOptionSections = new(
            TPrinterOptionSection.ePrinterOption_What,
            TPrinterOptionSection.ePrinterOption_Range,
            TPrinterOptionSection.ePrinterOption_Copies,
            TPrinterOptionSection.ePrinterOption_JobOptions
        );

        /// <summary>
        /// This is the four sections above plus ReleaseManagement.
        /// </summary>
        public static readonly TPrinterOptionSectionSet AllPrinterOptionSectionsAndRelease = AllPrinterOptionSections + new TPrinterOptionSectionSet(
            TPrinterOptionSection.ePrinterOption_ReleaseManagement
        );

        public static readonly TPageSetupResultSet PageSetupAllButtons =new(
            TPageSetupResult.ePageSetup_OK,
            TPageSetupResult.ePageSetup_Cancel,
            TPageSetupResult.ePageSetup_SetupPrinter,
            TPageSetupResult.ePageSetup_Print,
            TPageSetupResult.ePageSetup_Preview,
            TPageSetupResult.ePageSetup_Advanced
        );
    }

    #endregion
}
