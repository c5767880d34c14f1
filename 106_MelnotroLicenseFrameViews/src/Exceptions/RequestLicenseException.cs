/*
 * Exception raised when a license request fails. Besides the message, it carries a header and
 * flags that tell the UI whether to offer contacting an administrator or support.
 */
using System;

namespace Melnotro.License.FrameViews.Exceptions
{
    public class RequestLicenseException : Exception
    {
        public RequestLicenseException(String message, String header, Boolean showContactAdmin, Boolean showContactSupport = false)
            : base(message)
        {
            this.Header = header;
            this.ShowContactAdmin = showContactAdmin;
            this.ShowContactSupport = showContactSupport;
        }

        /// <summary>
        /// This overload wraps an underlying exception and always leaves ShowContactSupport false.
        /// </summary>
        public RequestLicenseException( String message, String header, Boolean showContactAdmin, Exception innerException)
            : base(message, innerException)
        {
            this.Header = header;
            this.ShowContactAdmin = showContactAdmin;
            this.ShowContactSupport = false;
        }


        public String Header { get; }

        public Boolean ShowContactAdmin{ get; }

        public Boolean ShowContactSupport { get; }

    }
}
