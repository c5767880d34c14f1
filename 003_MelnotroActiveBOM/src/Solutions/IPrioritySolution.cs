/*
 * Part choices and solutions as ranked for a BOM: each choice has a risk level, a settable pin and
 * priority, quantities, prices with currency and a supplier index; a solution wraps its choices
 * and whether it is used.
 */
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM.SupplyChain;
using System.Collections.Generic;

namespace Melnotro.ActiveBOM.Solutions
{
    public enum BomPartChoiceRiskLevel
    {
        /// <summary>
        /// Levels run 0 to 3 in declared order; the aliases below reuse these values, and User is a
        /// separate value 4.
        /// </summary>
        Best,
        Acceptable,
        Risky,
        Lost,
        // The names the ActiveBOM (002) reads the levels under.
        NoRisk = Best,
        Low = Acceptable,
        Medium = Risky,
        High = Lost,
        // The ActiveBOM server's (004) level of a choice the user entered.
        User = 4
    }

    public interface IPriorityPartChoice
    {
        IActiveBomPartChoice PartChoice { get; }

        bool Pinned { get; set; }

        uint Priority { get; set; }

        BomPartChoiceRiskLevel RiskLevel { get; }

        bool UseInBom { get; }

        int TotalQuantity { get; }

        int OrderQuantity { get; }

        int AvailableQuantity { get; }

        int QuantityPerBoard { get; }

        double UnitPrice { get; }

        double OrderPrice { get; }

        double PricePerBoard { get; }

        string Currency { get; }

        int SupplierIndex { get; }
    }

    public interface IPrioritySolution
    {
        IActiveBomSolution Solution { get; }

        IEnumerable<IPriorityPartChoice> PartChoices { get; }

        bool UseInBom { get; }
    }
}
