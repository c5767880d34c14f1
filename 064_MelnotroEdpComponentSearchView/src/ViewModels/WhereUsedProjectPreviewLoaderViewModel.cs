/*
 * Loads the preview image and tooltip for a single where-used item. Once the base loader delivers
 * the data through OnLoaded, the tooltip is set and the preview task is started. An already
 * finished task is decoded at once. Otherwise State is Working until a continuation decodes the
 * image and sets State back to Work.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public class WhereUsedProjectPreviewLoaderViewModel : LoaderViewModelBase<IWhereUsedData>, IPhotoLoaderViewModel
    {
        private ImageSource? photo;
        private object? photoTooltip;

        public WhereUsedProjectPreviewLoaderViewModel(Func<Task<IWhereUsedData>> whereUsedDataTaskFunc)
            : base(whereUsedDataTaskFunc)
        {
            
        }

        public ImageSource? Photo
        {
            get => photo;
            private set => Set(ref photo, value);
        }

        public object? PhotoTooltip
        {
            get => photoTooltip;
            private set => Set(ref photoTooltip, value);
        }

        protected override void OnLoaded(IWhereUsedData? whereUsedData)
        {
            if (whereUsedData is not null)
            {
                StartLoadingPhoto(whereUsedData);
                // Soft-deleted items show "Item is deleted" instead of their name.
                PhotoTooltip = whereUsedData.IsItemSoftDeleted ? "Item is deleted" : whereUsedData.Name;
            }
        }

        private void StartLoadingPhoto(IWhereUsedData whereUsedData)
        {
            var whereUsedPreviewTask = whereUsedData.GetWhereUsedPreviewAsync();
            // A task that is already finished is decoded synchronously and leaves State untouched.
            if (whereUsedPreviewTask.IsCompleted)
            {
                Photo = CreateImageSource(whereUsedPreviewTask);
            }
            else
            {
                State = LoaderState.Working;
                // The continuation runs when the preview task ends and then updates both State and
                // Photo.
                whereUsedPreviewTask.ContinueWith(task =>
                {
                    State = LoaderState.Work;
                    Photo = CreateImageSource(task);
                });
            }
        }

        private ImageSource CreateImageSource(Task<IWhereUsedPreview> whereUsedPreviewTask)
        {
            // The OnLoad cache option decodes the pixels during Create, so the image stays valid
            // after the using block disposes the stream. Freeze makes the image immutable, which
            // lets WPF use it from another thread.
            using var stream = new MemoryStream(whereUsedPreviewTask.Result.Data);
            stream.Seek(0, SeekOrigin.Begin);
            var imageSource = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            imageSource.Freeze();
            return imageSource;
        }
    }
}
