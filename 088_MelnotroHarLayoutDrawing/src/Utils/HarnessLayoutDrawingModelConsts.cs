/*
 * Lists the object kinds treated as ignored in layout drawings. The base harness document set is
 * copied first, then the layout-specific kinds are added; any kind already in the base set is
 * stored once by the HashSet.
 */
using System.Collections.Generic;
using Melnotro.Har.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

namespace Melnotro.Har.LayoutDrawing.Utils;

public class HarnessLayoutDrawingModelConsts
{
    public static readonly HashSet<TObjectId> IgnoredObjectsTypes =
        new(HarnessDocumentModelConsts.IgnoredObjectsTypes)
        {
            TObjectId.eHarnessLayoutImage,
            TObjectId.eHarnessLayoutLabel,
            TObjectId.eHarnessLayoutConnectionPoint,
            TObjectId.eHarnessBundle,
            TObjectId.eHarnessLayoutConnectionPointConnector,
            TObjectId.eHarnessBundleBaseFabric,
            TObjectId.eHarnessBundleSegment,
            TObjectId.eHarnessBundleDesignator,
            TObjectId.eHarnessLayoutTable,
            TObjectId.eHarnessCovering,
        };
}
