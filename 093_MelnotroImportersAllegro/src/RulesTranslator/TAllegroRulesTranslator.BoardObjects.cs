using System;
using System.Collections.Generic;
using System.Linq;
using AllegroUtils = Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils.AllegroUtils;

namespace Melnotro.Importers.Allegro.RulesTranslator;

/// <summary>
/// The rules translator's look-ups and its differential pair, which its other file calls and no
/// file held, written from those calls.
/// </summary>
public partial class TAllegroRulesTranslator
{
	/// <summary>
	/// The board's objects of one kind by the key their selector gives; the first object of a key
	/// is kept.
	/// </summary>
	private Dictionary<string, T> InitializePcbPrimitivesDict<T>(RT_PCB.TObjectId objectId, Func<T, string> keySelector) where T : class
	{
		var result = new Dictionary<string, T>();
		var iter = fIBoard.BoardIterator_Create();
		try
		{
			iter.AddFilter_AllLayers();
			iter.AddFilter_ObjectSet(new RT_PCB.TObjectSet(objectId));
			for (var prim = iter.FirstPCBObject(); prim != null; prim = iter.NextPCBObject())
			{
				if (prim is T item)
				{
					var key = keySelector(item);
					if (key != null && !result.ContainsKey(key))
						result.Add(key, item);
				}
			}
		}
		finally
		{
			fIBoard.BoardIterator_Destroy(ref iter);
		}

		return result;
	}

	/// <summary>
	/// The air gap of the polygon connect rule that applies to the pad, 0 when none does.
	/// </summary>
	private int FindApplicableRuleValue(RT_PCB.IPCB_Pad pad)
	{
		var rule = fIBoard.FindDominantRuleForObjectPair(pad, pad, RT_PCB.TRuleKind.eRule_PolygonConnectStyle) as RT_PCB.IPCB_PolygonConnectStyleRule;
		return rule?.GetState_ReliefAirGap() ?? 0;
	}

	/// <summary>
	/// The board's differential pair of the rule set's two member nets (the first positive), named
	/// after the set; false when the set does not name two nets of the board.
	/// </summary>
	private bool CreateDifferentialPair(TAllegroDiffPairRuleSet ruleSet)
	{
		var nets = ruleSet.Members
			.Where(member => string.Equals(member.Kind, "Net", StringComparison.OrdinalIgnoreCase))
			.Select(member => GetNetByName(member.Name))
			.Where(net => net != null)
			.ToList();
		if (nets.Count != 2)
			return false;

		if (AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eDifferentialPairObject) is not RT_PCB.IPCB_DifferentialPair pair)
			return false;
		pair.SetState_Name(ruleSet.Name);
		pair.SetState_PositiveNet(nets[0]);
		pair.SetState_NegativeNet(nets[1]);
		fIBoard.AddPCBObject(pair);
		return true;
	}
}
