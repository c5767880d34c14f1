using TeldeZa.Contracts;
using System;
using System.Collections.Generic;
using Melnotro.Dxp.Interfaces;
using Rt_Schematic;

namespace TeldeZa.Sch.Context;

/// <summary>
/// Abstract base class of context of schematic Comparer visiting the documents.
/// Contains logic about Location stored relative to the context of the parent node,
/// but provides absolute coordinate system.
/// </summary>
internal abstract class SchComparisonContext : IComparisonContext
{
    /// <summary>
    /// Null only for the document root, which ends the walk up the hierarchy.
    /// </summary>
    private readonly SchComparisonContext parentContext;

    private int locationDeltaX;
    private int locationDeltaY;

    public SchComparisonContext(SchComparisonContext parentContext)
    {
        this.parentContext = parentContext;
    }

    public virtual SchDocumentComparisonContext DocumentContext
    {
        get
        {
            // Starts at the parent, so a plain object context finds the nearest document context
            // above it; null when none exists.
            for (var ctx = parentContext; ctx != null; ctx = ctx.parentContext)
                if (ctx is SchDocumentComparisonContext result)
                    return result;
            return null;
        }
    }

    private int ParentLocationDeltaX => parentContext?.LocationDeltaX ?? 0;
    private int ParentLocationDeltaY => parentContext?.LocationDeltaY ?? 0;

    /// <summary>
    /// Only the offset from the parent is stored, and the getter adds the parent's absolute delta.
    /// Setting 50 under a parent at 30 stores 20, so moving the parent later moves this context
    /// too.
    /// </summary>
    public int LocationDeltaX
    {
        get => ParentLocationDeltaX + locationDeltaX;
        set => locationDeltaX = value - ParentLocationDeltaX;
    }

    public int LocationDeltaY
    {
        get => ParentLocationDeltaY + locationDeltaY;
        set => locationDeltaY = value - ParentLocationDeltaY;
    }
}

/// <summary>
/// Represents root of context hierarchy associated with schematic document being processed
/// </summary>
internal class SchDocumentComparisonContext : SchComparisonContext
{
    public SchDocumentComparisonContext() 
        : base(null)
    {
    }

    /// <summary>
    /// Measurement unit of the document being compared.
    /// </summary>
    public TUnit Unit { get; set; }

    public override SchDocumentComparisonContext DocumentContext => this;
}

/// <summary>
/// Context associated with any object (Label, Wire, Polygon,...) inside schematic.
/// </summary>
internal class SchObjectComparisonContext : SchComparisonContext
{
    public SchObjectComparisonContext(SchComparisonContext parentContext)
        : base(parentContext)
    {
    }
}
