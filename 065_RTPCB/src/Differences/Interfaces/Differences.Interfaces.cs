/*
 * Holds a read-only table that maps three synchronize decisions to the label text for each.
 */
namespace Differences.Interfaces;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;


/// <summary>
/// Consts declarations section for class: Consts
/// </summary>
public class Consts
{
	public Consts()
	{
	}
	/// <summary>
	/// The ReadOnlyDictionary wrapper blocks changes, and indexing with a decision not listed
	/// throws KeyNotFoundException.
	/// </summary>
	public static readonly IReadOnlyDictionary<TSynchronizeDecision, string> cSynchronizeDecisionStrings = new ReadOnlyDictionary<TSynchronizeDecision, string>(new Dictionary<TSynchronizeDecision, string>
	{
		{ TSynchronizeDecision.eUpdateNone, "No Action" },
		{ TSynchronizeDecision.eUpdateDocument1, "Update Document1" },
		{ TSynchronizeDecision.eUpdateDocument2, "Update Document2" },
	});
}
