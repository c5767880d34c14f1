/*
 * Classifies a signal as power or ground by scanning its objects. A power object qualifies at
 * once. A parameter set qualifies if it holds a power-plane connect style rule.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Utils;
using System.Linq;

namespace Melnotro.Sch.SignalCreator.ModelUtils
{
	public static class SignalInfoExtensions
	{
		public static bool IsPowerOrGroundSignal(this SignalInfo signal)
		{
			foreach (var obj in signal.Objects)
			{
				switch (obj.Type)
				{
					case Rt_Schematic.TObjectId.ePowerObject:
						return true;
					case Rt_Schematic.TObjectId.eParameterSet:
						// Parameter Set for Power/Ground rules.
						var rules = ((ParameterSetBase)obj.Value)?.GetRules();
						foreach (var param in rules ?? Enumerable.Empty<Parameter>())
						{
							var kindString = RT_PCB.Consts.cRuleIdStrings[RT_PCB.TRuleKind.eRule_PowerPlaneConnectStyle];
							if (Melnotro.Edp.Classes.StringParameters.ParameterUtils.IsRuleParameterValueOfSpecificKind(param.Value, kindString))
							{
								return true;
							}
						}
						// A parameter set without a matching rule does not end the scan; the loop
						// moves on to the next object.
						break;
				}
			}

			return false;

		}
	}
}
