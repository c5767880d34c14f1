/*
 * Helpers for schematic parts. Two methods test whether a part or pin lies inside a blanket
 * region, two build the slot suffix shown for a sub-part of a multi-part component, and one
 * resolves a display mode's name. They keep no shared state, and the part-level slot overload
 * hands its work to the number-level one.
 */
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Interfaces.Objects;
using System;
using System.Linq;

namespace Melnotro.Sch.Core.Utils
{
    public static class PartUtils
    {
        #region Methods

        public static bool IsPartBasePartOfBlanket(this Design.PartBase part, Design.Blanket blanket)
        {
            // The part's own location is checked first, so its pins are only enumerated when that
            // point is inside the blanket.
            if (!blanket.IsPointPartOfBlanket(part.Location))
            {
                return false;
            }
            // All returns true for an empty sequence, so a part with no pins counts as inside once
            // its location is.
            return part.GetPinsBase(true).All(b => blanket.IsPointPartOfBlanket(b.Location));
        }

        public static bool IsPinBasePartOfBlanket(Design.PinBase pin, Design.Blanket blanket)
        {
            return blanket.IsPointPartOfBlanket(pin.Location);
        }

        public static string GetSlotId(Design.Part part, MultiPartNaming naming = MultiPartNaming.eAlpha)
        {
            // Single-part components, and multi-part ones with at most one implemented sub-part,
            // get an empty suffix.
            if (!part.IsMultiPart() || part.ImplementedSubPartsCount <= 1)
            {
                return String.Empty;
            }
            return GetSlotId(part.CurrentPartId, naming);
        }

        public static string GetSlotId(int slotNumber, MultiPartNaming naming)
        {
            switch (naming)
            {
                case MultiPartNaming.eAlpha:
                    return SchematicUtils.GetIndexInAlphanumericForm(slotNumber);

                case MultiPartNaming.eNumericDotSeparated:
                    // For slot 3 the dot form gives ".3" and the colon form below gives ":3".
                    return $".{slotNumber}";

                case MultiPartNaming.eNumericColonSeparated:
                    return $":{slotNumber}";

                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for multi part naming: {naming}");
            }
        }

        public static string GetAlternateName(byte displayMode, ISchDataComponent part)
        {
            // Mode 0 is always "Normal". A non-empty custom name for the mode wins over the
            // generic form, so mode 2 without one gives "Alternate 2".
            if (displayMode == 0)
                return "Normal";
            var customName = part.GetCustomDisplayModeName(displayMode);
            if (!string.IsNullOrEmpty(customName))
                return customName;
            return $"Alternate {displayMode}";
        }
        #endregion Methods
    }
}
