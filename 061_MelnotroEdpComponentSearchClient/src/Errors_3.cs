/*
 * Turns progress reports from an integrated-library component search into arrays of library and
 * component pairs for a callback the caller supplies. SearchLibraryEventHandler is built with
 * three delegates: one runs on start, one receives each batch, and one builds the component info
 * for a result once its library metadata has been looked up. Each HandleProgress call builds a
 * fresh batch, and nothing is kept between calls.
 */
using RT_IntegratedLibrary;
using Melnotro.Edp.ComponentSearch.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
    internal class SearchLibraryResult
    {
        public SearchLibraryResult(ILibraryMetadata library, IComponentInfo component)
        {
            Library = library;
            Component = component;
        }
        public ILibraryMetadata Library { get; }
        public IComponentInfo Component { get; }
    }    
    
    internal sealed class SearchLibraryEventHandler : ISearchLibraryEventHandler
    {
        private readonly Action handleStart;
        private readonly Action<SearchLibraryResult []> callback;
        private readonly Func<ISearchComponentResult, ILibraryMetadata, IComponentInfo> getComponentInfo;
        
        public SearchLibraryEventHandler(Action handleStart, Action<SearchLibraryResult []> callback, Func<ISearchComponentResult, ILibraryMetadata, IComponentInfo> getComponentInfo) 
        {
            this.handleStart = handleStart;
            this.callback = callback;
            this.getComponentInfo = getComponentInfo;
        }

        public void HandleStart()
        {
            handleStart?.Invoke();
        }

        public void HandleProgress(ISearchComponentResultList argResult, string argMessage)
        {
            var items = new List<SearchLibraryResult>();
            // Metadata is looked up by each result's library GUID before getComponentInfo runs, so
            // the delegate gets the result together with whatever the lookup returned. An empty
            // result list gives the callback an empty array.
            foreach (var library in argResult.GetEnumerable<ISearchComponentResult>())
            {
                var meta = LocalLibraryHelper.GetDataReader().GetMetadataByGUID(library.LibraryGUID());
                var args = getComponentInfo.Invoke(library, meta);
                items.Add(new SearchLibraryResult(meta, args));
            }
            callback?.Invoke(items.ToArray());
        }
    }
}
