/*
 * Gathers drill manager constants: a placeholder label, a layer-pair sentinel, a fixed hole
 * symbol, and read-only tables keyed by enum that hold filter choices, filter captions and
 * classification field names.
 */
namespace DrillManager;

using System;
using System.Collections.Generic;
using RT_PCB;
using System.Collections.ObjectModel;
using DrillManagerDefs;


/// <summary>
/// Consts declarations section for class: Consts
/// </summary>
public class Consts
{
	/// <summary>
	/// Being const, this text is copied into calling assemblies at compile time, so changing it
	/// needs those rebuilt too.
	/// </summary>
	public const string cMixedValuesStr = "(Mixed)";
	/// <summary>
	/// It differs from cAllLayerPairs, which is -1 in DrillManagerDefs, so code checking an index
	/// against either sentinel cannot mix them up.
	/// </summary>
	public const int cAllLayerPairsWithoutCounterHoles = -2;
	/// <summary>
	/// Like any const, this enum value is fixed into callers when they are compiled.
	/// </summary>
	public const THoleSymbol cDrawingMax = THoleSymbol.eDrawingXA;

	public Consts()
	{
	}
	/// <summary>
	/// Each value packs its choices into one comma-separated string whose first entry is Any in all
	/// five; splitting hsFilterPlating on commas gives three items: Any, Show PTH, Show NPTH.
	/// </summary>
	public static readonly IReadOnlyDictionary<THoleSizeMainFilterKind, string> cHoleSizeMainFilterValues = new ReadOnlyDictionary<THoleSizeMainFilterKind, string>(new Dictionary<THoleSizeMainFilterKind, string>
	{
		{ THoleSizeMainFilterKind.hsFilterPrimitive, "Any,Show Pads,Show Vias" },
		{ THoleSizeMainFilterKind.hsFilterPlating, "Any,Show PTH,Show NPTH" },
		{ THoleSizeMainFilterKind.hsFilterOwnerShip, "Any,Show Component Primitives,Show Free Primitives" },
		{ THoleSizeMainFilterKind.hsFilterHoleType, "Any,Show Round holes,Show Square holes,Show Slots,Show Rectangular holes" },
		{ THoleSizeMainFilterKind.hsFilterSelection, "Any,Show selected objects,Show non-selected objects" },
	});

	/// <summary>
	/// Keyed by the same five kinds as cHoleSizeMainFilterValues; a kind added to only one table
	/// makes indexer lookups in the other throw KeyNotFoundException.
	/// </summary>
	public static readonly IReadOnlyDictionary<THoleSizeMainFilterKind, string> cHoleSizeMainFilterNames = new ReadOnlyDictionary<THoleSizeMainFilterKind, string>(new Dictionary<THoleSizeMainFilterKind, string>
	{
		{ THoleSizeMainFilterKind.hsFilterPrimitive, "Primitive Type" },
		{ THoleSizeMainFilterKind.hsFilterPlating, "Plating" },
		{ THoleSizeMainFilterKind.hsFilterOwnerShip, "Ownership" },
		{ THoleSizeMainFilterKind.hsFilterHoleType, "Hole Type" },
		{ THoleSizeMainFilterKind.hsFilterSelection, "Selection" },
	});

	/// <summary>
	/// Display names for sixteen classification fields; the three hole tolerance entries differ
	/// only in their suffix.
	/// </summary>
	public static readonly IReadOnlyDictionary<TClassificationField, string> cClassificationFieldNames = new ReadOnlyDictionary<TClassificationField, string>(new Dictionary<TClassificationField, string>
	{
		{ TClassificationField.cfToolSize, "Hole Size" },
		{ TClassificationField.cfLength, "Hole Length" },
		{ TClassificationField.cfHoleType, "Hole Type" },
		{ TClassificationField.cfPlated, "Plated" },
		{ TClassificationField.cfLayerPairIndex, "Drill Layer Pair" },
		{ TClassificationField.cfObjectId, "Via/Pad" },
		{ TClassificationField.cfPadShape, "Pad Shape" },
		{ TClassificationField.cfTemplateName, "Template" },
		{ TClassificationField.cfTemplateDescription, "Description" },
		{ TClassificationField.cfHoleCombinedTolerance, "Hole Tolerance" },
		{ TClassificationField.cfHolePositiveTolerance, "Hole Tolerance (+)" },
		{ TClassificationField.cfHoleNegativeTolerance, "Hole Tolerance (-)" },
		{ TClassificationField.cfDrillType, "Drill Type" },
		{ TClassificationField.cfViaStructureType, "Via Structure Type" },
		{ TClassificationField.cfCounterHoleDepth, "Counterhole Depth" },
		{ TClassificationField.cfCounterHoleAngle, "Counterhole Angle" },
	});
}
