/*
 * Holds one compared component with its compare state, its list of parameter pairs and its variant
 * name. The class can be built from an IBomDifference or from the separate values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    /// <summary>
    /// A compared component with its compare state, parameter differences and variant.
    /// </summary>
    public class OutputBomDifference
    {
        public OutputBomDifference(IBomDifference difference)
        {
            Component = difference.Component;
            State = difference.State;
            // ToList copies the source pairs into a new list, and a null DifferenceList becomes an
            // empty list, so this constructor never leaves the property null.
            DifferenceList = difference.DifferenceList?.ToList() ??
                                    new List<Tuple<IBomParameter, IBomParameter>>();
            Variant = difference.Variant;
        }

        /// <summary>
        /// Stores differenceList as passed, so it may be null and is the same list the caller
        /// holds.
        /// </summary>
        public OutputBomDifference(IBomComponent component,BomCompareState state, List<Tuple<IBomParameter,IBomParameter>> differenceList,string variant)
        {
            Component = component;
            State = state;
            DifferenceList = differenceList;
            Variant = variant;
        }

        public IBomComponent Component { get; set; }

        public BomCompareState State { get; set; }

        public List<Tuple<IBomParameter, IBomParameter>> DifferenceList { get; set; }

        public string Variant { get; set; }
    }
}
