/*
 * An APIException subtype that BaseAPI.ExecuteRequest throws for HTTP 401 responses, passing
 * message and arguments straight to the base.
 */
namespace SelsaRix.UploaderStorage
{
	using System;

	public class APIUnauthorizedException : APIException
	{
		public APIUnauthorizedException(string message, params string[] args)
			: base(message, args)
		{

		}

		public APIUnauthorizedException(Exception innerException, string message, params string[] args)
			: base(innerException, message, args)
		{

		}
	}
}
