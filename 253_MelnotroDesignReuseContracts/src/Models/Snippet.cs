/*
 * Snippet model whose identity fields are fixed at construction, while its data and preview file
 * paths are set later. RaiseOnDataLoaded notifies subscribers once loading finishes.
 */
using System;
using Melnotro.DesignReuse.Contracts.Events;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using RT_ClientServerInterface;
using ISnippet = Melnotro.DesignReuse.Contracts.Interfaces.Models.ISnippet;

namespace Melnotro.DesignReuse.Contracts.Models
{
    public class Snippet : ISnippet
    {
        public Snippet(string name, string description, TReuseModelKind kind, string revision)
        {
            Name = name;
            // A null description becomes an empty string; name and revision are stored as given.
            Description = description ?? string.Empty;
            Kind = kind;
            Revision = revision;
        }
        
        public string Name { get; }
        
        public string Description { get; }
        
        public TReuseModelKind Kind { get; }
        
        public string Revision { get; }

        public string DataFullFileName { get; set; }

        public string PreviewFullFileName { get; set; }

        public event EventHandler<SnippetDataLoadedEventArgs> DataLoaded;

        public void RaiseOnDataLoaded(bool isSuccess, string errorMessage)
        {
            // Does nothing when there are no subscribers; each call creates a new event-args
            // object.
            DataLoaded?.Invoke(this, new SnippetDataLoadedEventArgs(isSuccess, errorMessage));
        }
    }
}
