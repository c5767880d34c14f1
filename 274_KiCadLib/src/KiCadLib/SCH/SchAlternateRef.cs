/*
 * Stores a path, a reference and a part; IsValid needs a non-empty Path and Ref, while Part may be
 * empty.
 */
namespace KiCadLib.SCH
{
    class SchAlternateRef
    {
        public string Path { get; set; }
        public string Ref { get; set; }
        public string Part { get; set; }

        public bool IsValid
        {
            get
            {
                return !string.IsNullOrEmpty(Path) && !string.IsNullOrEmpty(Ref);
            }
        }
    }
}
