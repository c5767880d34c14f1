using Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The sheet's reading that the reader's load and its spatial analysis test call and no file
    /// of the first commit held, made of the reader's own passes (ReadSheetObjects,
    /// AddSheetPartVariations, which nothing else calls): compile masks first, since they decide
    /// what the later passes leave out; then blankets, which the wires and harnesses read after
    /// them are covered with; then every other object the sheet holds and the wires and buses
    /// drawn inside components (only the components when only components are wanted); last the
    /// variations of the parts read.
    /// </summary>
    internal partial class ReaderSCH
    {
        private void ReadSheet(ISch_Sheet aSchSheet, bool aComponentsOnly)
        {
            ReadSheetObjects(aSchSheet, new TObjectSet(new[] { TObjectId.eCompileMask }), false);
            if (aComponentsOnly)
            {
                ReadSheetObjects(aSchSheet, new TObjectSet(new[] { TObjectId.eSchComponent }), true);
            }
            else
            {
                ReadSheetObjects(aSchSheet, new TObjectSet(new[] { TObjectId.eBlanket }), true);
                ReadSheetObjects(aSchSheet, new TObjectSet(new[]
                {
                    TObjectId.eWire, TObjectId.eBus, TObjectId.eSignalHarness, TObjectId.eSchComponent, TObjectId.eHarnessConnector,
                    TObjectId.eJunction, TObjectId.eOpenBusComponent, TObjectId.eOpenBusLink, TObjectId.eSheetSymbol, TObjectId.eSymbol,
                    TObjectId.eNetLabel, TObjectId.ePort, TObjectId.ePowerObject, TObjectId.eCrossSheetConnector, TObjectId.eParameter,
                    TObjectId.eTextFrame, TObjectId.eParameterSet, TObjectId.eNoERC, TObjectId.eProbe,
                }), true);
                ReadSheetObjects(aSchSheet, new TObjectSet(new[] { TObjectId.eSchComponent }), true, aReadWiresAndBusesOnly: true);
            }
            AddSheetPartVariations(aSchSheet, aComponentsOnly);
        }
    }
}
