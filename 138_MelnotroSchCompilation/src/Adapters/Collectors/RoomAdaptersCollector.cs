/*
 * Collects the rooms set on the given component classes, skipping classes without a room; the
 * input order is kept, and a room shared by several classes appears once for each.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Model;

namespace Melnotro.Sch.Compilation.Adapters.Collectors
{
    public class RoomAdaptersCollector
    {
        private readonly IReadOnlyList<ComponentClassAdapter> componentClassAdapters;

        public RoomAdaptersCollector(IReadOnlyList<ComponentClassAdapter> componentClassAdapters) => this.componentClassAdapters = componentClassAdapters;

        public IReadOnlyList<RoomAdapter> CollectRoomAdapters() => componentClassAdapters.Where(cca => cca.Room != null).Select(cca=>cca.Room).ToList();
    }
}
