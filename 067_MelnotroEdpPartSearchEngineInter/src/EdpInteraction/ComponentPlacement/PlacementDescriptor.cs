/*
 * Adds a placement's chosen symbol index, footprint guid, revision info and start time; equality
 * still ignores these additions.
 */
using System;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement
{
    public class PlacementDescriptor : ComponentDescriptor
    {
        public int SelectedSymbolIndex { get; set; }

        public string SelectedFootprintGuid { get; set; }
        
        public IRevisionInfo LastRevisionInfo { get; set; }

        public DateTime PlaceStartTime { get; set; }
    }
}
