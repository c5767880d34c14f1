/*
 * Abstract base for via violations, holding the via result that each one refers to.
 */
namespace PDNAnalyzer.DataModel
{
    using Contracts.DataModel;

    internal abstract class OldViaViolation : PDNAViolation, IViaViolation
    {
        /// <inheridoc />
        public IViaResultDataModel ViaResult { get; set; }
    }
}
