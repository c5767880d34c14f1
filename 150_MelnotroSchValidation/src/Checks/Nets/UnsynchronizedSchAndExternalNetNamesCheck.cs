/*
 * Reports each pin on a signal whose non-empty ExternalNetName parameter differs from the signal's
 * full name. The comparison is ordinal and case-sensitive, and each mismatching pin adds one
 * violation.
 */
using System;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Nets;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets
{
	public class UnsynchronizedSchAndExternalNetNamesCheck : ProjectViolationCheck
	{
		public UnsynchronizedSchAndExternalNetNamesCheck()
			: base(TErrorKind.UnsynchronizedSchAndExternalNetNames)
		{
		}

		public override void VisitSignal(SignalInfo signal)
		{
			foreach (PinInfo pin in signal.GetAllPins())
			{
				// A missing parameter, a non-string value or an empty string is skipped.
				if (pin.Value.GetParameter("ExternalNetName")?.Value is string { Length: >0 } value && !value.Equals(signal.FullNameInfo.FullName))
				{
					AddViolation(new UnsynchronizedSchAndExternalNetNames(TErrorKind.UnsynchronizedSchAndExternalNetNames, pin, signal), SuppressionProvider.GetNoErcsCollectiveInfo(signal));
				}
			}
		}
	}
}
