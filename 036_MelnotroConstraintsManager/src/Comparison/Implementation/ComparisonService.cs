/*
 * Supplies comparators for rule data objects and answers whether two of them are equal. A factory
 * is built lazily on first use, with custom comparators registered for three dictionary types. Any
 * other type gets a default comparator built from its public instance properties marked with
 * ComparablePropertyAttribute. The clearance matrix comparator receives NeedsComparison, which
 * excludes object-type pairs involving any of a fixed set of clearance types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Comparison.Engine.Comparators;
using Melnotro.ConstraintsManager.Comparison.Engine.Differences;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;

namespace Melnotro.ConstraintsManager.Comparison.Implementation;

public class ComparisonService : IComparisonService
{
    private ComparatorsFactory ruleDataComparatorsFactory;

    /// <summary>
    /// A new set is built on every read, and NeedsComparison reads it up to twice per key.
    /// </summary>
    private HashSet<ObjectClearanceType> NotAvailableClearanceTypes
    {
        get
        {
            return new HashSet<ObjectClearanceType>{
                ObjectClearanceType.Board,
                ObjectClearanceType.PressfitHole,
                ObjectClearanceType.ComponentCourtyard,
                ObjectClearanceType.ComponentAssembly,
                ObjectClearanceType.ComponentConstraint,
                ObjectClearanceType.FlexDrilling
            };
        }
    }
    
    private ComparatorsFactory RuleDataComparatorsFactory
    {
        get
        {
            if (ruleDataComparatorsFactory == null)
            {
                // The factory is passed into the comparators it registers, so it must exist before
                // registration; caching it in the field makes registration happen once per service
                // instance.
                ruleDataComparatorsFactory = new ComparatorsFactory();
                ruleDataComparatorsFactory.RegisterObjectComparator(typeof(Dictionary<ClearanceKey, ClearanceByTypeData>),
                    new ClearanceByObjectTypeMatrixComparator(ruleDataComparatorsFactory, NeedsComparison));
                ruleDataComparatorsFactory.RegisterObjectComparator(typeof(Dictionary<uint, WidthByLayerData>),
                    new WidthByLayerMapComparator(ruleDataComparatorsFactory));
                ruleDataComparatorsFactory.RegisterObjectComparator(typeof(Dictionary<uint, DiffPairsRoutingByLayerData>),
                    new  DiffPairsRoutingByLayerMapComparator(ruleDataComparatorsFactory));

            }
            return ruleDataComparatorsFactory;
        }
    }

    bool NeedsComparison(Dictionary<ClearanceKey, ClearanceByTypeData> obj, object parent, ClearanceKey key)
    {
        // A pair is skipped if either side is excluded; for example, a key pairing Board with any
        // other type is never compared.
        return !(NotAvailableClearanceTypes.Contains(key.ClearanceType1) ||
                 NotAvailableClearanceTypes.Contains(key.ClearanceType2));
    }
    

    private IComparator GetRuleDataComparator(Type ruleDataType)
    {
        var comparator = RuleDataComparatorsFactory.FindObjectComparator(ruleDataType);
        if (comparator == null)
        {
            //Create a default comparator based on the decorator attributes
            var propNames = new List<string>();
            var propInfos = ruleDataType.GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            foreach (var propInfo in propInfos)
            {
                var compareAttr =
                    propInfo.GetCustomAttributes(typeof(Infrastructure.Attributes.ComparablePropertyAttribute), false);
                if (compareAttr.Any())
                    propNames.Add(propInfo.Name);
            }
            comparator = RuleDataComparatorsFactory.CreateDefaultComparator(ruleDataType, propNames);
        }
        return comparator;
    }

    public IComparator GetComparator(IRuleData ruleData)
    {
        return GetRuleDataComparator(ruleData.GetType());
    }

    public bool IsRulesDataEquals(IRuleData ruleData1, IRuleData ruleData2)
    {
        // The comparator is chosen from the first argument's runtime type alone.
        return GetRuleDataComparator(ruleData1.GetType()).IsEquals(ruleData1, ruleData2);
    }
}
