/*
 * Gives the layout drawing's signal collector a signal adapter type; all behaviour comes from
 * SignalAdapterBase.
 */
using System;
using System.Collections.Generic;

using Melnotro.Sch.Layer2Base.Design;


namespace Melnotro.Har.Core.UDM.Adapters
{
    public class LayoutNetSignalAdapter : SignalAdapterBase
    {
        public LayoutNetSignalAdapter(Guid id, Layer2Id layer2Id, IReadOnlyList<PinAdapter> pinAdapters, RT_Workspace.IDocument ownerDocument)
            : base(id, layer2Id, pinAdapters, ownerDocument)
        {
        }
    }
}
