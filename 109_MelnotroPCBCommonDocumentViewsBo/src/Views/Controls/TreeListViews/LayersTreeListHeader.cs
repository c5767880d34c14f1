/*
 * Tree header node that wraps an arbitrary data object and raises a Data property-change
 * notification when that object is replaced. LayersTypeTemplateSelector gives it the component
 * layers header template.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Controls.TreeListViews;

public class LayersTreeListHeader : NotifyPropertyBase
{
    private object data;

    public LayersTreeListHeader(object data)
    {
        this.data = data;
    }

    public object Data
    {
        get { return data; }
        set
        {
            data = value;
            RaisePropertyChanged("Data");
        }
    }
}
