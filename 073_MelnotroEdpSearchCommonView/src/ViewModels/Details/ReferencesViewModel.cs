/*
 * Loads the reference list for a part and exposes it as an observable collection. The no-result
 * text becomes the offline message whenever the offline check returns true. The internal datasheet
 * entry can also be swapped for an external web reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details;

public class ReferencesViewModel : LoaderViewModelBase<IList<ReferenceViewModel>>
{
    private readonly Func<bool> isManagedOffline;

    public ReferencesViewModel(Func<Task<IList<ReferenceViewModel>>> resultTaskCreator, Func<bool> isManagedOffline)
        : base(resultTaskCreator)
    {
        this.isManagedOffline = isManagedOffline;
    }

    public ObservableCollectionEx<ReferenceViewModel> References { get; } = new();

    public string NoResultText => isManagedOffline() ? Constants.ManagedOfflineText : "No references";

    protected override void OnLoaded(IList<ReferenceViewModel> result)
    {
        // Change events are suppressed while clearing and filling, so the view gets one References
        // change after the block rather than one per item.
        using (References.DeclareSuppressChangeEventsBlock())
        {
            References.Clear();
            References.AddRange(result);
            HasResult = References.Count > 0;
        }

        OnPropertyChanged(nameof(References));
    }

    /// <summary>
    /// Only the first internal datasheet is replaced, and with none nothing is added. The new entry
    /// is appended at the end rather than placed where the old one was.
    /// </summary>
    public void AddExternalDatasheetIfNecessary(string caption, string url)
    {
        var refr = References.FirstOrDefault(reference => reference.IsInternalDatasheet);
        if (refr is not null)
        {
            References.Remove(refr);
            References.Add(new ReferenceViewModel(caption, url));
        }
    }
}
