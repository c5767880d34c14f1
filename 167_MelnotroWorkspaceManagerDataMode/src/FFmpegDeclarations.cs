namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Stands in for the host's declarations of the FFmpeg library (not in the tree): the codec and
    /// pixel format ids that the multimedia publish settings keep, with FFmpeg's values.
    /// </summary>
    internal static class FFmpegDeclarations
    {
        public enum TAVCodecID
        {
            AV_CODEC_ID_NONE = 0,
            AV_CODEC_ID_MPEG4 = 12,
        }

        public enum TAVPixelFormat
        {
            AV_PIX_FMT_YUV420P = 0,
        }
    }
}
