using RT_PCB;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Plugins.ReuseTopology.PcbPrimitives
{
    /// <summary>
    /// The board's nets and components, read once by a board iterator over all layers and wrapped
    /// through the shared context.
    /// </summary>
    public partial class PcbBoard
    {
        private HashSet<PcbNet> LoadNets()
            => new HashSet<PcbNet>(LoadObjects(TObjectId.eNetObject).Cast<IPCB_Net>().Select(ToPcbNet));

        private HashSet<PcbComponent> LoadComponents()
            => new HashSet<PcbComponent>(LoadObjects(TObjectId.eComponentObject).Cast<IPCB_Component>().Select(ToPcbComponent));

        private List<IPCB_Primitive> LoadObjects(TObjectId objectId)
        {
            using var it = Primitive.GetIterator();
            it.Iterator.AddFilter_ObjectSet(new TObjectSet(objectId));
            it.Iterator.AddFilter_AllLayers();
            return it.ToList();
        }
    }
}
