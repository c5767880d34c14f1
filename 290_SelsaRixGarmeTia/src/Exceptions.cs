/*
 * Exception hierarchy rooted in APIException, with inventory size, license and unauthorized
 * variants, so callers can catch one specific failure or every API failure at once. Every overload
 * except APIException(string) runs the message through string.Format with the args, so literal
 * braces in those messages must be doubled.
 */
using System;

namespace SelsaRix.GarmeTia
{
	public class APIException : ApplicationException
	{
        public APIException(string message) : base(message)
		{
		}
        public APIException(System.Exception innerException, string message, params string[] args)
            : base(string.Format(message, args), innerException)
		{
		}
	}

    public class APIInventorySizeExceededException : APIException
    {
        /// <summary>
        /// The text is formatted here and passed to the base single-string constructor, which does
        /// not format it again; for example ("Limit {0}", "5") gives "Limit 5".
        /// </summary>
        public APIInventorySizeExceededException(string message, params string[] args)
            : base(string.Format(message, args))
        {
        }
        public APIInventorySizeExceededException(System.Exception innerException, string message, params string[] args)
            : base(innerException, message, args)
        {
        }
    }

    public class APILicenseException : APIException
    {
        public APILicenseException(string message, params string[] args)
            : base(string.Format(message, args))
        {
        }
        public APILicenseException(System.Exception innerException, string message, params string[] args)
            : base(innerException, message, args)
        {
        }
    }

    public class APIUnauthorizedException : APIException
    {
        public APIUnauthorizedException(string message, params string[] args)
            : base(string.Format(message, args))
        {
        }
        public APIUnauthorizedException(System.Exception innerException, string message, params string[] args)
            : base(innerException, message, args)
        {
        }
    }
}
