/*
 * Gathers the board primitives and terminator vertices that make up one connection, and derives
 * its pads and default name, handle and net values from them. Pins is cached in _pins and rebuilt
 * on next read after AddPrimitiveOfVertex or MergeWith clears the cache. The Default* properties
 * all read that pad list, so they change as terminators are added or merged.
 */
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Connections;
using RT_PCB;

namespace TeldeZa.Contracts.Connections
{
    public class WideConnection
    {
        /// <summary>
        /// Cached result of Pins; null means it must be rebuilt from Terminators on next access.
        /// </summary>
        private List<IPCB_Pad> _pins;

        public WideConnection()
        {
        }

        /// <summary>
        /// A connection of a board made from its pins directly rather than from a graph's terminators.
        /// </summary>
        public WideConnection(IPCB_Board board)
        {
            Board = board;
        }

        public IPCB_Board Board { get; }
        public HashSet<IPCB_Primitive> Primitives { get; } = new();
        public HashSet<CGVertex> Terminators { get; } = new();

        /// <summary>
        /// Keeps only terminator vertices flagged as pads and casts their primitives to pads, in
        /// the set's enumeration order.
        /// </summary>
        public List<IPCB_Pad> Pins => _pins ??= Terminators
            .Where(v => v.IsPad)
            .Select(v => v.Primitive)
            .Cast<IPCB_Pad>()
            .ToList();

        public string Name { get; set; }
        public string Handle { get; set; }
        public string NetName { get; set; }
        public string NetHandle { get; set; }

        /// <summary>
        /// Every vertex contributes its primitive, but only terminators join Terminators, and only
        /// then is the pin cache dropped.
        /// </summary>
        public void AddPrimitiveOfVertex(CGVertex vertex)
        {
            if (vertex.IsTerminator)
            {
                Terminators.Add(vertex);
                _pins = null;
            }
            Primitives.Add(vertex.Primitive);
        }

        /// <summary>
        /// Returns null when every pin yields null or empty, which includes having no pins at all,
        /// since All is true on an empty sequence. Otherwise the values are sorted before joining
        /// so the result does not depend on pin order, e.g. "U1-2" and "R3-1" become "R3-1, U1-2".
        /// </summary>
        private string GetPinsInfo(System.Func<IPCB_Pad, string> getInfoFunc)
        {
            var infoList = Pins.Select(p => getInfoFunc(p)).ToList();
            if (infoList.All(string.IsNullOrEmpty))
            {
                return null;
            }
            infoList.Sort();
            return string.Join(", ", infoList);   
        }

        public string DefaultName
        {
            get
            {
                // Unnamed pins count as "Noname", so this is null only when there are no pins.
                return GetPinsInfo(p => string.IsNullOrEmpty(p.GetFullName()) ? "Noname" : p.GetFullName());
            }
        }

        public string DefaultHandle
        {
            get
            {
                return GetPinsInfo(p => p.GetState_UniqueId());
            }
        }

        public string DefaultNetName
        {
            get
            {
                // Only the first pin's net is used; "Nonet" stands in when there are no pins or
                // that pin has no net.
                return Pins.FirstOrDefault()?.GetPrimitiveNet()?.GetState_Name() ?? "Nonet";
            }
        }

        public string DefaultNetHandle
        {
            get
            {
                var net = Pins.FirstOrDefault()?.GetPrimitiveNet();
                // Null when there are no pins or the first pin has no net.
                return net == null ? null : PcbHandles.GetHandle((IPCB_Primitive)net, false);
            }
        }

        /// <summary>
        /// Clears the pin cache because merged terminators can add pads.
        /// </summary>
        public void MergeWith(WideConnection anotherConnection)
        {
            Primitives.AddRange(anotherConnection.Primitives);
            Terminators.AddRange(anotherConnection.Terminators);
            _pins = null;
        }
        
        public override string ToString()
        {
            return Name;
        }
    }
}
