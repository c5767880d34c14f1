/*
 * Exception type whose only constructor passes its message to Exception.
 */
using System;

namespace ClipperLib
{
	class ClipperException : Exception
	{
		public ClipperException(string description)
			: base(description)
		{
		}
	}
}
