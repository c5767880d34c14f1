/*
 * Bit flags selecting what a replication copies or uses; combine with bitwise OR, Nothing being
 * zero.
 */
using System;

namespace Melnotro.Plugins.ReuseTopology
{
    [Flags]
    public enum ReplicationOptions
    {
        Nothing = 0,
        CopyComponentPlacement = 1,
        CopyRoutedNets = 2,
        CopyDesignatorAndCommentFormatting = 4,
        CopyUnroutedObjects = 8,
        UseTheInteractivePlacement = 16
    }
}
