/*
 * Base for checks that run on layout drawings. It keeps every layout drawing adapter it is given
 * so that later object visits can find the adapter whose full path matches the object's owner
 * document path, ignoring case. Every object Visit does nothing by default, and a subclass
 * overrides only the kinds it inspects. The checker visits each adapter before that drawing's
 * objects, so the matching adapter is already listed when its objects arrive.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_Workspace;

namespace Melnotro.Har.Validation.CheckEngine;

#nullable enable
/// <summary>
/// A Harness layout drawing check that can be performed on a sheet
/// </summary>
public abstract class HarnessLayoutDrawingViolationCheck(params TErrorKind[] errorKinds) : HarnessViolationCheck(errorKinds),
    IHarnessLayoutDrawingObjectsVisitor,
    IHarnessDocumentObjectsVisitor,
    IObjectVisitor,
    IHarnessLayoutDrawingNonCanvasObjectsVisitor,
    IHarnessDocumentNonCanvasObjectsVisitor
{
    /// <summary>
    /// One entry is added per drawing visited, and entries build up across all drawings in a run.
    /// </summary>
    protected List<LayoutDrawingAdapter> LayoutDrawingAdapters { get; } = [];

    /// <summary>
    /// Returns null when no listed adapter matches the owner document path; if several match, the
    /// one added first wins.
    /// </summary>
    protected LayoutDrawingAdapter? GetLayoutDrawingAdapterForObject(CoreObject obj) =>
        LayoutDrawingAdapters.FirstOrDefault(adapter => string.Equals(adapter.DM_FullPath(),
            obj.GetOwnerDocumentFilePath(), System.StringComparison.InvariantCultureIgnoreCase));

    /// <summary>
    /// Overrides must call this base method, or GetLayoutDrawingAdapterForObject will not find this
    /// drawing's objects.
    /// </summary>
    public virtual void Visit(LayoutDrawingAdapter layoutDrawingAdapter)
    {
        LayoutDrawingAdapters.Add(layoutDrawingAdapter);
    }

    /// <summary>
    /// Empty default so a check reacts only to the object kinds it overrides.
    /// </summary>
    public virtual void Visit(HarnessLayoutComponent component)
    {
    }

    public virtual void Visit(HarnessLayoutLabel layoutLabel)
    {
    }

    public virtual void Visit(HarnessConnectionPoint connectionPoint)
    {
    }

    public virtual void Visit(HarnessBundle bundle)
    {
    }

    public virtual void Visit(HarnessLayoutCovering? layoutCovering)
    {
    }

    public void Visit(HarnessLayoutTextFrame layoutTextFrame)
    {
    }

    public void Visit(HarnessLayoutNote layoutNote)
    {
    }

    public virtual void Visit(HarnessWireData wireData)
    {
    }

    public virtual void Visit(HarnessSpliceData spliceData)
    {
    }

    public virtual void Visit(HarnessInlineSpliceData inlineSpliceData)
    {
    }

    public virtual void Visit(HarnessNoConnectData noConnectData)
    {
    }

    public virtual void Visit(HarnessShieldData shieldData)
    {
    }

    public virtual void Visit(HarnessShieldWithConnectionData shieldWithConnectionData)
    {
    }

    public virtual void Visit(HarnessTwistData twistData)
    {
    }

    public virtual void Visit(HarnessCableData cableData)
    {
    }
}
