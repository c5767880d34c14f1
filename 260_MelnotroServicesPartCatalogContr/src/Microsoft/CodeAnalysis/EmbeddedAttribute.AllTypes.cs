/*
 * Empty internal sealed attribute, visible only within this assembly and usable as a marker.
 */
namespace Microsoft.CodeAnalysis
{
	using System;

	internal sealed class EmbeddedAttribute : Attribute
	{
	}
}
