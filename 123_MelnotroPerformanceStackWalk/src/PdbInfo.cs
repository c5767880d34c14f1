using System;

namespace Melnotro.Performance.StackWalk
{
    /// <summary>
    /// The PDB a module was built with, as its CodeView debug record names it. A record with an empty
    /// GUID names no PDB. Two records are equal when GUID, age and name (case-insensitively) match.
    /// </summary>
    public sealed class PdbInfo : IPdbInfo
    {
        public PdbInfo()
        {
        }

        public PdbInfo(Guid pdbGuid, int pdbAge, string pdbName)
        {
            PdbGuid = pdbGuid;
            PdbAge = pdbAge;
            PdbName = pdbName;
        }

        public Guid PdbGuid { get; set; }
        public int PdbAge { get; set; }
        public string PdbName { get; set; }

        public bool IsEmpty => PdbGuid == Guid.Empty;

        public bool IsEqualTo(IPdbInfo other)
        {
            return other != null && PdbGuid == other.PdbGuid && PdbAge == other.PdbAge &&
                   string.Equals(PdbName ?? string.Empty, other.PdbName ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return obj is IPdbInfo other && IsEqualTo(other);
        }

        public override int GetHashCode()
        {
            return PdbGuid.GetHashCode() ^ PdbAge;
        }

        public override string ToString()
        {
            return $"{PdbName} {PdbGuid:D} {PdbAge}";
        }
    }
}
