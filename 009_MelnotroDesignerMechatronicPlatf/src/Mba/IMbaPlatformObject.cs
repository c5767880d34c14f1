/*
 * Internal contract pairing an MBA part data model with a DXP document, both settable.
 */
using DXP;
using EDP;

namespace Melnotro.Designer.Mechatronic.Platform.Mba
{
	internal interface IMbaPlatformObject
	{
		IMBA_PartDataModel PlatformDataModel { get; set; }

		IDXPDocument DxpDocument { get; set; }
	}
}
