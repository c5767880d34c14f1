/*
 * Stores the images for the HTML report as PNG files in a cache folder and tracks them in
 * StoredImages, whose order is the order the images are listed in. AddImage and
 * MakeScreenshotFromCanvas share one counter that numbers both the file name and the caption.
 * Numbers stay unique until Reset, which wipes the folder and restarts the counter at zero. Save
 * copies every stored image into a result folder. It then moves the NoManaged images to
 * ImagesToDeleting and deletes their cached files, while screenshot and probe images stay cached
 * for later reports.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Drawing;
using PDNA.Common;
using Melnotro.Controls.Wpf;
using PDNAnalyzer.Source_Code.Report.Messages;
using PDNA.DataModel;
using PDNAnalyzer.Source_Code.Report.Parts;

namespace PDNAnalyzer.Source_Code.Report
{
    public class ImagesHelper
    {
        private const string CacheFolderName = "ImagesCache";
        private const string ImagesFolderName = "Images";
        private const string ImageExtension = ".png";

        public List<ImageDescription> StoredImages { get; private set; }
        /// <summary>
        /// Images already removed from StoredImages whose cache files may still be on disk. An
        /// entry stays here until File.Delete succeeds for it.
        /// </summary>
        public List<ImageDescription> ImagesToDeleting { get; private set; }

        /// <summary>
        /// Each creating call increments the counter before using it, so the first image after
        /// construction or Reset is number 1.
        /// </summary>
        int counter = 0;
        string cacheFolderPath;

        public ScreenshotsHelper ScreenshotsHelper { get; private set; }
        /// <summary>
        /// A separate sequence handed out by IncreaseAndGetEndToEndAuxiliaryCounter. Image creation
        /// does not change it; only Reset does.
        /// </summary>
        public int EndToEndAuxiliaryCounter { get; private set; }
        public ImagesHelper(ScreenshotsHelper screenshotsHelper, string imagesCacheFolder)
        {
            ScreenshotsHelper = screenshotsHelper;
            this.StoredImages = new List<ImageDescription>();
            this.ImagesToDeleting = new List<ImageDescription>();
            // Images live in an ImagesCache subfolder of the given folder. ReinitFolder deletes
            // that subfolder with all its contents and recreates it, so files cached by an earlier
            // instance are gone.
            this.cacheFolderPath = imagesCacheFolder + Path.DirectorySeparatorChar + CacheFolderName;
            ReinitFolder(cacheFolderPath);

        }

        /// <summary>
        /// Moves an image from the listed set to the pending-delete set without touching its file.
        /// DeleteMarkedImages removes the file from disk.
        /// </summary>
        public void MarkImageAsDeleted(ImageDescription description)
        {
            this.ImagesToDeleting.Add(description);
            this.StoredImages.Remove(description);
        }

        public void DeleteMarkedImages()
        {
            var deletedList = new List<ImageDescription>();
            // An IOException, for example from a file still held open, is swallowed and leaves the
            // entry in the list, so a later call retries it. Other exception types propagate.
            foreach (var item in this.ImagesToDeleting)
            {
                try
                {
                    File.Delete(item.FullFilePath);
                    deletedList.Add(item);
                }
                catch (IOException)
                {
                }
            }
            // Removal happens in a second pass because changing ImagesToDeleting inside the
            // foreach above would throw InvalidOperationException.
            foreach (var item in deletedList)
            {
                this.ImagesToDeleting.Remove(item);
            }
        }

        public ImageDescription AddImage(System.Drawing.Bitmap bmp, string caption, object assotiatedObject, ManagingType managingType)
        {
            counter++;
            ImageDescription desc = new ImageDescription();

            // caption is a composite format string whose {0} receives the counter text. "Fig {0}"
            // with counter 7 becomes "Fig " plus IntToStrWidthLength(7, 3). Stray braces make
            // string.Format throw FormatException.
            desc.Caption = string.Format(caption, StringUtils.IntToStrWidthLength(counter, 3));
            desc.AssotiatedObject = assotiatedObject;
            desc.Width = bmp.Width;
            desc.Height = bmp.Height;
            desc.Managing = managingType;

            // The file name comes from the counter alone, so it does not repeat between resets.
            // Within a single folder lifetime every image gets its own file.
            string fileName = StringUtils.IntToStrWidthLength(counter, 3) + ImageExtension;

            // The relative path starts with the same "Images" folder name that
            // SimulationReport.Save copies into, so report HTML can refer to images relative to
            // the report file.
            desc.RelativeFilePath = ImagesFolderName + Path.DirectorySeparatorChar + fileName;
            desc.FullFilePath = cacheFolderPath + Path.DirectorySeparatorChar + fileName;

            bmp.Save(desc.FullFilePath, ImageFormat.Png);

            this.StoredImages.Add(desc);
            return desc;
        }

        public ImageDescription MakeScreenshotFromCanvas(Canvas canvas, string caption, string networkName)
        {
            // A null canvas returns before the counter moves, so numbering has no gaps.
            if (canvas == null)
                return null;

            counter++;
            ImageDescription desc = new ImageDescription();

            // Unlike AddImage, the caption is not a format string. The counter text and ": " are
            // put in front, so counter 12 and "Net map" give IntToStrWidthLength(12, 3) + ": Net
            // map".
            desc.Caption = StringUtils.IntToStrWidthLength(counter, 3) + ": " + caption;
            desc.AssotiatedObject = networkName;
            // RenderSize is cast to int, which drops fractions. The same truncated size is used
            // for the bitmap and the crop.
            desc.Width = (int)canvas.RenderSize.Width;
            desc.Height = (int)canvas.RenderSize.Height;
            desc.Managing = ManagingType.NoManaged;

            string fileName = StringUtils.IntToStrWidthLength(counter, 3) + ImageExtension;
            desc.RelativeFilePath = ImagesFolderName + Path.DirectorySeparatorChar + fileName;
            desc.FullFilePath = cacheFolderPath + Path.DirectorySeparatorChar + fileName;

            // At 96 DPI one device-independent unit is one pixel, so the bitmap has the canvas's
            // size in pixels.
            var bmp = new RenderTargetBitmap( (int) canvas.RenderSize.Width, (int) canvas.RenderSize.Height, 96, 96, System.Windows.Media.PixelFormats.Default);
            bmp.Render(canvas);
            var cropped = new CroppedBitmap(bmp, new System.Windows.Int32Rect(0, 0, (int) canvas.RenderSize.Width, (int) canvas.RenderSize.Height) );

            var png = new PngBitmapEncoder();
            png.Frames.Add(BitmapFrame.Create(cropped));
            // The using block closes the file before Save can later copy it.
            using (var fStream = File.OpenWrite(desc.FullFilePath))
            {
                png.Save(fStream);
            }

            this.StoredImages.Add(desc);
            return desc;
        }

        /// <summary>
        /// Finds the position in StoredImages by reference identity. Returns -1 when the image is
        /// not stored, for example after MarkImageAsDeleted.
        /// </summary>
        public int FindImageOrderIndex(ImageDescription im)
        {
            int j = 0;
            foreach (var item in this.StoredImages)
            {
                if (item == im)
                    return j;
                j++;
            }

            return -1;
        }

        /// <summary>
        /// Both images must be in StoredImages; an index of -1 makes the list indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SwitchImagesOrdering(ImageDescription im1, ImageDescription im2)
        {
            var ind1 = this.FindImageOrderIndex(im1);
            var ind2 = this.FindImageOrderIndex(im2);
            this.StoredImages[ind2] = im1;
            this.StoredImages[ind1] = im2;
        }

        /// <summary>
        /// Keeps images whose Managing value is among managingTypes and whose AssotiatedObject is
        /// the same instance. With no managingTypes nothing matches. Because == on object compares
        /// references, two equal strings held as distinct instances do not match.
        /// </summary>
        public List<ImageDescription> FilterStoredImagesByAssotiatedObject(object assotiatedObject, params ManagingType[] managingTypes)
        {
            var res = new List<ImageDescription>();
            foreach (var item in this.StoredImages)
            {
                if ((new List<ManagingType>(managingTypes)).Contains(item.Managing) && (item.AssotiatedObject == assotiatedObject))
                {
                    res.Add(item);
                }
            }
            return res;
        }

        /// <summary>
        /// A recursive delete followed by create leaves the folder existing and empty.
        /// </summary>
        void ReinitFolder(string folderName)
        {
            if (Directory.Exists(folderName))
            {
                Directory.Delete(folderName, true);
            }

            Directory.CreateDirectory(folderName);
        }

        /// <summary>
        /// Restarting the counter is consistent because the folder is wiped at the same time, so
        /// new files cannot meet old names.
        /// </summary>
        public void Reset()
        {
            this.counter = 0;
            EndToEndAuxiliaryCounter = 0;
            this.StoredImages.Clear();
            this.ImagesToDeleting.Clear();
            ReinitFolder(cacheFolderPath);
        }

        public int IncreaseAndGetEndToEndAuxiliaryCounter()
        {
            EndToEndAuxiliaryCounter++;
            return EndToEndAuxiliaryCounter;
        }

        public void Save(string resultFolderPath)
        {
            // The destination is wiped first, so anything already in resultFolderPath is lost.
            ReinitFolder(resultFolderPath);

            var markedAsDeletedImages = new List<ImageDescription>();
            foreach (var item in this.StoredImages)
            {
                var destinationFullPath = resultFolderPath + Path.DirectorySeparatorChar + Path.GetFileName(item.FullFilePath);
                // File.Copy without the overwrite flag throws when the target exists, so a
                // same-named file is removed first. If that delete fails with an IOException, the
                // copy below falls into the message box.
                if (File.Exists(destinationFullPath))
                {
                    try
                    {
                        File.Delete(destinationFullPath);
                    }
                    catch (IOException)
                    {
                    }
                }

                // Recreates the folder if it disappeared between iterations, so Copy has a target
                // folder.
                if (!Directory.Exists(resultFolderPath))
                {
                    Directory.CreateDirectory(resultFolderPath);
                }

                try
                {
                    // A failed copy shows a message box and the loop goes on with the next image.
                    // That image still goes through the NoManaged check below.
                    File.Copy(item.FullFilePath, destinationFullPath);
                }
                catch (Exception)
                {
                    Melnotro.Controls.Wpf.MessageBox.Show("Error while trying to access the file: " + Path.GetFileName(item.FullFilePath), "Error!", MessageBoxButton.OK, MessageBoxImage.Error);

                }

                if (item.Managing == ManagingType.NoManaged)
                {
                    //because they are no more needed for creating reports
                    markedAsDeletedImages.Add(item);
                }
            }

            // Marking waits until the loop ends because MarkImageAsDeleted removes items from
            // StoredImages, the list the loop enumerates.
            foreach (var item in markedAsDeletedImages)
            {
                this.MarkImageAsDeleted(item);
            }
            this.DeleteMarkedImages();
        }

        /// <summary>
        /// Decides what Save does with an image after copying it: NoManaged images leave the cache,
        /// while the other two kinds stay in StoredImages.
        /// </summary>
        public enum ManagingType
        {
            NoManaged,
            ManagedAsScreenshot,
            ManagedAsProbeResult
        }

        public class ImageDescription
        {
            public string Caption { get; set; }
            public Object AssotiatedObject { get; set; }
            //Дополнительный информационный объект, который при необходимости (например, при добавлении ссылок в результирующий отчет)
            //альтернативно идентифицирует этот изображение
            public SimulationReportMessageBase AdditionalInfoObject { get; set; }
            public string FullFilePath { get; set; }
            public string RelativeFilePath { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
            public ManagingType Managing { get; set; }
        }

    }
}
