/*
 * Compares, for each design item shown in a non-default display mode, how many of its pins belong
 * to that mode against how many belong to the default mode 0, and reports a mismatch as
 * eAlternateModePinOmitting or eAlternateModePinSpareness. Visit(ProjectData) stores the project
 * that Finish uses. Visit(Part) counts pins once per design item, mode and source library, and
 * appends later parts with the same key to an item already found inconsistent. Finish emits one
 * violation per inconsistent item listing every part that showed it.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Components;
using JetBrains.Annotations;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Components
{
    /// <summary>
    /// Represents a "Pins Inconsistency In Display Mode" check.
    /// </summary>
    public class PinsInconsistencyInDisplayModeCheck : SchematicViolationCheck
    {
        /// <summary>
        /// Set by Visit(ProjectData) and read only in Finish for suppression info.
        /// </summary>
        private ProjectData project;

        /// <summary>
        /// Keys already counted, so pins are counted once per design item, mode and library however
        /// many parts use them.
        /// </summary>
        [NotNull]
        private readonly HashSet<DesignItemInAlternateModeId> processedDesignItemsInAlternateModesIds =
            new HashSet<DesignItemInAlternateModeId>(17);

        /// <summary>
        /// Only keys whose counts differed; consistent keys never enter it, so their later parts
        /// are dropped.
        /// </summary>
        [NotNull]
        private readonly Dictionary<DesignItemInAlternateModeId, InconsistentDesignItemInAlternateMode>
            inconsistentDesignItemsInAlternateModes =
                new Dictionary<DesignItemInAlternateModeId, InconsistentDesignItemInAlternateMode>(17);

        public PinsInconsistencyInDisplayModeCheck()
            : base(TErrorKind.eAlternateModePinOmitting, TErrorKind.eAlternateModePinSpareness)
        {
        }

        /// <inheritdoc />
        public override void Visit(ProjectData project)
        {
            this.project = project;
        }

        /// <inheritdoc />
        public override void Visit(Part part)
        {
            // Parts in the default mode have nothing to compare against.
            if (part.DisplayMode == 0)
            {
                return;
            }

            ISchDataComponent componentData = part.SchData;
            var designItemInAlternateModeId = new DesignItemInAlternateModeId(componentData.GetDesignItemId(),
                part.DisplayMode, componentData.GetSourceLibraryName());

            // Add is true only on first sight of the key; later parts either join a recorded
            // inconsistency or are ignored.
            if (processedDesignItemsInAlternateModesIds.Add(designItemInAlternateModeId))
            {
                CheckConsistencyOfAlternateMode(part, componentData, designItemInAlternateModeId);
            }
            else if (inconsistentDesignItemsInAlternateModes.TryGetValue(designItemInAlternateModeId,
                out var inconsistentDesignItem))
            {
                inconsistentDesignItem.Occurrences.Add(part);
            }
        }

        private void CheckConsistencyOfAlternateMode(Part part, ISchDataComponent componentData,
            DesignItemInAlternateModeId designItemInAlternateModeId)
        {
            byte alternateModeIndex = part.DisplayMode;
            var defaultModePinsCount = 0;
            var alternateModePinsCount = 0;

            var schDataPins = Layer1Utils.GetObjectsSafe<ISchDataPin>(componentData);
            foreach (var schDataPin in schDataPins)
            {
                byte pinOwnerPartDisplayMode = schDataPin.GetOwnerPartDisplayMode();
                // Pins owned by other alternate modes are counted in neither total.
                if (pinOwnerPartDisplayMode == 0)
                {
                    ++defaultModePinsCount;
                }
                else if (pinOwnerPartDisplayMode == alternateModeIndex)
                {
                    ++alternateModePinsCount;
                }
            }

            // Example: 8 default pins and 6 in the mode give -2, so eAlternateModePinSpareness
            // with difference 2; 10 in the mode give +2 and eAlternateModePinOmitting.
            int pinsCountDifference = alternateModePinsCount - defaultModePinsCount;
            if (pinsCountDifference != 0)
            {
                TErrorKind errorKind = pinsCountDifference > 0
                    ? TErrorKind.eAlternateModePinOmitting
                    : TErrorKind.eAlternateModePinSpareness;

                var inconsistentDesignItem = new InconsistentDesignItemInAlternateMode(designItemInAlternateModeId,
                    errorKind, Math.Abs(pinsCountDifference));
                inconsistentDesignItem.Occurrences.Add(part);
                inconsistentDesignItemsInAlternateModes.Add(designItemInAlternateModeId, inconsistentDesignItem);
            }
        }

        /// <inheritdoc />
        public override void Finish()
        {
            foreach (var inconsistentDesignItem in inconsistentDesignItemsInAlternateModes.Values)
            {
                var designItemInAlternateModeId = inconsistentDesignItem.Id;
                var parts = inconsistentDesignItem.Occurrences;

                var violation = new PinsInconsistencyInDisplayMode(inconsistentDesignItem.ErrorKind,
                    inconsistentDesignItem.PinsCountDifference,
                    designItemInAlternateModeId.DesignItemId,
                    designItemInAlternateModeId.AlternateModeIndex,
                    parts);

                // Suppression info covers every recorded occurrence and uses the stored project.
                AddViolation(violation, GetNoErcInfoAll(parts, project));
            }
        }

        /// <summary>
        /// Key compared case-insensitively on design item id and source library and exactly on mode
        /// index. The hash mixes only the id and mode, which stays consistent with Equals; keys
        /// differing only by library share a hash but compare unequal.
        /// </summary>
        private readonly struct DesignItemInAlternateModeId : IEquatable<DesignItemInAlternateModeId>
        {
            private readonly string sourceLibraryName;

            [NotNull]
            public string DesignItemId { get; }

            public byte AlternateModeIndex { get; }

            public DesignItemInAlternateModeId(string designItemId, byte alternateModeIndex, string sourceLibraryName)
            {
                // Null strings become empty so Equals and the hash can call string methods on
                // them.
                DesignItemId = designItemId ?? string.Empty;
                AlternateModeIndex = alternateModeIndex;
                this.sourceLibraryName = sourceLibraryName ?? string.Empty;
            }

            /// <inheritdoc/>
            public override bool Equals(object obj) =>
                obj is DesignItemInAlternateModeId other ? Equals(other) : false;

            /// <inheritdoc/>
            public bool Equals(DesignItemInAlternateModeId other) =>
                DesignItemId.Equals(other.DesignItemId, StringComparison.OrdinalIgnoreCase)
                    && AlternateModeIndex == other.AlternateModeIndex
                    && sourceLibraryName.Equals(other.sourceLibraryName, StringComparison.OrdinalIgnoreCase);

            /// <inheritdoc/>
            public override int GetHashCode() =>
                ((unchecked(19 * 31) + StringComparer.OrdinalIgnoreCase.GetHashCode(DesignItemId)) * 31)
                    + AlternateModeIndex;
        }

        /// <summary>
        /// One inconsistent key with its error kind, the absolute pin count difference and every
        /// part seen with that key.
        /// </summary>
        private class InconsistentDesignItemInAlternateMode
        {
            public DesignItemInAlternateModeId Id { get; }

            public TErrorKind ErrorKind { get; }

            public int PinsCountDifference { get; }

            [NotNull]
            [ItemNotNull]
            public List<Part> Occurrences { get; } = new List<Part>();

            public InconsistentDesignItemInAlternateMode(DesignItemInAlternateModeId id, TErrorKind errorKind, int pinsCountDifference)
            {
                Id = id;
                ErrorKind = errorKind;
                PinsCountDifference = pinsCountDifference;
            }
        }
    }
}
