/*
 * Loads a part photo for display. The loader base supplies the photo URI, given directly or from
 * an async factory, and OnLoaded starts fetching the image through CachedImages and sets a tooltip
 * built from the URI. A third constructor takes an image that is already loaded and marks the
 * loader Ready without any URI.
 */
using Melnotro.Interop;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Media;
using Melnotro.SupplyChain.Views;
using Melnotro.SupplyChain.Views.Helpers;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Common;

public class PhotoLoaderViewModel : LoaderViewModelBase<Uri>, IPhotoLoaderViewModel
{
    private ImageSource photo;
    private object photoTooltip;

    public PhotoLoaderViewModel(Uri result) : base(result)
    {
    }

    public PhotoLoaderViewModel(Func<Task<Uri>> photoUriTaskFunc) : base(photoUriTaskFunc)
    {
    }

    public PhotoLoaderViewModel(ImageSource image) : base(default(Uri))
    {
        photo = image;

        State = LoaderState.Ready;
    }

    public ImageSource Photo
    {
        get => photo;
        private set => Set(ref photo, value);
    }

    public object PhotoTooltip
    {
        get => photoTooltip;
        private set => Set(ref photoTooltip, value);
    }

    protected override void OnLoaded(Uri photoUri)
    {
        if (photoUri != null)
        {
            StartLoadingPhoto(photoUri);
            PhotoTooltip = DatasheetTooltipHelper.GetTooltip(photoUri);
        }
    }
    
    private void StartLoadingPhoto(Uri uri)
    {
        var task = CachedImages.FromUrlAsync(uri);
        // When the returned task has already completed, the photo is set at once and the state is
        // left to the loader base.
        if (task.Status == TaskStatus.RanToCompletion)
        {
            Photo = task.Result;
        }
        else
        {
            // Otherwise this state signals that loading goes on after OnLoaded returns, until the
            // continuation sets it back to Ready.
            State = LoaderState.LoadingContinuesManually;
            // This continuation runs on a thread-pool thread. A faulted or canceled download
            // leaves the photo empty.
            task.ContinueWith(task =>
            {
                State = LoaderState.Ready;
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    Photo = task.Result;
                }
            });
        }
    }
}
