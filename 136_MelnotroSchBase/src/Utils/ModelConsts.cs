using System.Collections.Generic;
using Rt_Schematic;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// What the design models of every document kind leave out of their model (the schematic's
    /// and the system design's sets add their own): the compiler's error markers, the comments
    /// and their notes, task holders and the clipboard's container, none of them design content.
    /// </summary>
    public static class ModelConsts
    {
        public static readonly HashSet<TObjectId> IgnoredObjectsTypes = new HashSet<TObjectId>
        {
            TObjectId.eErrorMarker,
            TObjectId.eCommentThread,
            TObjectId.eCommentThreadNote,
            TObjectId.eTaskHolder,
            TObjectId.eClipBoardContainer,
        };
    }
}
