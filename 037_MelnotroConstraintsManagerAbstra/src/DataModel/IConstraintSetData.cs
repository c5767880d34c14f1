using System;

namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// A named constraint set, which is also usable wherever IConstraintData is expected.
    /// </summary>
    public interface IConstraintSetData : IConstraintData
    {
        string Name { get; set; }
        string IntroducedBy { get; set; }
        string Description { get; set; }
        DateTime Date { get; set; }
        /// <summary>
        /// Read-only, so callers cannot mark a set as the default through this interface.
        /// </summary>
        bool IsDefault { get; }
        /// <summary>
        /// Whether the set is applied (the manufacturing profile check looks only at used sets).
        /// </summary>
        bool Used { get; set; }
    }
}
