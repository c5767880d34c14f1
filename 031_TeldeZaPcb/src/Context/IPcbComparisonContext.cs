/*
 * Adds a length unit and an integer X/Y origin to the shared comparison context.
 */
using System;
using System.Diagnostics.Metrics;
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Context
{
    public interface IPcbComparisonContext : IComparisonContext
    {
        LengthUnit LengthUnit { get; }

        int OriginX { get; }

        int OriginY { get; }
    }
}
