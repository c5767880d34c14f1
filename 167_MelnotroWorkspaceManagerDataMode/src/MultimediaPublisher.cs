/*
 * Serves as the shared base for multimedia publishers: it keeps the list of generated files,
 * exposes the settings as PublishMultimediaSettings and computes frame geometry. DisplayDocument
 * hands each generated file's full path to the shell when OpenOutput is set.
 */
using System;
using System.Diagnostics;
using Melnotro.Edp.Classes.Utils;
using DXP;
using Melnotro.Dxp.Classes.Utils;
using System.IO;

namespace Melnotro.WorkspaceManager.DataModel
{
    abstract class MultimediaPublisher : Publisher
    {
        protected bool fFirstPage;
        protected TStringList fGeneratedFiles;

        public MultimediaPublisher(PublishSettings aPublishSettings, String configurationName, String targetPrefix, OutputGroup aOutputGroup) : base(aPublishSettings, configurationName, targetPrefix, aOutputGroup)
        {
            fFirstPage = true;
            fGeneratedFiles = new TStringList();
        }

        /// <summary>
        /// Casts the base settings, so the publisher must have been built with a
        /// PublishMultimediaSettings instance.
        /// </summary>
        protected PublishMultimediaSettings PublishMultimediaSettings
        {
            get { return (PublishMultimediaSettings) fPublishSettings; }
        }

        public override int GeneratedFileCount()
        {
            return fGeneratedFiles.Count;
        }

        public override String GetGeneratedFile(int i)
        {
            return fGeneratedFiles[i];
        }

        public override void DisplayDocument()
        {
            if (PublishMultimediaSettings.OpenOutput)
            {
                for (int i = 0, count = fGeneratedFiles.Count; i < count; i++)
                {
                    Process _ = Melnotro.Dxp.Classes.Utils.ProcessHelper.SafeStartProcess(
                        new ProcessStartInfo(Path.GetFullPath(fGeneratedFiles[i])){ UseShellExecute = true }
                    );
                }
            }
        }

        /// <summary>
        /// Fits an image into a fixed frame while keeping its aspect ratio, and centres it: the
        /// relatively wider side fills the frame, and the other side is scaled and offset by half
        /// the spare space. For a 1600x900 image in an 800x800 frame, h becomes round(900*800/1600)
        /// = 450 and y = (800-450)&gt;&gt;1 = 175, with x = 0 and w = 800. Equal ratios fill the
        /// frame exactly, and without FixedDimensions every output is 0.
        /// </summary>
        protected virtual void GetOutputDimensions(int imageWidth, int imageHeight, out int targetWidth, out int targetHeight, out int x, out int y, out int w, out int h)
        {
            targetWidth = 0;
            targetHeight = 0;
            x = 0;
            y = 0;
            w = 0;
            h = 0;
            if (PublishMultimediaSettings.FixedDimensions)
            {
                targetWidth = PublishMultimediaSettings.Width;
                targetHeight = PublishMultimediaSettings.Height;
                x = 0;
                y = 0;
                w = targetWidth;
                h = targetHeight;
                if ((Double)(imageWidth) / imageHeight > (Double)targetWidth / targetHeight)
                {
                    h = (int)Math.Round(imageHeight * ((Double)(targetWidth) / imageWidth));
                    y = (targetHeight - h) >> 1;
                }
                else if ((Double)(imageWidth) / imageHeight < (Double)targetWidth / targetHeight)
                {
                    w = (int)Math.Round(imageWidth * ((Double)(targetHeight) / imageHeight));
                    x = (targetWidth - w) >> 1;
                }
            }
        }
    }
}
