/*
 * Creates a channel class adapter for each logical document that has more than one physical
 * document. Each adapter is named after that document's schematic and receives every physical
 * document together with its room name. The list is sorted by the base class before it is
 * returned.
 */
using System.Collections.Generic;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters.Collectors
{
    public class ChannelClassAdaptersCollector : ObjectClassAdaptersCollector
    {
        private readonly DocumentFlattenedAdapter documentFlattenedAdapter;
        
        
        public ChannelClassAdaptersCollector(DocumentFlattenedAdapter documentFlattenedAdapter)
        {
            this.documentFlattenedAdapter = documentFlattenedAdapter;
        }
        
        public IReadOnlyList<ChannelClassAdapter> CollectChannelClassAdapters()
        {
            var list = new List<ChannelClassAdapter>();

            foreach (var documentLogicalAdapter in this.documentFlattenedAdapter.Project.GetDocumentLogicalAdapters())
            {
                // A logical document with zero or one physical documents is skipped, since it does
                // not form a class.
                if (documentLogicalAdapter.DM_PhysicalDocumentCount() > 1)
                {
                    // Each call uses Layer3Id.Create, so repeated collection produces new ids.
                    var channelClassAdapter = new ChannelClassAdapter(Layer3Id.Create(), documentLogicalAdapter.Schematic.GetName(), this.documentFlattenedAdapter);
                    foreach (var documentPhysicalAdapter in documentLogicalAdapter.GetDocumentPhysicalAdapters())
                    {
                        channelClassAdapter.AddDocumentPhysical(documentPhysicalAdapter, documentPhysicalAdapter.DM_PhysicalRoomName());
                    }
                    list.Add(channelClassAdapter);
                }
            }
            
            this.SortObjectClassAdapters(list);
            return list;
        }
    }
}
