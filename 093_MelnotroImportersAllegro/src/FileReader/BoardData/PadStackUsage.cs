/*
 * How a pad stack is used, from through pins and vias to holes, bond fingers and die pads, with
 * MicroVia and BBVia closing the list.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public enum PadStackUsage
    {
        None,
        ThruPin,
        Via,
        SMD,
        Fiducial,
        Slot,
        MechanicalHole,
        ToolingHole,
        MountingHole,
        BondFinger,
        DiePad,
        MicroVia,               //VIA_TYP_BUILD_UP
        BBVia                   // VIA_TYP_MICRO_BUILD_UP
    }
}
