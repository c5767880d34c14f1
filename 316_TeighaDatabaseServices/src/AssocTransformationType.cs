/*
 * Lists transformation kinds; NotSpecified, listed first, is zero and the enum's default value.
 */
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	[Wrapper("AcDbAssocTransformationType")]
	public enum AssocTransformationType
	{
		NotSpecified,
		Stretch,
		Rotate,
		Move
	}
}
