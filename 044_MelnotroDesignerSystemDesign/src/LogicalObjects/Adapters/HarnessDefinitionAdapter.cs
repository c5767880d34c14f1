/*
 * Exposes a harness definition as ISdHarnessDefinition: its id, the project it came from, and
 * three indexed collections of entry, component and connection definitions. Each collection is
 * read with a count method and then item by item. Each item is wrapped in the adapter that
 * AdapterFactory returns for the requested interface.
 */
using System;
using System.Linq;

using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class HarnessDefinitionAdapter : BaseAdapter<HarnessDefinition>, ISdHarnessDefinition
    {
        internal HarnessDefinitionAdapter(HarnessDefinition adaptedObject)
            : base(adaptedObject)
        {
        }

        public int GetSdId()
        {
            return AdaptedObject.Id;
        }

        public string GetSource()
        {
            // A null Source throws NullReferenceException here, because it is dereferenced without
            // a check.
            return AdaptedObject.Source.SourceProject;
        }

        public int GetEntryCount()
        {
            // A null collection reports 0, so a caller that loops up to the count never calls
            // GetEntry on a null collection. Count() on a sequence that is not a collection
            // enumerates it on every call.
            return AdaptedObject.EntryDefinitions?.Count() ?? 0;
        }

        public ISdEntryDefinition GetEntry(int argIndex)
        {
            // ElementAt throws ArgumentOutOfRangeException for an index outside 0..count-1; the
            // same applies to components and connections below.
            return AdapterFactory.GetAdapter<ISdEntryDefinition>(AdaptedObject.EntryDefinitions.ElementAt(argIndex));
        }

        public int GetComponentCount()
        {
            return AdaptedObject.ComponentDefinitions?.Count() ?? 0;
        }

        public ISdComponentDefinition GetComponent(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdComponentDefinition>(AdaptedObject.ComponentDefinitions.ElementAt(argIndex));
        }

        public int GetConnectionCount()
        {
            return AdaptedObject.ConnectionEntriesConnectionDefinitions?.Count() ?? 0;
        }

        public ISdConnectionDefinition GetConnection(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdConnectionDefinition>(
                AdaptedObject.ConnectionEntriesConnectionDefinitions.ElementAt(argIndex));
        }
    }
}
