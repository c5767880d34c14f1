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
	public const string cMixedValuesStr = "(Mixed)";
	/// <summary>
	/// This must stay distinct from DrillManagerDefs.Consts.cAllLayerPairs (-1), the other negative
	/// layer-pair value.
	/// </summary>
	public const int cAllLayerPairsWithoutCounterHoles = -2;
	/// <summary>
	/// It is fixed to eDrawingXA, so it follows that member if THoleSymbol is reordered.
	/// </summary>
	public const THoleSymbol cDrawingMax = THoleSymbol.eDrawingXA;

	public Consts()
	{
	}
	/// <summary>
	/// Each value is a comma-separated list of choices that always opens with "Any"; Plating, for
	/// example, gives Any, Show PTH and Show NPTH. The keys are the same five as in
	/// cHoleSizeMainFilterNames.
	/// </summary>
	public static readonly IReadOnlyDictionary<THoleSizeMainFilterKind, string> cHoleSizeMainFilterValues = new ReadOnlyDictionary<THoleSizeMainFilterKind, string>(new Dictionary<THoleSizeMainFilterKind, string>
	{
		{ THoleSizeMainFilterKind.eHoleSizeMainFilterKind_PrimType, "Any,Show Pads,Show Vias" },
		{ THoleSizeMainFilterKind.eHoleSizeMainFilterKind_Plating, "Any,Show PTH,Show NPTH" },
		{ THoleSizeMainFilterKind.eHoleSizeMainFilterKind_Ownership, "Any,Show Component Primitives,Show Free Primitives" },
		{ THoleSizeMainFilterKind.eHoleSizeMainFilterKind_Stamping, "Any,Show Round holes,Show Square holes,Show Slots,Show Rectangular holes" },
		{ THoleSizeMainFilterKind.eHoleSizeMainFilterKind_Selection, "Any,Show selected objects,Show non-selected objects" },
	});

	/// <summary>
	/// The Stamping filter is labelled "Hole Type", the same text as the HoleType classification
	/// field.
	/// </summary>
	public static readonly IReadOnlyDictionary<THoleSizeMainFilterKind, string> cHoleSizeMainFilterNames = new ReadOnlyDictionary<THoleSizeMainFilterKind, string>(new Dictionary<THoleSizeMainFilterKind, string>
	{
		{ THoleSizeMainFilterKind.eHoleSizeMainFilterKind_PrimType, "Primitive Type" },
		{ THoleSizeMainFilterKind.eHoleSizeMainFilterKind_Plating, "Plating" },
		{ THoleSizeMainFilterKind.eHoleSizeMainFilterKind_Ownership, "Ownership" },
		{ THoleSizeMainFilterKind.eHoleSizeMainFilterKind_Stamping, "Hole Type" },
		{ THoleSizeMainFilterKind.eHoleSizeMainFilterKind_Selection, "Selection" },
	});

	/// <summary>
	/// A duplicate key in any of these initializers throws while the class initializes. Indexing
	/// with a member that is left out throws KeyNotFoundException.
	/// </summary>
	public static readonly IReadOnlyDictionary<TClassificationField, string> cClassificationFieldNames = new ReadOnlyDictionary<TClassificationField, string>(new Dictionary<TClassificationField, string>
	{
		{ TClassificationField.eClassificationField_HoleSize, "Hole Size" },
		{ TClassificationField.eClassificationField_HoleLength, "Hole Length" },
		{ TClassificationField.eClassificationField_HoleType, "Hole Type" },
		{ TClassificationField.eClassificationField_Plated, "Plated" },
		{ TClassificationField.eClassificationField_DrillLayerPair, "Drill Layer Pair" },
		{ TClassificationField.eClassificationField_ViaPad, "Via/Pad" },
		{ TClassificationField.eClassificationField_PadShape, "Pad Shape" },
		{ TClassificationField.eClassificationField_Template, "Template" },
		{ TClassificationField.eClassificationField_Description, "Description" },
		{ TClassificationField.eClassificationField_HoleTolerance, "Hole Tolerance" },
		{ TClassificationField.eClassificationField_HoleTolerancePlus, "Hole Tolerance (+)" },
		{ TClassificationField.eClassificationField_HoleToleranceMinus, "Hole Tolerance (-)" },
		{ TClassificationField.eClassificationField_DrillType, "Drill Type" },
		{ TClassificationField.eClassificationField_ViaStructureType, "Via Structure Type" },
		{ TClassificationField.eClassificationField_CounterholeDepth, "Counterhole Depth" },
		{ TClassificationField.eClassificationField_CounterholeAngle, "Counterhole Angle" },
	});
}
