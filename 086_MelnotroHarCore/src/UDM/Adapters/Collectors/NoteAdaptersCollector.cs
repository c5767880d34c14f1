/*
 * Creates a NoteAdapter with a new Guid for each HarnessNoteBase object the document returns, then
 * sorts the list by the adapters' default comparison. Every call rebuilds the list, so adapters
 * and ids are not reused between calls.
 */
using System;
using System.Collections.Generic;
using Melnotro.Har.Base.Design;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    internal class NoteAdaptersCollector
    {
        private readonly DocumentAdapter documentAdapter;

        public NoteAdaptersCollector(DocumentAdapter documentAdapter)
        {
            this.documentAdapter = documentAdapter;
        }

        public IReadOnlyList<NoteAdapter> Collect()
        {
            var result = new List<NoteAdapter>();

            foreach (var harnessNote in documentAdapter.Document.GetPlaceableObjectsByType<HarnessNoteBase>())
            {
                var noteAdapter = new NoteAdapter(Guid.NewGuid(), harnessNote, documentAdapter);
                result.Add(noteAdapter);
            }

            result.Sort();
            return result;
        }
    }
}
