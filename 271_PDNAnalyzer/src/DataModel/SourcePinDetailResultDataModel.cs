/*
 * Adds a pass check to one pin's result detail, comparing the pin's current with the owning
 * source's per-pin current limit.
 */
using System;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    internal class SourcePinDetailResultDataModel(IComponentPinResultDataModel componentPinResult, string terminal, IPinResultDataModel pinResult) : PinDetailResultDataModel(componentPinResult, terminal, pinResult), ISourcePinDetailResultDataModel
    {
        /// <summary>
        /// The limit is read only when the owning result is a SourceResultDataModel; any other
        /// owner gives 0, which disables the check.
        /// </summary>
        public double MaxPinCurrentCriteria => (ComponentPinResult as SourceResultDataModel)?.MaxPinCurrentCriteria ?? 0.0;
        /// <summary>
        /// A limit within double.Epsilon of zero means no limit and passes; otherwise, for example,
        /// 2.5 A against a 2.0 A limit fails.
        /// </summary>
        public bool IsPassCriteria => !(Math.Abs(MaxPinCurrentCriteria) > double.Epsilon) || PinResult.Current <= MaxPinCurrentCriteria;
    }
}
