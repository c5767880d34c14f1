/*
 * Component item with a symbol, plus virtual reference, value and footprint strings that
 * subclasses may redirect.
 */
namespace KiCadLib.SCH
{
    class SchCmpBase : SchItemBase
    {
        public SchPartSpecifier Symbol { get; set; }

        public virtual string Reference { get; set; }

        public virtual string Value { get; set; }

        public virtual string Footprint { get; set; }
    }
}
