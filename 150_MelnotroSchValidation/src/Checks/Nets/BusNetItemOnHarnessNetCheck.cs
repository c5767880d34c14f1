/*
 * Flags net labels, ports and unmasked sheet entries that carry a bus-signals label and connect to
 * a signal harness. Each visit method gets the object's connection id and passes it, with the
 * object's signals, to Check. Check adds a violation only when the signals form a bus label and
 * the id resolves to a SignalHarness in the current schematic.
 */
using Melnotro.Sch.Base.Design;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;
using System.Linq;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    [CheckInfo(TErrorKind.TE_BUS_ITEM_ON_HARNESS)]
    public class BusNetItemOnHarnessNetCheck(): SchematicViolationCheck(TErrorKind.TE_BUS_ITEM_ON_HARNESS)
    {      
        public override void Visit(NetLabel netLabel)
        {
            // Only the label's first connection id is tested.
            Check(netLabel, netLabel.Signals.Value, netLabel.GetConnectionsIds().FirstOrDefault());
        }

        public override void Visit(Port port)
        {
            // The two pins of a port are checked separately, so a port whose two pins both reach a
            // harness produces two violations.
            Check(port, port.Signals.Value, port.GetPin1().GetConnectionId());
            Check(port, port.Signals.Value, port.GetPin2().GetConnectionId());
        }

        public override void Visit(SheetSymbol sheetSymbol)
        {
            foreach (SheetEntry sheetEntry in sheetSymbol.GetSheetEntries())
            {
                if (Schematic.IsMasked(sheetEntry))
                {
                    continue;
                }

                Check(sheetEntry, sheetEntry.Signals.Value, sheetEntry.GetConnectionId());
            }
        }

        private void Check(CoreObject obj, BusSignals signals, Layer2Id connectionId)
        {
            if (!signals.IsBusSignalsLabel() || Schematic.GetObject<SignalHarness>(connectionId) is null)
            {
                return;
            }

            AddViolation(new BusNetItemOnHarnessNet(TErrorKind.TE_BUS_ITEM_ON_HARNESS, obj), Suppression.GetNoErcsCollectiveInfo(obj));
        }
    }
}
