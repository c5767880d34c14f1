/*
 * Maps the multimedia export settings of a PublishMultimediaSettings object onto the
 * IWSM_PublishMultimediaSettings interface, on top of the general publish settings from
 * PublishSettingsAdapter. Each Get reads one property of the wrapped object and each Set writes it
 * back. Values round-trip unchanged except where a type conversion is made. The FFmpeg pixel
 * format and codec id are enums on the wrapped object but plain integers on the interface, so they
 * are cast in both directions. String setters go through DXP.StringUtils.Unnull first.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PublishMultimediaSettingsAdapter : PublishSettingsAdapter, WS_Interfaces.IWSM_PublishMultimediaSettings
    {
        public PublishMultimediaSettingsAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        /// <summary>
        /// This class and its base each fetch the adapted object typed to their own level; both
        /// properties are private, so neither hides the other.
        /// </summary>
        private PublishMultimediaSettings AdaptedObject => GetAdaptedObject<PublishMultimediaSettings>();


        #region WS_Interfaces.IWSM_PublishMultimediaSettings Members

        public string GetAviCompression()
        {
            return AdaptedObject.AviCompression;
        }

        public rt_basic.TPixelFormat GetAviPixelFormat()
        {
            return AdaptedObject.AviPixelFormat;
        }

        public int GetAviQuality()
        {
            return AdaptedObject.AviQuality;
        }

        /// <summary>
        /// Enum-to-int conversion: the underlying numeric value of FFmpegPixelFormat is returned as
        /// it is.
        /// </summary>
        public int GetFFmpegPixelFormat()
        {
            return (int)AdaptedObject.FFmpegPixelFormat;
        }

        public int GetFFmpegQuality()
        {
            return AdaptedObject.FFmpegQuality;
        }

        public int GetFFmpegVideoCodecId()
        {
            return (int)AdaptedObject.FFmpegVideoCodecId;
        }

        public bool GetFixedDimensions()
        {
            return AdaptedObject.FixedDimensions;
        }

        /// <summary>
        /// The frame rate is held as a double (FramesPerSecond) and a separate int denominator. The
        /// adapter keeps them as two independent values and does not combine or check them.
        /// </summary>
        public double GetFramesPerSecond()
        {
            return AdaptedObject.FramesPerSecond;
        }

        public int GetFramesPerSecondDenom()
        {
            return AdaptedObject.FramesPerSecondDenom;
        }

        public int GetHeight()
        {
            return AdaptedObject.Height;
        }

        public string GetMediaFormat()
        {
            return AdaptedObject.MediaFormat;
        }

        public bool GetMultiFile()
        {
            return AdaptedObject.MultiFile;
        }

        public int GetWidth()
        {
            return AdaptedObject.Width;
        }

        public int GetWmvQuality()
        {
            return AdaptedObject.WmvQuality;
        }

        public string GetWmvVideoCodecName()
        {
            return AdaptedObject.WmvVideoCodecName;
        }

        public void SetAviCompression(string argValue)
        {
            AdaptedObject.AviCompression = DXP.StringUtils.Unnull(argValue);
        }

        public void SetAviPixelFormat(rt_basic.TPixelFormat argValue)
        {
            AdaptedObject.AviPixelFormat = argValue;
        }

        public void SetAviQuality(int argValue)
        {
            AdaptedObject.AviQuality = argValue;
        }

        /// <summary>
        /// C# allows any int to be cast to an enum without a range check, so an out-of-range value
        /// is stored as given. For example, SetFFmpegPixelFormat(7) followed by
        /// GetFFmpegPixelFormat() returns 7 whether or not 7 names a member.
        /// </summary>
        public void SetFFmpegPixelFormat(int argValue)
        {
            AdaptedObject.FFmpegPixelFormat = (FFmpegDeclarations.TAVPixelFormat)argValue;
        }

        public void SetFFmpegQuality(int argValue)
        {
            AdaptedObject.FFmpegQuality = argValue;
        }

        public void SetFFmpegVideoCodecId(int argValue)
        {
            AdaptedObject.FFmpegVideoCodecId = (FFmpegDeclarations.TAVCodecID)argValue;
        }

        public void SetFixedDimensions(bool argValue)
        {
            AdaptedObject.FixedDimensions = argValue;
        }

        public void SetFramesPerSecond(double argValue)
        {
            AdaptedObject.FramesPerSecond = argValue;
        }

        public void SetFramesPerSecondDenom(int argValue)
        {
            AdaptedObject.FramesPerSecondDenom = argValue;
        }

        /// <summary>
        /// Width and height are stored independently; nothing here ties them to FixedDimensions.
        /// </summary>
        public void SetHeight(int argValue)
        {
            AdaptedObject.Height = argValue;
        }

        public void SetMediaFormat(string argValue)
        {
            AdaptedObject.MediaFormat = DXP.StringUtils.Unnull(argValue);
        }

        public void SetMultiFile(bool argValue)
        {
            AdaptedObject.MultiFile = argValue;
        }

        public void SetWidth(int argValue)
        {
            AdaptedObject.Width = argValue;
        }

        public void SetWmvQuality(int argValue)
        {
            AdaptedObject.WmvQuality = argValue;
        }

        public void SetWmvVideoCodecName(string argValue)
        {
            AdaptedObject.WmvVideoCodecName = DXP.StringUtils.Unnull(argValue);
        }
        #endregion
    }
}
