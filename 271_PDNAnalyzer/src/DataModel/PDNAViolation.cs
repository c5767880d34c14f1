/*
 * Root violation class; its ViolationType stays null unless a subclass overrides it.
 */
namespace PDNAnalyzer.DataModel
{
    using Contracts.DataModel;

    internal abstract class PDNAViolation : IPDNAViolation
    {
        /// <inheridoc />
        public virtual string ViolationType { get; }
    }
}
