using System;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Report.ViewModels
{
    /// <summary>
    /// One row of the report grid: a component of the BOM's schema at its place in the schema's
    /// order. The grid's columns read the component's parameters by name through the indexer.
    /// </summary>
    public class BomReportRowViewModel
    {
        public BomReportRowViewModel(int collectionIndex, IBomComponent component)
        {
            CollectionIndex = collectionIndex;
            Component = component;
        }

        public int CollectionIndex { get; }

        public IBomComponent Component { get; }

        /// <summary>The text of the component's parameter of that name; empty when it has none.</summary>
        public string this[string parameterName] =>
            Component.Parameters.TryGet(parameterName, out IBomParameter parameter) ? parameter.StrValue : string.Empty;

        /// <summary>The compare state as the compare manager writes it (the state's name).</summary>
        public string CompareState => this[ParameterName.CompareState];

        /// <summary>The compare state of the row; Unknown for a component that was not compared.</summary>
        public BomCompareState RowCompareState =>
            Enum.TryParse(CompareState, out BomCompareState state) ? state : BomCompareState.Unknown;
    }
}
