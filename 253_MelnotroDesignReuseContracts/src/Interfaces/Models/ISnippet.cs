/*
 * One snippet model with a read-only name, description, kind and revision and settable data and
 * preview file paths; RaiseOnDataLoaded takes a success flag and an error message, alongside a
 * DataLoaded event.
 */
using System;
using Melnotro.DesignReuse.Contracts.Events;
using RT_ClientServerInterface;

namespace Melnotro.DesignReuse.Contracts.Interfaces.Models
{
    public interface ISnippet
    {
        string Name { get; }
        string Description { get; }
        TReuseModelKind Kind { get; }
        string Revision { get; }

        string DataFullFileName { get; set; }
        string PreviewFullFileName { get; set; }

        void RaiseOnDataLoaded(bool isSuccess, string errorMessage);
        event EventHandler<SnippetDataLoadedEventArgs> DataLoaded;
    }
}
