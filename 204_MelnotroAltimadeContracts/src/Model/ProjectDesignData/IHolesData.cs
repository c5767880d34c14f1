/*
 * Summarizes a design's drilling for four hole kinds: mechanical, laser, non-plated and plated
 * through-holes. Each kind has a presence flag, a count, a minimum diameter and a minimum aspect
 * ratio, plus a set of via options from the PCB library.
 */
using System.Collections.Generic;
using PCB;

namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface IHolesData
    {
        bool IsMechanicalDrillPresent { get; }
        bool IsLaserDrillPresent { get; }
        bool IsNonPlatedThroughHolePresent { get; }
        bool IsPlatedThroughHolePresent { get; }

        int MechanicalDrillHoleCount { get; }
        int LaserDrillHoleCount { get; }
        int NonPlatedThroughHoleCount { get; }
        int PlatedThroughHoleCount { get; }

        /// <summary>
        /// An ISet, so each via option appears at most once.
        /// </summary>
        ISet<TManufacturingViaOption> ViaOptions { get; }
        
        int MinMechanicalDrillHoleDiameter { get; }
        /// <summary>
        /// Aspect ratios are strings while diameters are ints.
        /// </summary>
        string MinMechanicalDrillAspectRatio { get; }
        
        int MinLaserDrillHoleDiameter { get; }
        string MinLaserDrillAspectRatio { get; }
        
        int MinNonPlatedThroughHoleDiameter { get; }
        string MinNonPlatedThroughHoleAspectRatio { get; }
        
        int MinPlatedThroughHoleDiameter { get; }
        string MinPlatedThroughHoleAspectRatio { get; }
    }
}
