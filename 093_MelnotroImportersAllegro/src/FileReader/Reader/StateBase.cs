/*
 * Holds the file format version and decides whether a field exists in it. Each VxxxOrAbove flag
 * tests Version against a range that runs from that version up to MaxVersion, so a version above
 * MaxVersion reads as false for every flag. Readers pass explicit ranges to IsCompatible to skip
 * fields that a version lacks.
 */
using System;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto;

namespace Melnotro.Importers.Allegro.FileReader.Reader
{
    internal abstract class StateBase
    {
        public const AlgVersion MinVersion = AlgVersion.V163;
        public const AlgVersion MaxVersion = AlgVersion.V241;

        public AlgVersion Version { get; }

        public bool V165OrAbove => IsCompatible(AlgVersion.V165, MaxVersion);

        public bool V166OrAbove => IsCompatible(AlgVersion.V166, MaxVersion);

        public bool V172OrAbove => IsCompatible(AlgVersion.V172, MaxVersion);

        public bool V174OrAbove => IsCompatible(AlgVersion.V174, MaxVersion);

        public bool V174S29OrAbove => IsCompatible(AlgVersion.V174S29, MaxVersion);

        public bool V231OrAbove => IsCompatible(AlgVersion.V231, MaxVersion);

        public bool V241OrAbove => IsCompatible(AlgVersion.V241, MaxVersion);

        protected StateBase(AlgVersion version)
        {
            Version = version;
        }

        protected bool IsCompatible(AlgVersion minVersion, AlgVersion maxVersion)
        {
            // Only the bounds are validated: Unknown or Newest passed as either bound throws
            // ArgumentException.
            if (minVersion == AlgVersion.Unknown || minVersion == AlgVersion.Newest
                                                 || maxVersion == AlgVersion.Unknown || maxVersion == AlgVersion.Newest)
            {
                throw new ArgumentException("Allegro version is not valid");
            }

            if (minVersion > maxVersion)
            {
                throw new ArgumentException("Version range is incorrect");
            }

            // Both ends are inclusive; for example, Version V166 with the range V172..V241 gives
            // false, so the caller reads nothing.
            return Version >= minVersion && Version <= maxVersion;
        }
    }
}
