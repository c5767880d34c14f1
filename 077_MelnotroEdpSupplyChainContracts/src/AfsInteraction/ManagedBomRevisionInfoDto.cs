/*
 * Describes one managed BOM revision, including its lifecycle state and the color given for that
 * state. The constructor sets all values once, and they are readable but not writable from
 * outside.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction
{
    public class ManagedBomRevisionInfoDto
    {
        public string Guid { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string LifecycleState { get; private set; }
        public string LifecycleStateColor { get; private set; }
        public DateTime LastModified { get; private set; }
        public string Url { get; private set; }

        public ManagedBomRevisionInfoDto(
            string guid,
            string name,
            string description,
            string lifecycleState,
            string lifecycleStateColor,
            DateTime lastModified,
            string url)
        {
            // Arguments are stored as given, with no null substitution as in
            // ManagedBomItemInfoDto, so any of the string properties may be null.
            Guid = guid;
            Name = name;
            Description = description;
            LifecycleState = lifecycleState;
            LifecycleStateColor = lifecycleStateColor;
            LastModified = lastModified;
            Url = url;
        }
    }
}
