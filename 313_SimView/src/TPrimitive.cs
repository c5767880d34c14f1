/*
 * Base for chart primitives. It stores a primitive id and a bounding rectangle, and it translates
 * the id into a viewable id, the kind of value Callback uses to index the draw and edit tables.
 */
#nullable enable annotations

namespace SimView;

public class TPrimitive : TAbstractObjectWithRefCounting, SDFInterfaces.IPrimitive, SDFInterfaces.IObjectInterface
{
    // A managed object has no native object behind it.
    public System.IntPtr GetProperty_IObjectHandle() => System.IntPtr.Zero;

    /// <summary>
    /// Protected so that a subclass can assign its own kind. The constructor leaves it at the
    /// enum's default value.
    /// </summary>
    protected BasicTypes.TPrimitiveId primitiveId;
    /// <summary>
    /// Starts as a default-constructed TRect.
    /// </summary>
    protected rt_basic.TRect boundingRect;

    public TPrimitive()
    {
        primitiveId = default(BasicTypes.TPrimitiveId);
        boundingRect = new();
    }

    protected BasicTypes.TPrimitiveId GetProperty_PrimitiveId()
    {
        return primitiveId;
    }
    /// <summary>
    /// Seven chart kinds map to their viewable ids; note that ePrimitive_Chart maps to
    /// eViewablePrimitive_StandardChart. Every other id gives eViewablePrimitive_None. The method
    /// is virtual, so a subclass may use a different mapping.
    /// </summary>
    public virtual BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId()
    {
        return PrimitiveId switch
        {
            BasicTypes.TPrimitiveId.ePrimitive_TableChart => BasicTypes.TViewablePrimitiveId.eViewablePrimitive_TableChart,
            BasicTypes.TPrimitiveId.ePrimitive_BodePlotChart => BasicTypes.TViewablePrimitiveId.eViewablePrimitive_BodePlotChart,
            BasicTypes.TPrimitiveId.ePrimitive_SmithChart => BasicTypes.TViewablePrimitiveId.eViewablePrimitive_SmithChart,
            BasicTypes.TPrimitiveId.ePrimitive_NoiseChart => BasicTypes.TViewablePrimitiveId.eViewablePrimitive_NoiseChart,
            BasicTypes.TPrimitiveId.ePrimitive_PolarChart => BasicTypes.TViewablePrimitiveId.eViewablePrimitive_PolarChart,
            BasicTypes.TPrimitiveId.ePrimitive_Chart => BasicTypes.TViewablePrimitiveId.eViewablePrimitive_StandardChart,
            BasicTypes.TPrimitiveId.ePrimitive_AnimatedChart => BasicTypes.TViewablePrimitiveId.eViewablePrimitive_AnimatedChart,
            _ => BasicTypes.TViewablePrimitiveId.eViewablePrimitive_None,
        };
    }
    /// <summary>
    /// Virtual pair. The BoundingRect property calls them, so an override also changes what the
    /// property reads and writes.
    /// </summary>
    public virtual void SetProperty_BoundingRect(rt_basic.TRect value)
    {
        boundingRect = value;
    }
    public virtual rt_basic.TRect GetProperty_BoundingRect()
    {
        return boundingRect;
    }

    /// <summary>
    /// Read-only from outside the class. Only code inside TPrimitive or a subclass can change the
    /// id, through the protected field.
    /// </summary>
    public BasicTypes.TPrimitiveId PrimitiveId => GetProperty_PrimitiveId();

    public BasicTypes.TViewablePrimitiveId ViewablePrimitiveId => GetProperty_ViewablePrimitiveId();

    public rt_basic.TRect BoundingRect { get => GetProperty_BoundingRect(); set => SetProperty_BoundingRect(value); }
}
