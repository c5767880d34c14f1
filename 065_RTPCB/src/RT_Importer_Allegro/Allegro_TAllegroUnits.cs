using System.Runtime.CompilerServices;

namespace RT_Importer_Allegro
{
    /// <summary> Units of type an Allegro design can be set to. </summary>
    public enum TAllegroUnits : byte
    {
        /// <summary>
        /// Values are implicit byte ordinals from 0, so reordering members changes the stored and
        /// marshalled values.
        /// </summary>
        eUserUnitsMils,

        eUserUnitsInch,

        eUserUnitsMicrons,

        eUserUnitsMM,

        eUserUnitsCM,

        /// <summary>
        /// Ohm and NS are not length units, so a length conversion must not treat them as one.
        /// </summary>
        eUserUnitsOhm,

        eUserUnitsNS,
        eMicroInches,
        eDxfDefined,
    }     // TAllegroUnits

    /// <summary>
    /// Last must track the final member, or range checks will reject newly added units.
    /// </summary>
    public static class TAllegroUnitsConsts
    {
        public const TAllegroUnits First = TAllegroUnits.eUserUnitsMils;

        public const TAllegroUnits Last = TAllegroUnits.eDxfDefined;
    } // TAllegroUnitsConsts
}
