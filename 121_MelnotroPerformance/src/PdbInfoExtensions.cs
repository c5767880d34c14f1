/*
 * Tests a PDB record that may be null for emptiness; || skips IsEmpty when the record is null.
 */
namespace Melnotro.Performance {
    public static class PdbInfoExtensions {
        public static bool IsNullOrEmpty (this IPdbInfo? pdbInfo) {
            return (pdbInfo == null || pdbInfo.IsEmpty);
        }
    }
}
