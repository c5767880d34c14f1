/*
 * Maps each SdmModificationKind to a localized Add or Remove label. The hardware and pin-function
 * kinds share the same two labels.
 */
using Melnotro.WSM.Dialogs.Properties;
using Melnotro.Edp.Interfaces.SystemDataModelInterfaces;
using System;

namespace Melnotro.WSM.Dialogs.Extensions
{
	internal static class EnumExtensions
	{
		internal static string Name(this SdmModificationKind kind)
		{
			switch (kind)
			{
				case SdmModificationKind.eAddHardwareComponent:
					return Resources.SdmEcoDialog_Add;
				case SdmModificationKind.eRemoveHardwareComponent:
					return Resources.SdmEcoDialog_Remove;
				case SdmModificationKind.eAddPinFunction:
					return Resources.SdmEcoDialog_Add;
				case SdmModificationKind.eRemovePinFunction:
					return Resources.SdmEcoDialog_Remove;
				default:
					// Any kind not listed above throws instead of returning a label.
					throw new ArgumentOutOfRangeException("kind", kind, null);
			}
		}
	}
}
