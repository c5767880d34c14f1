namespace SelsaRix.UploaderStorage
{
	using System;

	/// <summary>
	/// A failed call of a storage's web API. The message is a composite format string filled from
	/// args.
	/// </summary>
	public class APIException : ApplicationException
	{
		public APIException(string message, params string[] args)
			: base(Format(message, args))
		{
		}

		public APIException(Exception innerException, string message, params string[] args)
			: base(Format(message, args), innerException)
		{
		}

		private static string Format(string message, string[] args)
		{
			return args == null || args.Length == 0 ? message : string.Format(message, args);
		}
	}
}
