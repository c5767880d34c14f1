/*
 * Base for checks that report harness items sitting on one connection type, which the subclass
 * passes in. Visit overloads cover ports, the entries of a sheet symbol, and a harness connector's
 * output. Each looks up the connection type of the item's pin and compares it with the stored
 * type. On a match it asks the subclass's CreateViolation for the violation object.
 */
using Melnotro.Sch.Validation.CheckEngine;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    public abstract class HarnessItemOnNetCheck : SchematicViolationCheck
    {
        private readonly Core.Design.ConnectionType connectionType;

        protected abstract Violations.SchViolation CreateViolation(Core.Design.CoreObject obj);

        protected HarnessItemOnNetCheck(RT_Workspace.TErrorKind[] errorKinds, Core.Design.ConnectionType connectionType)
            : base(errorKinds)
        {
            this.connectionType = connectionType;
        }

        public override void Visit(Core.Design.Port port)
        {
            // Ports with no harness type, or whose signal text is a bus signals label, are not
            // harness items on a plain net and are skipped.
            if (string.IsNullOrEmpty(port.GetHarnessType()) || port.Signals.Value.IsBusSignalsLabel())
                return;

            // Either of the port's two pins landing on the type is enough. A port whose pins match
            // reports once, not twice.
            if (GetConnectionType(port.GetPin1()) == connectionType || GetConnectionType(port.GetPin2()) == connectionType)
            {
                AddViolation(CreateViolation(port),
                    Suppression.GetNoErcsCollectiveInfo(port)
                );
            }
        }

        public override void Visit(Core.Design.SheetSymbol sheetSymbol)
        {
            foreach (Core.Design.SheetEntry sheetEntry in sheetSymbol.GetSheetEntries())
            {
                // Masked entries are skipped, along with the same harness-type and bus-label
                // exclusions used for ports.
                if (Schematic.IsMasked(sheetEntry) || string.IsNullOrEmpty(sheetEntry.GetHarnessType()) ||
                    sheetEntry.Signals.Value.IsBusSignalsLabel())
                    continue;

                if (GetConnectionType(sheetEntry) == connectionType)
                {
                    AddViolation(CreateViolation(sheetEntry), Suppression.GetNoErcsCollectiveInfo(sheetEntry));
                }
            }
        }

        public override void Visit(Core.Design.HarnessConnector harnessConnector)
        {
            Core.Design.HarnessConnectorOutput output = harnessConnector.GetHarnessConnectorOutput();

            if (GetConnectionType(output) == connectionType)
            {
                // The violation points at the output pin, but suppression is read from the owning
                // connector.
                AddViolation(CreateViolation(output),
                    Suppression.GetNoErcsCollectiveInfo(harnessConnector)
                );
            }
        }

        private Core.Design.ConnectionType GetConnectionType(Core.Design.PinBase pin)
        {
            var link = Schematic.GetObject<Core.Design.Connection>(pin.GetConnectionId());
            // A pin whose connection id resolves to no Connection yields eNoObject. That value
            // never equals eNet or eBus, so the wire and bus subclasses do not report such a pin.
            return link?.GetConnectionType() ?? Core.Design.ConnectionType.eNoObject;
        }
    }
}
