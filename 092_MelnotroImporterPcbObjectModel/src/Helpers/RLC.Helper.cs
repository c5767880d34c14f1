/*
 * Mutable value type bundling three strings, R, L and C; the constructor assigns all three, and
 * each auto-property can be read and reassigned afterwards.
 */
namespace Melnotro.Importer.PcbObjectModel.Helpers
{
    struct RLC
    {
        public RLC(string r, string l, string c)
        {
            R = r;
            L = l;
            C = c;
        }

        public string R
        {
            get;
            set;
        }

        public string L
        {
            get;
            set;
        }

        public string C
        {
            get;
            set;
        }
    }
}
