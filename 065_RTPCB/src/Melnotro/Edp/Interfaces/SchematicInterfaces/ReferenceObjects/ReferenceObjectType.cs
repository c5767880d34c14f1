/*
 * Reference object kinds with explicit numbers 0 to 22; None is 0 and the default. Because each
 * value is written out, lines can be reordered without renumbering. A new member, however, needs a
 * number not yet used, such as 23.
 */
namespace Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects
{
    public enum ReferenceObjectType
    {
        None              = 0,
        // Schematic Interfaces
        SchematicNet      = 1,
        SchematicPart     = 2,
        // Harness Interfaces
        HarnessWire       = 3,
        HarnessPart       = 4,
        Bundle            = 5,
        Cable             = 6,
        LayoutLabel       = 7,
        Splice            = 8,
        InlineSplice      = 9,
        Covering          = 10,
        NoConnect         = 11,
        ConnectionPoint   = 12,
        Shield            = 13,
        Twist             = 14,
        Part = 15,
        ConnNet = 16,
        ConnNetLayout = 17,
        HarnessLayoutCovering = 18,
        NetCable = 19,
        NosConnectHarness = 20,
        Pin = 21,
        BusEntry = 22
    }
}
