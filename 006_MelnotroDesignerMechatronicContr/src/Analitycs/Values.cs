/*
 * Holds constant metric keys for analytics of MCAD and ECAD pull and push transfers: keys for
 * small and big XML transfers, for download or upload time and for whole pull or push time. It
 * also holds two size limits and a duration limit. The class only holds values; picking a key from
 * a measured size or time is left to the code that uses it.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts.Analitycs
{
    public static class Values
    {
        public const string MCADPullXmlDownloadSmall = "CoDesigner.MCAD.Pull.XmlDownload.Small";
        public const string MCADPushXmlUploadSmall = "CoDesigner.MCAD.Push.XmlUpload.Small";

        public const string ECADPullXmlDownloadSmall = "CoDesigner.ECAD.Pull.XmlDownload.Small";
        public const string ECADPushXmlUploadSmall = "CoDesigner.ECAD.Push.XmlUpload.Small";

        public const string MCADPullXmlDownloadBig = "CoDesigner.MCAD.Pull.XmlDownload.Big";
        public const string MCADPushXmlUploadBig = "CoDesigner.MCAD.Push.XmlUpload.Big";

        public const string ECADPullXmlDownloadBig = "CoDesigner.ECAD.Pull.XmlDownload.Big";
        public const string ECADPushXmlUploadBig = "CoDesigner.ECAD.Push.XmlUpload.Big";

        public const string MCADPullDownloadTime = "CoDesigner.MCAD.Pull.Download.Time";
        public const string MCADPushUploadTime = "CoDesigner.MCAD.Push.Upload.Time";

        public const string ECADPullDownloadTime = "CoDesigner.ECAD.Pull.Download.Time";
        public const string ECADPushUploadTime = "CoDesigner.ECAD.Push.Upload.Time";

        public const string MCADPullTime = "CoDesigner.MCAD.Pull.Time";
        public const string MCADPushTime = "CoDesigner.MCAD.Push.Time";

        public const string ECADPullTime = "CoDesigner.ECAD.Pull.Time";
        public const string ECADPushTime = "CoDesigner.ECAD.Push.Time";

        /// <summary>
        /// The Kb suffix marks both limits as kilobyte counts; BigXMLKb evaluates to 1024 * 100 =
        /// 102400.
        /// </summary>
        public const int MaxSmallUploadKb = 256;
        public const int BigXMLKb = 1024 * 100;

        /// <summary>
        /// Set once when the class is first used; TimeSpan(hours, minutes, seconds) here means 1
        /// minute 30 seconds, that is 90 seconds.
        /// </summary>
        public static TimeSpan LongUpload { get; } = new TimeSpan(0, 1, 30);
    }
}
