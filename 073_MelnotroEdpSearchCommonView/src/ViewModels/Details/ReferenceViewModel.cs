/*
 * One reference entry that can be opened or copied. A reference either gets a web URL up front or
 * loads its URL on demand through the loader base. Both commands first call GetUrl, which loads
 * under a wait cursor only while url is unset and the reference is not a web reference. They then
 * open the URL or put it on the clipboard.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.SupplyChain.Views.Helpers;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details;

public class ReferenceViewModel : LoaderViewModelBase<string>
{
    /// <summary>
    /// A shared completed task, so web references need no real loader.
    /// </summary>
    private static readonly Task<string> EmptyTask = Task.FromResult(string.Empty);

    private static readonly Func<Task<string>> EmptyTaskFunc = () => EmptyTask;

    private string url;

    public ReferenceViewModel(
        Func<Task<string>> resultTaskCreator,
        string caption, 
        ReferenceContentType contentType,
        string fileName) : base(resultTaskCreator)
    {
        Caption = caption;
        ContentType = contentType;
        ExportCommand = new AsyncCommand(ExportExecuteAsync);
        CopyToClipboardCommand = new AsyncCommand(CopyToClipboardExecuteAsync);
    }

    /// <summary>
    /// Web references already know their URL, so the loader factory only returns an empty string
    /// and ContentType is WebReference.
    /// </summary>
    public ReferenceViewModel(
        string caption,
        string uri,
        bool isInternalDatasheet = false) : this(EmptyTaskFunc, caption, ReferenceContentType.WebReference, uri)
    {
        Caption = caption;
        url = uri;
        IsInternalDatasheet = isInternalDatasheet;
    }

    public string Caption { get; }

    public ReferenceContentType ContentType { get; }

    public bool IsInternalDatasheet { get; }

    public ICommand ExportCommand { get; }

    public ICommand CopyToClipboardCommand { get; }
    
    public async Task GetUrl()
    {
        // There is nothing to load when the URL is known or the reference is a web reference,
        // which got its URL in the constructor.
        if (url is not null || ContentType == ReferenceContentType.WebReference)
        {
            return;
        }
    
        using (new WaitCursor())
        {
            await LoadAsync(null);
        }
    }
    
    /// <summary>
    /// Non-web content is started through ProcessHelper. Web references are opened as a Uri, which
    /// throws if url is not a valid absolute URI.
    /// </summary>
    private void NavigateToUrl()
    {
        if (ContentType != ReferenceContentType.WebReference)
        {
            ProcessHelper.SafeStartProcess(url);
        }
        else
        {
            UriUtils.NavigateUri(new Uri(url));
        }
    }
    
    private async Task ExportExecuteAsync()
    {
        await GetUrl();
    
        if (url is not null)
        {
            NavigateToUrl();
        }
    }
    
    private async Task CopyToClipboardExecuteAsync()
    {
        await GetUrl();

        if (url is not null)
        {
            // UnicodeText places the plain URL string on the clipboard.
            Clipboard.SetData(DataFormats.UnicodeText, url);
        }
    }

    /// <summary>
    /// A null result leaves url null, so both commands skip navigation and copying.
    /// </summary>
    protected override void OnLoaded(string result)
    {
        url = result;
    }
}
