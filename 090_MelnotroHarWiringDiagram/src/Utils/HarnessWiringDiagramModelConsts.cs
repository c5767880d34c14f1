/*
 * Lists the object types the wiring diagram ignores. The set starts as a copy of the shared
 * harness document set, and the listed type ids are then added on top. The collection initializer
 * adds them after the copy is made, so ids already present are kept once.
 */
using System.Collections.Generic;
using Melnotro.Har.Base.Utils;
using Rt_Schematic;

namespace Melnotro.Har.WiringDiagram.Utils
{
    public static class HarnessWiringDiagramModelConsts
    {
        public static readonly HashSet<TObjectId> IgnoredObjectsTypes = new HashSet<TObjectId>(HarnessDocumentModelConsts.IgnoredObjectsTypes)
        {
            (TObjectId)80,
            (TObjectId)84,
            (TObjectId)85,
            (TObjectId)86,
            (TObjectId)90,
            (TObjectId)91,
            (TObjectId)95,
            (TObjectId)96,
            (TObjectId)97,
            (TObjectId)99,
            (TObjectId)100,
            (TObjectId)103,
            (TObjectId)104,
            (TObjectId)112,
            (TObjectId)113
        };
    }
}
