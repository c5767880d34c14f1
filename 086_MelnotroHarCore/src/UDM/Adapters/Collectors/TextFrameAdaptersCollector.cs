/*
 * Wraps each HarnessTextFrameBase object found in the document in a TextFrameAdapter, giving every
 * adapter a new Guid. Returns the list sorted by the adapters' own comparison; a document without
 * text frames yields an empty list.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.HarnessLibrary.Design;
using System;
using System.Collections.Generic;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    internal class TextFrameAdaptersCollector
    {
        private readonly DocumentAdapter documentAdapter;

        public TextFrameAdaptersCollector(DocumentAdapter documentAdapter)
        {
            this.documentAdapter = documentAdapter;
        }

        public IReadOnlyList<TextFrameAdapter> Collect()
        {
            var result = new List<TextFrameAdapter>();

            foreach (var harnessTextFrame in documentAdapter.Document.GetPlaceableObjectsByType<HarnessTextFrameBase>())
            {
                var textFrameAdapter = new TextFrameAdapter(Guid.NewGuid(), harnessTextFrame, documentAdapter);
                result.Add(textFrameAdapter);
            }


            result.Sort();
            return result;
        }
    }
}
