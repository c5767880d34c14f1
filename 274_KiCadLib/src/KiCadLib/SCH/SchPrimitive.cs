/*
 * Abstract base for primitives that carry an integer tag, which the derived constructor sets, and
 * an optional name.
 */
namespace KiCadLib.SCH
{
    internal abstract class SchPrimitive
    {
        #region Properties

        public int Tag { get; set; }

        public string Name { get; set; }

        #endregion

        #region Methods

        public override string ToString()
        {
            var typeName = GetType().ToString();
            // For example, Name "R1" with tag 5 gives the runtime type name followed by "R1 (tag:
            // 5)".
            return string.Format("{0} {1} (tag: {2})", typeName, Name, Tag);
        }

        #endregion

        protected SchPrimitive(int tag)
        {
            Tag = tag;
        }
    }
}
