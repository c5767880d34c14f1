/*
 * Immutable record of one compared component: its comparison state, the variant the comparison ran
 * for, and optionally the parameter pairs that differed.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Schema
{
    internal class BomDifference : IBomDifference
    {
        public IBomComponent Component { get; }
        public BomCompareState State { get; }
        public IEnumerable<Tuple<IBomParameter, IBomParameter>> DifferenceList { get; }
        public string Variant { get; }

        /// <summary>
        /// DifferenceList stays null, not empty, when no pairs are passed.
        /// </summary>
        public BomDifference(IBomComponent component, BomCompareState state, string variant, IEnumerable<Tuple<IBomParameter, IBomParameter>> differenceList = null)
        {
            Component = component;
            State = state;
            DifferenceList = differenceList;
            Variant = variant;
        }
    }
}
