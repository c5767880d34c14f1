/*
 * Supplies fixed user-facing labels for each constraint set type, keyed by the enum value, so
 * views can show text instead of raw enum names.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace ConstraintsManager.UI.ViewModels
{
    public static class EnumsDescriptionUtils
    {
        /// <summary>
        /// Holds five entries; indexing with a type not listed throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<ConstraintSetType, string> ConstraintSetTypeDescription = new Dictionary<ConstraintSetType, string>
        {
            { ConstraintSetType.Clearances, "Clearances" },
            { ConstraintSetType.DifferentialPairs, "Electrical DiffPairs" },
            { ConstraintSetType.ElectricalNets, "Electrical Nets" },
            { ConstraintSetType.Physical, "Physical" },
            { ConstraintSetType.Advanced, "Advanced" },
        };
    }
}
