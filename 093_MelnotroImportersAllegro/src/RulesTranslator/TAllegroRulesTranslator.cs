/*
 * Reads an XML constraint export and turns its sections into board design rules: clearance, width,
 * differential-pair routing, solder-mask sliver, net classes and per-pin thermal relief.
 * TranslateRules walks the objects node in a fixed order, and each section runs in its own
 * try/catch so a failure is logged and the next section still runs. The early passes only fill the
 * dictionaries of physical, electrical, spacing, net-class and net rule sets, and later passes
 * read them. Each clearance rule is registered in rulesSetsUsedForClearance by rule set and key,
 * so later sets can extend, merge into or reuse existing rules instead of adding duplicates.
 * Values stay strings until a rule is written, and ConvertToValue then scales them by the header's
 * unit and precision.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Melnotro.Importers.Allegro.AllegroFile;
using Melnotro.Importers.Allegro.RulesTranslator.RuleTypes;
using Melnotro.Importers.Allegro.Utils;

namespace Melnotro.Importers.Allegro.RulesTranslator
{
// Physical C_Set Hierarchy
//	1. constraint_set --> refers
//		--> constraint_group --> refers
//			--> constraint_set --> contains directly
//				--> constraint --> contains directly
// Spacing C_Set Hierarchy
//	1. constraint_set --> refers
//		--> constraint_group --> refers
//			--> constraint_set --> contains directly
//				--> constraint --> contains directly
public partial class TAllegroRulesTranslator
{
	/// <summary>
	/// Key of the spacing and physical sets whose values seed the clearance rules and the default
	/// width rule. It is distinct from the board rule name below.
	/// </summary>
	private const string cDefaultClearanceRule = "DEFAULT";

	/// <summary>
	/// Name of the board-wide clearance rule; GetNameByNet appends " (Same net)" for the same-net
	/// variant.
	/// </summary>
	private const string DefaultClearanceRuleName = "Clearance";

	private const string PhysicalCSetName = "PhysicalCSet";

	private const string ElectricalCSetName = "ElectricalCSet";

	private const string SpacingCSet = "SpacingCSet";

	/// <summary>
	/// Serves as the XML section name and also as a registry key and rule-type tag, so class-class
	/// rules are tracked apart from the net-scope entries of the same rule set.
	/// </summary>
	private const string ClassClassRuleName = "ClassClass";

	/// <summary>
	/// Serves as the XML section name for net rules and as the member Kind that marks a net.
	/// CreateRuleSN also uses it as a registry key, separate from the net-scope key.
	/// </summary>
	private const string NetRuleName = "Net";

	/// <summary>
	/// Scope condition for a net class. CreateClassClassRules also rebuilds it from a referenced
	/// rule's name to find and swap class conditions inside copied scopes.
	/// </summary>
	private const string InNetClassConditionFormat = "InNetClass('{0}')";

	/// <summary>
	/// Prefix of every per-net, per-class and class-class clearance rule name.
	/// CreateClassClassRules strips it to recover the class name that a referenced rule was built
	/// for.
	/// </summary>
	private const string ClearanceRuleNamePrefix = "Clearance for ";

	internal const string WidthDefaultRuleName = "Width";

	/// <summary>
	/// Scope keywords per clearance object id, joined by CreateOppositeScope. The hole id maps to
	/// an empty name, so it never adds a term to a scope. IsEmptyCondition treats the first eight
	/// enumerated names as the full set of primitive types.
	/// </summary>
	private static readonly Dictionary<RT_PCB.TObjectClearanceId, string> ClearanceNames = new Dictionary<RT_PCB.TObjectClearanceId, string>{
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_Arc, "IsArc" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_Track, "IsTrack" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_SMDPad, "IsPad" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_THPad, "IsThruPin" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_Via, "IsThruVia" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_Fill, "IsFill" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_Poly, "InPolygon" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_Region, "IsRegion" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_Text, "IsText" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_Hole, "" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_OutlineEdge, "OutlineEdge" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_CavityEdge, "CavityEdge" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_CutoutEdge, "CutoutEdge" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_SplitBarrier, "SplitBarrier" },
		{ RT_PCB.TObjectClearanceId.eObjectClearanceID_SplitContinuation, "SplitContinuation" }
	};

	/// <summary>
	/// Header unit names are matched ignoring case after trimming. A name not listed leaves the
	/// unit at mil.
	/// </summary>
	private static readonly Dictionary<string, TAllegroMeasureUnit> MeasureUnits = new Dictionary<string, TAllegroMeasureUnit>(StringComparer.OrdinalIgnoreCase){
		{ "mil", TAllegroMeasureUnit.cUnitMil },
		{ "mm", TAllegroMeasureUnit.cUnitMM },
		{ "in", TAllegroMeasureUnit.cUnitIN },
		{ "cm", TAllegroMeasureUnit.cUnitCM },
		{ "dxp", TAllegroMeasureUnit.cUnitDXP },
		{ "m", TAllegroMeasureUnit.cUnitM },
		{ "um", TAllegroMeasureUnit.cUnitUM }
	};

	/// <summary>
	/// Markers in layer-rule names. CreateLayerRule writes the singular form and merged rules get
	/// the plural form. GetLayersFromRuleName takes the layer list after whichever keyword it finds
	/// first in this order.
	/// </summary>
	private static readonly string[] LayerKeywords = [
		"On Layer ",
		"On Layers: " ];

	private readonly RT_Importer.ILogSection fLogSection;

	private readonly RT_PCB.IPCB_Board fIBoard;

	private readonly string rulesFile;

	/// <summary>
	/// Passed to the fallback converter when a value does not parse as a plain number.
	/// </summary>
	private readonly RT_Importer_Allegro.TAllegroUnits userUnit;
	/// <summary>
	/// Filled once by the constructor. Thermal relief settings are written to each of these layers.
	/// </summary>
	private readonly List<Basic.TV7_Layer> fElectricalLayers = new();
	private readonly Basic.TV7_Layer[] v7Layers = [];
	/// <summary>
	/// Spacing C-sets, same-net spacing C-sets and class-class sets share this dictionary by name.
	/// A name that appears in several sections gets one set, with both its different-net and
	/// same-net matrices filled.
	/// </summary>
	private readonly Dictionary<string, TAllegroSpacingRuleSet> clearanceRulesData = new();
	/// <summary>
	/// Clearance data read from net elements, keyed by net name. Each entry starts with DEFAULT as
	/// its reference name.
	/// </summary>
	private readonly Dictionary<string, TAllegroSpacingRuleSet> singleNetRulesData = new();
	/// <summary>
	/// Net-class sets with their member nets and their name-to-kind references; CheckInNetClass
	/// searches it.
	/// </summary>
	private readonly Dictionary<string, TAllegroNetClassRuleSet> netClassRulesData = new();
	private readonly Dictionary<string, TAllegroPhysicalRuleSet> electricalCSet = new();
	/// <summary>
	/// Physical C-sets by name. LoadSet resolves PhysicalCSet references against this dictionary,
	/// so it must be filled before electrical C-sets and net rules are read.
	/// </summary>
	private readonly Dictionary<string, TAllegroPhysicalRuleSet> physicalCSet = new();
	/// <summary>
	/// Width and diff-pair data read from net elements, keyed by net name. CreateWidthRules turns
	/// each entry into an InNet width rule.
	/// </summary>
	private readonly Dictionary<string, TAllegroPhysicalRuleSet> netRulesData = new();
	/// <summary>
	/// Board clearance rules already made, per rule set and key (net-scope text, ClassClass or
	/// Net), each with its main condition and layer rules. Rule creation checks this first so it
	/// can extend or merge instead of adding a second rule.
	/// </summary>
	private readonly RulesSetsUsedForClearanceData rulesSetsUsedForClearance = new();
	private readonly string[] signalLayersNames;
	/// <summary>
	/// Built on first use by ProcessThermalNode, keyed by component name, a dot and the pad name.
	/// </summary>
	private Dictionary<string, RT_PCB.IPCB_Pad>? fPinDict;
	/// <summary>
	/// Built on first use by GetNetByName, keyed by net name.
	/// </summary>
	private Dictionary<string, RT_PCB.IPCB_Net>? fNetList;

	/// <summary>
	/// Set by SetUnitValues. It stays at the enum default, mil, when the header gives no precision
	/// node.
	/// </summary>
	private TAllegroMeasureUnit unitValue;

	/// <summary>
	/// Digits kept when rounding a metric value in mils. It is 2 when the precision node lacks a
	/// usable count, and stays 0 when SetUnitValues is not reached or gets no node.
	/// </summary>
	private int unitPrec;
	/// <summary>
	/// Width data of the default physical set, once recorded. Non-default width rules equal to it
	/// are not added.
	/// </summary>
	private WidthRule? defaultWidthRuleData;

	/// <summary>
	/// Only mil, mm, in, um and cm convert; dxp and m make ConvertToValue return false.
	/// </summary>
	private enum TAllegroMeasureUnit
	{
		cUnitMil = 0,
		cUnitMM = 1,
		cUnitIN = 2,
		cUnitCM = 3,
		cUnitDXP = 4,
		cUnitM = 5,
		cUnitUM = 6
	}

	/// <summary>
	/// Signal layer names are kept in the given order because colon-separated per-layer clearance
	/// values are matched to layers by position.
	/// </summary>
	public TAllegroRulesTranslator(RT_Importer.ILogSection aLogSection, RT_PCB.IPCB_Board aBoard, string argRulesFile, RT_Importer_Allegro.TAllegroUnits argUserUnit, List<AllegroFile.AllegroFile.TAllegroLayer> signalLayers )
	{
		fLogSection = aLogSection;
		fIBoard = aBoard;
		rulesFile = argRulesFile;
		userUnit = argUserUnit;
		// Initialize signal layers names
		signalLayersNames = signalLayers.Select( layer => layer.LayerName ).ToArray();
		// Collect electrical layers
		CollectElectricalLayers();
	}

	/// <summary>
	/// Returns the cached array when it holds layers, and otherwise reads the board's layer stack
	/// on each access. A layer's position in this array is the index passed to the rule sets'
	/// per-layer getters.
	/// </summary>
	private Basic.TV7_Layer[] V7Layers => v7Layers.Length == 0 ? ReadLayers( fIBoard ) : v7Layers;

	/// <summary>
	/// Does nothing without an existing rules file. The order below matters: physical and
	/// electrical C-sets load before anything references them, spacing sets before net classes, net
	/// classes before nets (which look up their class), net rules before width rules, and clearance
	/// rules before class-class rules, which copy registered rules.
	/// </summary>
	public void TranslateRules()
	{
		if (string.IsNullOrEmpty(rulesFile) || !File.Exists(rulesFile))
		{
			return;
		}
		XDocument Doc = XDocument.Load(rulesFile);
		XElement? HeaderNode = FindNode(Doc.Root!, "Header");
		// Units come from a precision node inside the header's first child. Without that node,
		// ConvertToValue works in mils with precision 0.
		if (HeaderNode?.Elements().ElementAt(0) is {} precisionNestedNode)
		{
			XElement? precisionNode = FindNode(precisionNestedNode, "precision");
			SetUnitValues(precisionNode);
		}
		XElement? objectsNode = FindNode(Doc.Root!,"objects");
		if (objectsNode is null)
		{
			return;
		}

		// A missing key, an absent child or a malformed node throws out of the section it is in.
		// That section is logged as failed while the sections after it still run.
		try
		{
			// The Design node's first child is passed in, and CreateDesignSetRules descends one
			// more level.
			XElement? designRulesNode = FindNode(objectsNode, "Design");
			if (designRulesNode != null)
			{
				CreateDesignSetRules(designRulesNode.Elements().ElementAt(0));
			}
		}
		catch (Exception ex)
		{
			fLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_CouldNotImportBasicDesingRules, ex.Message));
		}

		try
		{
			XElement? physicalCSetNode = FindNode(objectsNode, PhysicalCSetName);
			if (physicalCSetNode != null)
			{
				LoadPhysicalCSet(physicalCSetNode.Elements().ElementAt(0), this.physicalCSet);
			}
		}
		catch (Exception ex)
		{
			fLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_CouldNotImportPhysicalCSetRules, ex.Message));
		}

		try
		{
			XElement? physicalCSetNode = FindNode(objectsNode, ElectricalCSetName);
			if (physicalCSetNode != null)
			{
				LoadPhysicalCSet(physicalCSetNode.Elements().ElementAt(0), this.electricalCSet);
			}
		}
		catch (Exception ex)
		{
			fLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_CouldNotImportElectricalCSetRules, ex.Message));
		}

		try
		{
			XElement? spacingCSetNode = FindNode(objectsNode, SpacingCSet);
			if (spacingCSetNode != null)
			{
				// The same dictionary is filled twice: first with different-net spacing sets, then
				// with same-net ones. Each pass builds its own board-wide clearance rule for its
				// net scope.
				CreateClearanceRules(spacingCSetNode.Elements().ElementAt(0), false);
			}
		}
		catch (Exception ex)
		{
			fLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_CouldNotImportSpacingCSetRules, ex.Message));
		}

		try
		{
			XElement? spacingCSetNode = FindNode(objectsNode, "SameNetSpacingCSet");
			if (spacingCSetNode != null)
			{
				CreateClearanceRules(spacingCSetNode.Elements().ElementAt(0), true);
			}
		}
		catch (Exception ex)
		{
			fLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_CouldNotImportSameNetSpacingCSetRules, ex.Message));
		}

		try
		{
			XElement? netClassNode = FindNode(objectsNode, "NetClass");
			if (netClassNode != null)
			{
				CreateNetClassRules(netClassNode.Elements().ElementAt(0));
			}
		}
		catch (Exception ex)
		{
			fLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_CouldNotImportNetClassRules, ex.Message));
		}

		try
		{
			XElement? netRulesNode = FindNode(objectsNode, NetRuleName);
			if (netRulesNode != null)
			{
				CreateNetRules(netRulesNode.Elements().ElementAt(0));
			}
		}
		catch (Exception ex)
		{
			fLogSection.AddLogMessage( string.Format(ResourceAllegro.Message_CouldNotImportNetRules, ex.Message) );
		}

		try
		{
			// This runs after CreateNetRules because it reads netRulesData. The default width data
			// is recorded here before diff-pair width rules are compared against it.
			CreateWidthRules();
			// All clearances must be created first up to this point
			XElement? diffPairNode = FindNode(objectsNode, "DiffPair");
			if (diffPairNode != null)
			{
				CreateDiffPairRules(diffPairNode.Elements().ElementAt(0));
			}
		}
		catch (Exception ex)
		{
			fLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_CouldNotImportDiffPairRules, ex.Message));
		}

		try
		{
			XElement? gateNode = FindNode(objectsNode, "Gate");
			if (gateNode != null)
			{
				CreateThermalRules(gateNode.Elements().ElementAt(0));
			}
		}
		catch (Exception ex)
		{
			fLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_CouldNotImportThermalRules, ex.Message));
		}

		try
		{
			XElement? classClassNode = FindNode(objectsNode, ClassClassRuleName);
			if (classClassNode != null)
			{
				// This runs last because class-class rules copy scopes and layer rules from
				// clearance rules registered by the earlier passes.
				CreateClassClassRules(classClassNode.Elements().ElementAt(0));
			}
		}
		catch (Exception ex)
		{
			fLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_CouldNotImportClassClassRules, ex.Message));
		}
	}

	/// <summary>
	/// A missing attribute yields an empty string, so callers test with IsNullOrWhiteSpace rather
	/// than for null.
	/// </summary>
	private static string GetNodeAttribute( XElement node, string name ) => node.Attribute(name)?.Value ?? string.Empty;

	private static string GetFirstChildAttribute( XElement node, string name )
	{
		var firstChild = node.Elements().FirstOrDefault();
		return firstChild == null ? string.Empty : GetNodeAttribute(firstChild, name);
	}

	/// <summary>
	/// Compares only the cells for object-id pairs in ObjectClearance, using ordinal equality on
	/// the raw text. For example, "5" and "5.0" count as different.
	/// </summary>
	private static bool CompareClearanceData( string[,] d1, string[,] d2 )
	{
		foreach (RT_PCB.TObjectClearanceId cDR in TAllegroSpacingRuleSet.ObjectClearance)
		{
			// Object ids index the arrays through their numeric value.
			int Idx = (byte)cDR;
			foreach (RT_PCB.TObjectClearanceId cDC in TAllegroSpacingRuleSet.ObjectClearance)
			{
				int Idy = (byte)cDC;
				if(!string.Equals(d1[Idx,Idy], d2[Idx,Idy] ))
				{
					return false;
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Builds a rule's second scope from every object id that appears, as row or column, in a
	/// non-empty cell of the chosen matrix, joined with the OR operator. The hole's empty name adds
	/// nothing: when it comes first, the next name still sees a blank scope and gets no leading
	/// separator. A matrix with no values gives an empty string.
	/// </summary>
	private static string CreateOppositeScope( TAllegroSpacingRuleSet ruleSet, bool isSameNet )
	{
		var matrix = isSameNet ? ruleSet.SNClearanceData : ruleSet.DNClearanceData;
		var objectIds = new HashSet<RT_PCB.TObjectClearanceId>();
		foreach (RT_PCB.TObjectClearanceId cDR in TAllegroSpacingRuleSet.ObjectClearance)
		{
			foreach (RT_PCB.TObjectClearanceId cDC in TAllegroSpacingRuleSet.ObjectClearance)
			{
				if (!string.IsNullOrEmpty(matrix[(int)cDR,(int)cDC]))
				{
					objectIds.Add(cDR);
					objectIds.Add(cDC);
				}
			}
		}
		var resultScope = string.Empty;
		foreach (var objectId in objectIds)
		{
			var name = ClearanceNames[objectId];
			if (!string.IsNullOrWhiteSpace(resultScope) && !string.IsNullOrEmpty(name))
			{
				resultScope += LogicExpressionData.OrOperatorSpaced;
			}

			resultScope += name;
		}

		return resultScope;
	}

	/// <summary>
	/// Walks the V7 layer stack from FirstLayer until NextLayer returns null, collecting layer ids
	/// in stack order.
	/// </summary>
	private static Basic.TV7_Layer[] ReadLayers( RT_PCB.IPCB_Board pcbBoard )
	{
		var layerStack = pcbBoard.GetState_LayerStack_V7();
		var layersList = new List<Basic.TV7_Layer>();

		RT_PCB.IPCB_LayerObject_V7? v7Layer = layerStack.FirstLayer();

		while (v7Layer != null)
		{
			layersList.Add(v7Layer.V7_LayerID());
			v7Layer = layerStack.NextLayer(v7Layer);
		}

		return layersList.ToArray();
	}

	/// <summary>
	/// Returns the first direct child whose element name, or whose named attribute (Name by
	/// default), equals the given name ignoring case. Deeper descendants are not searched.
	/// </summary>
	private static XElement? FindNode( XElement root, string name, string attributeName = "Name" )
	{
		return root.Elements().FirstOrDefault(
			el => string.Equals(el.Name.LocalName, name, StringComparison.OrdinalIgnoreCase)
				  || string.Equals(el.Attribute(attributeName)?.Value, name, StringComparison.OrdinalIgnoreCase) );
	}

	/// <summary>
	/// Copies spacing values from named child elements into the set as raw strings. Conversion is
	/// left to SetClearanceMatrix because a value may be a colon-separated per-layer list. A
	/// Reference with a Kind records the set's reference instead; a Reference without a Kind is
	/// read like an attribute, and other element names are skipped. Names starting with SN_ fill
	/// the same-net matrix, with the prefix removed.
	/// </summary>
	private static void LoadClearanceData( XElement rootNode, TAllegroSpacingRuleSet ruleSet )
	{
		foreach (XElement el in rootNode.Elements())
		{
			var attributeName = GetNodeAttribute(el, "Name");
			if (string.IsNullOrWhiteSpace(attributeName))
			{
				continue;
			}

			if (string.Equals(el.Name.LocalName, "Reference", StringComparison.OrdinalIgnoreCase))
			{
				string kind = GetNodeAttribute( el, "Kind" );
				if (!string.IsNullOrWhiteSpace(kind))
				{
					ruleSet.Reference.Name = attributeName;
					ruleSet.Reference.Kind = kind;
					continue;
				}
			}
			else if (!string.Equals(el.Name.LocalName, "attribute", StringComparison.OrdinalIgnoreCase))
			{
				continue;
			}

			string[,] dataMatrix;
			if (attributeName.StartsWith("SN_"))
			{
				dataMatrix = ruleSet.SNClearanceData;
				attributeName = attributeName.Substring(3, attributeName.Length - 3);
			}
			else
			{
				dataMatrix = ruleSet.DNClearanceData;
			}
			// The value sits on the first child, in Value or, when that is blank, in Generic.
			var firstChild = el.Elements().FirstOrDefault();
			if (firstChild != null)
			{
				var value = GetNodeAttribute(firstChild, "Value");
				if (string.IsNullOrWhiteSpace(value))
				{
					value = GetNodeAttribute(firstChild, "Generic");
				}
				if (!string.IsNullOrWhiteSpace(value))
				{
					// Each spacing name fills fixed matrix cells, sometimes several, so one value
					// covers every object pair it stands for. For example, SN_LINE_TO_LINE_SPACING
					// with Value 5 writes "5" to cells [0,0], [1,0] and [1,1] of the same-net
					// matrix. Unlisted names are ignored, and a later attribute overwrites cells
					// set by an earlier one.
					switch (attributeName.ToUpper())
					{
						case "LINE_TO_LINE_SPACING":
							dataMatrix[0,0] = value;
							dataMatrix[1,0] = value;
							dataMatrix[1,1] = value;
							break;
						case "LINE_TO_SMDPIN_SPACING":
							dataMatrix[0,2] = value;
							dataMatrix[1,2] = value;
							break;
						case "SMDPIN_TO_SMDPIN_SPACING":
							dataMatrix[2,2] = value;
							break;
						case "LINE_TO_THRUPIN_SPACING":
							dataMatrix[0,3] = value;
							dataMatrix[1,3] = value;
							break;
						case "LINE_TO_THRUVIA_SPACING":
							dataMatrix[0,4] = value;
							dataMatrix[1,4] = value;
							break;
						case "SMDPIN_TO_THRUVIA_SPACING":
							dataMatrix[2,4] = value;
							break;
						case "THRUVIA_TO_THRUVIA_SPACING":
							dataMatrix[4,4] = value;
							break;
						case "LINE_TO_SHAPE_SPACING":
							dataMatrix[0,5] = value;
							dataMatrix[1,5] = value;
							dataMatrix[0,6] = value;
							dataMatrix[1,6] = value;
							dataMatrix[0,7] = value;
							dataMatrix[1,7] = value;
							break;
						case "THRUPIN_TO_SHAPE_SPACING":
							dataMatrix[5,3] = value;
							dataMatrix[6,3] = value;
							dataMatrix[7,3] = value;
							break;
						case "SHAPE_TO_SMDPIN_SPACING":
							dataMatrix[5,2] = value;
							dataMatrix[6,2] = value;
							dataMatrix[7,2] = value;
							break;
						case "SHAPE_TO_SHAPE_SPACING":
							dataMatrix[6,5] = value;
							dataMatrix[6,7] = value;
							dataMatrix[6,6] = value;
							dataMatrix[5,6] = value;
							dataMatrix[5,7] = value;
							dataMatrix[5,5] = value;
							dataMatrix[7,6] = value;
							dataMatrix[7,5] = value;
							dataMatrix[7,7] = value;
							break;
						case "SHAPE_TO_THRUVIA_SPACING":
							dataMatrix[5,4] = value;
							dataMatrix[6,4] = value;
							dataMatrix[7,4] = value;
							break;
						case "THRUPIN_TO_THRUPIN_SPACING":
							dataMatrix[3,3] = value;
							break;
						case "THRUPIN_TO_SMDPIN_SPACING":
							dataMatrix[3,2] = value;
							break;
						case "THRUPIN_TO_THRUVIA_SPACING":
							dataMatrix[3,4] = value;
							break;
						case "HOLE_TO_PIN_SPACING":
							dataMatrix[9,3] = value;
							dataMatrix[9,2] = value;
							break;
						case "HOLE_TO_VIA_SPACING":
							dataMatrix[9,4] = value;
							break;
						case "HOLE_TO_LINE_SPACING":
							dataMatrix[9,0] = value;
							dataMatrix[9,1] = value;
							break;
						case "HOLE_TO_SHAPE_SPACING":
							dataMatrix[5,9] = value;
							dataMatrix[6,9] = value;
							dataMatrix[7,9] = value;
							break;
						case "HOLE_TO_HOLE_SPACING":
							dataMatrix[9,9] = value;
							break;
					}
				}
			}
		}
	}

	
	/// <summary>
	/// Reads a rule's clearances into rows and columns in ObjectClearance order. CreateLayerRule
	/// and ApplyLayerSpecificValues index the result by the ids' numeric values, so that order must
	/// match them. A null rule gives an empty matrix.
	/// </summary>
	private static List<List<int>> GetClearanceMatrix(RT_PCB.IPCB_ClearanceConstraint? rule)
	{
		if (rule is null)
		{
			return new List<List<int>>();
		}
		var matrix = new List<List<int>>();
		foreach (RT_PCB.TObjectClearanceId clearanceA in TAllegroSpacingRuleSet.ObjectClearance)
		{
			var row = new List<int>();
			foreach (RT_PCB.TObjectClearanceId clearanceB in TAllegroSpacingRuleSet.ObjectClearance)
			{
				row.Add(rule.GetClearance(clearanceA, clearanceB));
			}

			matrix.Add(row);
		}

		return matrix;
	}

	/// <summary>
	/// Copies every ObjectClearance pair from one rule to the other, and does nothing when either
	/// rule is null.
	/// </summary>
	private static void CopyClearanceMatrix(RT_PCB.IPCB_ClearanceConstraint? aSource, RT_PCB.IPCB_ClearanceConstraint? aDest)
	{
		if (aSource is null || aDest is null)
		{
			return;
		}
		foreach (RT_PCB.TObjectClearanceId cDR in TAllegroSpacingRuleSet.ObjectClearance)
		{
			foreach (RT_PCB.TObjectClearanceId cDC in TAllegroSpacingRuleSet.ObjectClearance)
			{
				aDest.SetClearance( cDR, cDC, aSource.GetClearance( cDR, cDC ) );
			}
		}
	}

	/// <summary>
	/// Net-class References are keyed by name with the kind as the value, so this returns the first
	/// name whose kind matches ignoring case. With no match, the default pair's null key becomes an
	/// empty string.
	/// </summary>
	private static string GetReferenceName(TAllegroNetClassRuleSet ruleSet, string kind)
	{
		return ruleSet.References.FirstOrDefault(x => string.Equals(x.Value, kind, StringComparison.OrdinalIgnoreCase)).Key ?? string.Empty;
	}

	private static string GetDefaultClearanceRuleName(bool isSameNet)
	{
		return GetNameByNet(DefaultClearanceRuleName, isSameNet);
	}

	/// <summary>
	/// For example, "Clearance" becomes "Clearance (Same net)" for same-net rules and is unchanged
	/// otherwise.
	/// </summary>
	private static string GetNameByNet(string ruleName, bool isSameNet)
	{
		return ruleName + (isSameNet ? " (Same net)" : string.Empty);
	}

	private static RT_PCB.TNetScope GetCurrentNetScope( bool isSameNet )
	{
		return isSameNet ? RT_PCB.TNetScope.eNetScope_SameNetOnly : RT_PCB.TNetScope.eNetScope_DifferentNetsOnly;
	}

	private static string FormatClassClassRuleName( string class1, string class2 )
	{
		return ClearanceRuleNamePrefix + class1 + " and " + class2;
	}

	/// <summary>
	/// Writes each layer-specific value to both [a][b] and [b][a], keeping the matrix symmetric,
	/// and reports whether any cell changed. A layer whose values already match the base rule
	/// returns false, and CreateLayerRule then adds no rule for it.
	/// </summary>
	private static bool ApplyLayerSpecificValues( List<List<int>> clearanceMatrix,
		ClearanceMatrixData specificClearanceValues )
	{
		var updated = false;
		foreach (var ((idx1, idx2), value) in specificClearanceValues)
		{
			if (clearanceMatrix[idx1][idx2] != value || clearanceMatrix[idx2][idx1] != value)
			{
				clearanceMatrix[idx1][idx2] = value;
				clearanceMatrix[idx2][idx1] = value;
				updated = true;
			}
		}

		return updated;
	}

	/// <summary>
	/// Lists are equal when they have the same row count and each pair of rows matches element by
	/// element, in order.
	/// </summary>
	private static bool AreEqual<T>( List<List<T>> list1, List<List<T>> list2 )
	{
		if (list1.Count != list2.Count)
			return false;
		
		for (int i = 0; i < list1.Count; i++)
		{
			if (!list1[i].SequenceEqual(list2[i]))
				return false;
		}
			
		return true;
	}
	/// <summary>
	/// Returns the comma-separated layers after the first keyword found. For example, "Clearance On
	/// Layer TOP" gives TOP, and "Clearance On Layers: TOP, BOTTOM" gives TOP and BOTTOM. The
	/// singular keyword, with its trailing space, never occurs inside the plural form.
	/// </summary>
	private static IEnumerable<string> GetLayersFromRuleName(string ruleName)
	{
		var startIndex = -1;
		foreach (var keyword in LayerKeywords)
		{
			startIndex = ruleName.IndexOf(keyword, StringComparison.Ordinal);
			if (startIndex >= 0)
			{
				startIndex += keyword.Length;
				break;
			}
		}

		return ruleName[startIndex..].Split(',').Select(layer => layer.Trim());
	}

	/// <summary>
	/// There are three cases. A scope containing the referenced class condition has it swapped, so
	/// InNetClass('SIG') becomes InNetClass('A'). A blank or all-primitives scope is replaced by
	/// the class condition. Any other scope is parenthesised and ANDed with the class condition.
	/// </summary>
	private static string AdjustScopeExpressionForClassClassRule( string refScopeExpression,
		string refRuleInNetCondition, string classInNetCondition )
	{
		if (refScopeExpression.Contains( refRuleInNetCondition ))
		{
			return refScopeExpression.Replace( refRuleInNetCondition, classInNetCondition );
		}

		if (IsEmptyCondition(refScopeExpression))
		{
			// if condition is empty then replace it completely
			return classInNetCondition;
		}

		return "(" + refScopeExpression + ")" + LogicExpressionData.AndOperatorSpaced + classInNetCondition;
	}

	/// <summary>
	/// An expression counts as empty when it is blank, or when it is exactly the OR of the first
	/// eight names that ClearanceNames enumerates, since that matches every primitive type. The set
	/// comparison ignores term order but needs each term to match exactly.
	/// </summary>
	private static bool IsEmptyCondition( string refScopeExpression )
	{
		if (string.IsNullOrWhiteSpace( refScopeExpression ))
		{
			return true;
		}
		// contains all object primitive types
		var expectedPrimitiveTypes = ClearanceNames.Values.Take(8);
		var primitiveTypesInExpression = refScopeExpression.Split( new[] { LogicExpressionData.OrOperatorSpaced }, StringSplitOptions.None ).ToHashSet();
		// if all expected primitive names are matched, then the expression is same effectively as empty one
		return primitiveTypesInExpression.SetEquals( expectedPrimitiveTypes );
	}


	/// <summary>
	/// The first class is the text between the first two characters and ":N:", and the second is
	/// everything after ":N:". For example, "XYA:N:B" gives ("A", "B").
	/// </summary>
	private static (string class1Name, string class2Name) ExtractClassesNamesForClassClassRule(
		string classClassRuleName )
	{
		var replacement = ":N:";
		var index = classClassRuleName.IndexOf( replacement );
		var class1 = classClassRuleName.Substring( 2, index - 2 );
		var class2 = classClassRuleName[(index + replacement.Length)..];
		return (class1, class2);
	}

	/// <summary>
	/// Each class-class set is stored in clearanceRulesData and loaded like a spacing set. If it
	/// references a set that has a registered different-net rule, that rule and its layer rules are
	/// copied, with the referenced class condition swapped for the two classes. Otherwise a rule is
	/// built from the set's own different-net values, scoped class1 against class2. Same-net values
	/// are not turned into rules here.
	/// </summary>
	private void CreateClassClassRules( XElement rootNode )
	{
		foreach (XElement el in rootNode.Elements())
		{
			//add class class rule set
			var classClassRuleSetName = GetNodeAttribute(el, "Name");
			if (!clearanceRulesData.TryGetValue(classClassRuleSetName, out var ruleSet))
			{
				ruleSet = new TAllegroSpacingRuleSet(classClassRuleSetName);
				clearanceRulesData.Add( classClassRuleSetName, ruleSet );
			}

			LoadClearanceData( el, ruleSet );
			// create/update main clearance rule, replaced Net scope expressions to classes
			// create/update layer-specific clearance rules, replaced Net scope expressions to classes
			// (can be >= 0 layer-specific rules, depending on the input file content)
			var (class1, class2) = ExtractClassesNamesForClassClassRule(classClassRuleSetName);
			var melnotroRuleBaseName = FormatClassClassRuleName(class1, class2);
			var class1RuleName = string.Format(InNetClassConditionFormat, class1);
			var class2RuleName = string.Format(InNetClassConditionFormat, class2);
			if (!string.IsNullOrEmpty(ruleSet.Reference.Name) && ruleSet.Reference.Kind is not null &&
			    !string.IsNullOrEmpty(ruleSet.Reference.Name))
			{
				TAllegroSpacingRuleSet? referencedSpacingRule = this.GetReferencedRuleSet<TAllegroSpacingRuleSet>( ruleSet.Reference.Kind, ruleSet.Reference.Name );
				if (referencedSpacingRule != null)
				{
					// The referenced set's different-net entry, registered when its own clearance
					// rule was made, supplies both the base rule and its layer rules.
					ClearanceRuleData referencedRuleDataDN = rulesSetsUsedForClearance[referencedSpacingRule, nameof(RT_PCB.TNetScope.eNetScope_DifferentNetsOnly)];
					RT_PCB.IPCB_ClearanceConstraint referencedRule = referencedRuleDataDN.BaseRule;
					var referencedRuleNameFull = referencedRule.GetState_Name();
					// Recovers the class name the referenced rule was made for. For example,
					// "Clearance for SIG" gives SIG and the condition InNetClass('SIG').
					var refRuleNameFull = referencedRuleNameFull.Replace( ClearanceRuleNamePrefix, string.Empty );
					var refRuleInNetCondition = string.Format( InNetClassConditionFormat, refRuleNameFull );
					var updatedScope1 = AdjustScopeExpressionForClassClassRule(referencedRule.GetState_Scope1Expression(),
						refRuleInNetCondition, class1RuleName );
					var updatedScope2 = AdjustScopeExpressionForClassClassRule(referencedRule.GetState_Scope2Expression(),
						refRuleInNetCondition, class2RuleName );
					var ruleNameMap = new Dictionary<string, string> {
						{ refRuleInNetCondition, class1RuleName }
					};

					// The rule is registered under the ClassClass key of the referenced set. A
					// later class-class set referencing the same set gets null back, after its
					// scope1 is ORed into this rule when the stored second scope is
					// empty-equivalent or equal, and the loop moves on.
					var mainRule = CreateOrUpdateClearanceMainRule(melnotroRuleBaseName, RT_PCB.TNetScope.eNetScope_DifferentNetsOnly, referencedSpacingRule,
						scope1: updatedScope1, scope2: updatedScope2, ruleTypeName: ClassClassRuleName);
					if (mainRule is null)
					{
						continue;
					}
					// Defaults from the DEFAULT set are written first. The layer rules below carry
					// their own copied matrices.
					SetClearanceDefaultValues(mainRule, false);
					fIBoard.AddPCBObject(mainRule);
					
					// now update referenced layer rules
					foreach (var ruleAndCondition in referencedRuleDataDN.LayersRulesConditions)
					{
						var (refClearanceRule, logicData) = ruleAndCondition;
						var layerPart = refClearanceRule.GetState_Name().Replace(referencedRuleNameFull, "");
						var updatedLayerRuleName = melnotroRuleBaseName + layerPart;
						var updatedLayerScope2 = AdjustScopeExpressionForClassClassRule(refClearanceRule.GetState_Scope2Expression(),
							refRuleInNetCondition, class2RuleName );
						// for each such rule create a duplicate with Net scope expressions replaced by classes
						var updatedLogicData = new LogicExpressionData(logicData, ruleNameMap);
						var layerRule = CreateOrUpdateClearanceLayerRule( updatedLayerRuleName, referencedSpacingRule,
							RT_PCB.TNetScope.eNetScope_DifferentNetsOnly, updatedLogicData, updatedLayerScope2,
							GetClearanceMatrix( refClearanceRule ),
							ClassClassRuleName );
						if(layerRule is not null)
						{
							// The matrix is copied after creation because the new rule does not
							// yet hold it; CreateOrUpdateClearanceLayerRule only compared against
							// it.
							CopyClearanceMatrix( refClearanceRule, layerRule );
							fIBoard.AddPCBObject( layerRule );
						}
					}

					continue;
				}
			}

			// Reached when the set has no reference, or when the referenced set is not found in
			// any supported dictionary.
			if (!ruleSet.EmptyDN)
			{
				CreateRule(melnotroRuleBaseName, class1RuleName, false, ruleSet, ClassClassRuleName, class2RuleName);
			}
		}
	}

	/// <summary>
	/// Converts a number in the header unit to mils times 10000; for metric units the mil value is
	/// first rounded to unitPrec digits. For example, 0.1 mm with precision 2 is 3.937 mils,
	/// rounded to 3.94, giving 39400. Text that does not parse goes to ConvertFloatStrToDbUnits
	/// with the user unit. Returns false for blank text, for the dxp and m units, and whenever the
	/// result is 0, so a zero value acts like a missing one.
	/// </summary>
	private bool ConvertToValue( string? floatStr, out int data )
	{
		var result = false;
		if (string.IsNullOrWhiteSpace( floatStr ))
		{
			data = 0;
			return result;
		}

		// AllowThousands lets "1,000" parse as 1000 in the invariant culture.
		if (double.TryParse(floatStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var floatUnitData ))
		{
			data = 0;
			switch (unitValue)
			{
				case TAllegroMeasureUnit.cUnitMil:
					data = (int)Math.Round( floatUnitData * 10000 );
					break;
				case TAllegroMeasureUnit.cUnitMM:
					data = (int)Math.Round( Math.Round(floatUnitData * 100 / 2.54, unitPrec) * 10000 );
					break;
				case TAllegroMeasureUnit.cUnitIN:
					data = (int)Math.Round( floatUnitData * 1000 * 10000 );
					break;
				case TAllegroMeasureUnit.cUnitUM:
					data = (int)Math.Round( Math.Round(floatUnitData / 25.4, unitPrec) * 10000 );
					break;
				case TAllegroMeasureUnit.cUnitCM:
					data = (int)Math.Round( Math.Round(floatUnitData * 1000 / 2.54, unitPrec) * 10000 );
					break;
				case TAllegroMeasureUnit.cUnitDXP:
				case TAllegroMeasureUnit.cUnitM:
				default:
					return result;
			}
		}
		else
		{
			data = TAllegroDesignInternal.ConvertFloatStrToDbUnits( floatStr, userUnit );
		}

		if (data != 0)
		{
			result = true;
		}

		return result;
	}

	/// <summary>
	/// Create DiffPair routing rule and width constraint rule.
	/// If differential pair has phyisical constraint set, then use this set to create width rule and diff pair rule.
	/// If no, search in electrical constraint set.
	/// If there is no any of both, then create rules with data read for this diff pair only.
	/// </summary>
	/// <param name="rootNode"></param>
	private void CreateDiffPairRules( XElement rootNode )
	{
		// The whole section is parsed before any rule is made, so a repeated pair name throws from
		// Dictionary.Add and TranslateRules logs the diff-pair section as failed.
		var diffPairRuleSet = CreateDiffPairRuleSet(rootNode);
		foreach (var (ruleName, ruleSet) in diffPairRuleSet)
		{
			// Pairs that CreateDifferentialPair rejects get no rules.
			if (!CreateDifferentialPair(ruleSet))
			{
				continue;
			}

			TAllegroPhysicalRuleSet? physicalRule = GetReferencedRuleSet<TAllegroPhysicalRuleSet>(ruleSet.References, PhysicalCSetName);
			TAllegroPhysicalRuleSet? electricalRule = GetReferencedRuleSet<TAllegroPhysicalRuleSet>(ruleSet.References, ElectricalCSetName);
			if (physicalRule is null && electricalRule is null)
			{
				// Values are pulled from the member nets' rule sets into the pair's own set only
				// when neither reference resolves.
				this.UpdateFromNetMembers( ruleSet );
			}
			var query = "InDifferentialPair('" + ruleSet.Name + "')";
			// Physical, electrical and the pair's own values are applied, in that order, to one
			// routing rule, so a later set overwrites per-layer values written by an earlier one.
			CreateDiffPairRoutingRule( ruleName, query, physicalRule, electricalRule, ruleSet );
			CreateWidthRuleFromDiffPair( query, ruleSet, physicalRule ?? electricalRule );
		}
	}

	/// <summary>
	/// References here are keyed by kind with the name as the value, the reverse of net-class sets,
	/// so two references of the same kind make Add throw. Attribute children are parsed into the
	/// pair's own physical values.
	/// </summary>
	private Dictionary<string, TAllegroDiffPairRuleSet> CreateDiffPairRuleSet( XElement rootNode )
	{
		var diffPairRuleSet = new Dictionary<string, TAllegroDiffPairRuleSet>();
		foreach (var child in rootNode.Elements())
		{		
			var ruleSetName = GetNodeAttribute(child, "Name");
			if(string.IsNullOrWhiteSpace(ruleSetName)) 
			{	
				continue;
			}
			
			var ruleSet = new TAllegroDiffPairRuleSet { Name = ruleSetName };
			foreach (var nestedNode in child.Elements())
			{
				if (string.Equals(nestedNode.Name.LocalName, "reference", StringComparison.OrdinalIgnoreCase))
				{
					var name = GetNodeAttribute(nestedNode, "Name");
					var kind = GetNodeAttribute(nestedNode, "Kind");
					ruleSet.References.Add(kind, name);
				}
				else if (string.Equals(nestedNode.Name.LocalName, "member", StringComparison.OrdinalIgnoreCase))
				{
					var name = GetNodeAttribute(nestedNode, "Name");
					var kind = GetNodeAttribute(nestedNode, "Kind");
					ruleSet.Members.Add(new TAllegroRuleSetMember(name, kind));
				}
				else if (string.Equals(nestedNode.Name.LocalName, "attribute", StringComparison.OrdinalIgnoreCase))
				{
					ParsePhysicalRule(nestedNode, ruleSet);
				}
			}

			diffPairRuleSet.Add(ruleSet.Name, ruleSet);
		}

		return diffPairRuleSet;
	}

	/// <summary>
	/// Width values come from the referenced set, or from the pair's own set when there is none.
	/// With exactly two members, the query is narrowed to the pair's Net members. For pair DP1 with
	/// nets A and B, it becomes InDifferentialPair('DP1') ANDed with InNet('A') ORed with
	/// InNet('B').
	/// </summary>
	private void CreateWidthRuleFromDiffPair(string query, TAllegroDiffPairRuleSet ruleSet, TAllegroPhysicalRuleSet? referencedRuleSet)
	{
		referencedRuleSet ??= ruleSet;

		if (!referencedRuleSet.HasWidthValues)
		{
			return;
		}

		if (ruleSet.Members.Count == 2)
		{
			string queryByNet = string.Empty;
			foreach(var member in ruleSet.Members.Where(member => string.Equals(member.Kind, "Net", StringComparison.OrdinalIgnoreCase)))
			{
				if(!string.IsNullOrEmpty(queryByNet))
				{
					queryByNet += LogicExpressionData.OrOperatorSpaced;
				}

				queryByNet = queryByNet + "InNet('" + member.Name + "')";
			}
			if (!string.IsNullOrEmpty(queryByNet))
			{
				query = query + LogicExpressionData.AndOperatorSpaced + "(" + queryByNet + ")";
			}
		}

		CreateWidthRule(ruleSet.Name, referencedRuleSet, query);
	}

	/// <summary>
	/// Applies each given set in turn to the same named routing rule.
	/// </summary>
	private void CreateDiffPairRoutingRule( string name, string query, params TAllegroPhysicalRuleSet?[] ruleSets )
	{
		foreach (TAllegroPhysicalRuleSet? ruleSet in ruleSets)
		{
			CreateDiffPairRoutingRule(name, query, ruleSet);
		}
	}

	/// <summary>
	/// A null set fails all three tests and returns at once. A set with neither width nor gap
	/// values still proceeds when it has exactly one uncoupled length. The rule named "Routing for
	/// &lt;name&gt;" is found, or created and added once, then updated in place.
	/// </summary>
	private void CreateDiffPairRoutingRule( string name, string query, TAllegroPhysicalRuleSet? ruleSet )
	{
		if (ruleSet?.HasDiffPairValues != true &&
		    ruleSet?.HasWidthValues != true &&
		    ruleSet?.DiffpUnCoupledLength.Count != 1)
			return;
		var routingRuleName = "Routing for " + name;
		var diffPairRoutingRule = (RT_PCB.IPCB_DifferentialPairsRoutingRule?)Common.Utils.ImporterUtil.FindRuleByName(fIBoard, routingRuleName);
		if (diffPairRoutingRule == null)
		{
			if (PCB.GlobalVars.PCBServer.PCBRuleFactory(RT_PCB.TRuleKind.eRule_DifferentialPairsRouting) is RT_PCB.IPCB_DifferentialPairsRoutingRule newRule)
			{
				diffPairRoutingRule = newRule;
				diffPairRoutingRule.SetState_Name(routingRuleName);
				fIBoard.AddPCBObject(diffPairRoutingRule);
			}
		}

		if (diffPairRoutingRule == null)
		{
			return;
		}
		
		// The width and gap getters take the layer's position in V7Layers as their index.
		for(int i = 0; i < V7Layers.Length; ++i)
		{
			var v7Layer = V7Layers[i];
			if (ruleSet!.HasWidthValues)
			{
				diffPairRoutingRule.SetState_MinWidth(v7Layer, ruleSet.GetMinWidth(i));
				diffPairRoutingRule.SetState_MaxWidth(v7Layer, ruleSet.GetMaxWidth(i));
				diffPairRoutingRule.SetState_PreferedWidth(v7Layer, ruleSet.GetPreferredWidth(i));
			}
			if (ruleSet.HasDiffPairValues)
			{
				diffPairRoutingRule.SetState_MinGap(v7Layer, ruleSet.GetMinGap(i));
				diffPairRoutingRule.SetState_PreferedGap(v7Layer, ruleSet.GetPreferredGap(i));
				diffPairRoutingRule.SetState_MaxGap(v7Layer, ruleSet.GetMaxGap(i));
			}
		}

		diffPairRoutingRule.SetState_Scope1Expression(query);
		// Only a single uncoupled-length value is used; a list with more entries is not applied.
		if (ruleSet!.DiffpUnCoupledLength.Count == 1)
		{
			diffPairRoutingRule.SetState_MaxUncoupledLength(ruleSet.DiffpUnCoupledLength[0]);
		}
	}

	/// <summary>
	/// Reads attribute elements two levels below the node passed in. SOLDERMASK_SPACING sets the
	/// MinimumSolderMaskSliver rule, reusing a rule with that name or creating and adding one. The
	/// value is written only when it converts to a non-zero number.
	/// </summary>
	private void CreateDesignSetRules( XElement rootNode )
	{
		foreach (XElement el in rootNode.Elements().ElementAt(0).Elements())
		{
			if (!string.Equals(el.Name.LocalName, "attribute", StringComparison.OrdinalIgnoreCase))
			{
				continue;
			}

			var name = GetNodeAttribute(el, "Name");
			if (string.Equals(name, "SOLDERMASK_SPACING", StringComparison.OrdinalIgnoreCase))
			{
				if (TryParseChildValueToInt(el, out var value))
				{
					var rule = (RT_PCB.IPCB_MinimumSolderMaskSliverRule?)Common.Utils.ImporterUtil.FindRuleByName(fIBoard, "MinimumSolderMaskSliver");
					if (rule == null
					    && PCB.GlobalVars.PCBServer.PCBRuleFactory( RT_PCB.TRuleKind.eRule_MinimumSolderMaskSliver ) is RT_PCB.IPCB_MinimumSolderMaskSliverRule newRule)
					{
						rule = newRule;
						rule.SetState_Name( "MinimumSolderMaskSliver" );
						fIBoard.AddPCBObject( rule );
					}

					rule?.SetState_MinSolderMaskSliver(value);
				}
			}
			else if (string.Equals(name, "PASTEMASK_SPACING", StringComparison.OrdinalIgnoreCase))
			{
				TryParseChildValueToInt(el, out _);
			}
		}
	}
	
	/// <summary>
	/// Reads Value from the first child. A node without children makes ElementAt throw, and the
	/// caller's section catch logs it.
	/// </summary>
	private bool TryParseChildValueToInt(XElement node, out int intValue)
	{
		return ConvertToValue(GetNodeAttribute(node.Elements().ElementAt(0), "Value"), out intValue);
	}

	/// <summary>
	/// Needs the DEFAULT physical set; without it, no width rules are made here, not even the
	/// per-net ones. The default goes first so defaultWidthRuleData is set before the net rules are
	/// compared against it.
	/// </summary>
	private void CreateWidthRules()
	{
		// read first physical rule as default rule in Melnotro
		if (!physicalCSet.TryGetValue(cDefaultClearanceRule, out var psDefault))
		{
			return;
		}
		CreateWidthRule("", psDefault, "All");

		foreach (var (netName, ruleSet) in netRulesData)
		{
			CreateWidthRule(netName, ruleSet, $"InNet('{netName}')"); // Melnotro Scope1
		}
	}

	/// <summary>
	/// Loads every spacing element into clearanceRulesData, then makes or reuses the board-wide
	/// clearance rule for this net scope from the DEFAULT set. A board rule with that name that
	/// already exists is registered rather than replaced. For different nets it is also registered
	/// under the ClassClass key, so a class-class set referencing DEFAULT gets no new main rule.
	/// The DEFAULT values are then written, and per-layer rules are added with no extra scope.
	/// </summary>
	private void CreateClearanceRules( XElement rootNode, bool isSameNet )
	{
		foreach (XElement el in rootNode.Elements())
		{
			string className = GetNodeAttribute(el, "Name");
			if (!clearanceRulesData.TryGetValue(className, out var ruleSet))
			{
				ruleSet = new TAllegroSpacingRuleSet(className);
				clearanceRulesData.Add( className, ruleSet );
			}

			LoadClearanceData( el, ruleSet );
		}

		if (!clearanceRulesData.TryGetValue( cDefaultClearanceRule, out var ruleSetDefault ))
		{
			return;
		}
		var netScope = GetCurrentNetScope(isSameNet);
		var nameClearance = GetDefaultClearanceRuleName(isSameNet);
		var clearanceRule = (RT_PCB.IPCB_ClearanceConstraint?)Common.Utils.ImporterUtil.FindRuleByName(fIBoard, nameClearance);
		if (clearanceRule == null)
		{
			// Null means either the factory gave no clearance rule or this set and scope are
			// already registered. In both cases the pass stops here.
			clearanceRule = CreateOrUpdateClearanceMainRule(nameClearance, netScope, ruleSetDefault);
			if (clearanceRule != null)
			{
				fIBoard.AddPCBObject(clearanceRule);
			}
			else
			{
				return;
			}
		}
		else
		{
			rulesSetsUsedForClearance.Add(ruleSetDefault, netScope.ToString(), clearanceRule, null, new Dictionary<RT_PCB.IPCB_ClearanceConstraint, LogicExpressionData>());
			if (netScope == RT_PCB.TNetScope.eNetScope_DifferentNetsOnly)
			{
				rulesSetsUsedForClearance.Add(ruleSetDefault, ClassClassRuleName, clearanceRule, null, new Dictionary<RT_PCB.IPCB_ClearanceConstraint, LogicExpressionData>());
			}
		}
		
		// Cells without colons go straight into the rule. Colon lists come back per layer for
		// CreateLayerRule.
		Dictionary<string, ClearanceMatrixData> layerSpecificClearanceValues = SetClearanceMatrix(clearanceRule, ruleSetDefault, isSameNet);
		CreateLayerRule(nameClearance, ruleSetDefault, clearanceRule.GetState_NetScope(), string.Empty, string.Empty, layerSpecificClearanceValues, clearanceRule);
	}

	/// <summary>
	/// For each layer with its own values, starts from a fresh copy of the base rule's matrix, so
	/// one layer's values never carry into the next. It then applies that layer's values and adds a
	/// rule named "&lt;rule&gt; On Layer &lt;layer&gt;", scoped OnLayer('&lt;layer&gt;') ANDed with
	/// the base scope. Layers matching the base produce nothing, and a matrix identical to an
	/// existing layer rule's is merged into that rule.
	/// </summary>
	private void CreateLayerRule(string ruleName, TAllegroSpacingRuleSet ruleSet, RT_PCB.TNetScope netScope,
		string defaultScope, string oppositeScope,
		Dictionary<string, ClearanceMatrixData> layerSpecificClearanceValues, RT_PCB.IPCB_ClearanceConstraint? baseRule)
	{
		foreach (var (nameLayers, specificClearanceValues) in layerSpecificClearanceValues)
		{
			var clearanceMatrix = GetClearanceMatrix(baseRule);
			// reset by default, as the previous calls above may have changed the state
			if (ApplyLayerSpecificValues(clearanceMatrix, specificClearanceValues))
			{
				// if set default for base rule need to be changed, base rule will be changed to OnLayer rule name
				// DefaultScope = defaultScope = <Scope=A +> AllLayers([ClassList],ClearanceName [g])
				var currentScopeExpression = new LogicExpressionData("OnLayer('" + nameLayers + "')");
				if (!string.IsNullOrEmpty(defaultScope))
				{
					currentScopeExpression.AddExpression(LogicExpressionData.Operator.And, "(" + defaultScope + ")");
				}

				var nameClearanceLayer = ruleName + " On Layer " + nameLayers;
				RT_PCB.IPCB_ClearanceConstraint? newRule = CreateOrUpdateClearanceLayerRule(nameClearanceLayer, ruleSet, netScope,
					currentScopeExpression,oppositeScope, clearanceMatrix);
				// Null when the layer was merged into an existing rule or creation failed. The
				// matrix is set only on new rules, right after creation, so later comparisons read
				// the full matrix.
				if (newRule != null)
				{
					foreach (RT_PCB.TObjectClearanceId cDR in TAllegroSpacingRuleSet.ObjectClearance)
					{
						foreach (RT_PCB.TObjectClearanceId cDC in TAllegroSpacingRuleSet.ObjectClearance)
						{
							newRule.SetClearance( cDR, cDC, clearanceMatrix[(int)cDR][(int)cDC] );
						}
					}
					
					fIBoard.AddPCBObject( newRule );
				}
			}
		}
	}

	/// <summary>
	/// Before making a layer rule, looks for a layer rule of the same set and key with an identical
	/// matrix. If one is found, the new layers are added to its name, its condition is ORed with
	/// the new one, and null is returned so nothing is added. For example, "Clearance On Layer TOP"
	/// absorbing BOTTOM becomes "Clearance On Layers: TOP, BOTTOM"; layers already named are not
	/// repeated.
	/// </summary>
	private RT_PCB.IPCB_ClearanceConstraint? CreateOrUpdateClearanceLayerRule(string ruleName, TAllegroSpacingRuleSet parentRuleSet, RT_PCB.TNetScope netScope, LogicExpressionData currentScopeExpression, string oppositeScope, List<List<int>> clearanceMatrix, string? ruleTypeName = null)
	{
		// first check whether there is a rule with different conditions but SAME clearance matrix
		if (rulesSetsUsedForClearance.TryGetValue( new(parentRuleSet, ruleTypeName ?? netScope.ToString()),
			out ClearanceRuleData? ruleData ) && ruleData.LayersRulesConditions.Count > 0)
		{
			var identicalRule = ruleData.LayersRulesConditions.FirstOrDefault(
				ruleCondition => AreEqual(GetClearanceMatrix(ruleCondition.Key), clearanceMatrix));
			if(identicalRule.Key is { } identicalClearanceRule)
			{
				var oldRuleName = identicalClearanceRule.GetState_Name();
				var oldRuleLayers = GetLayersFromRuleName(oldRuleName);
				var newRuleLayers = GetLayersFromRuleName(ruleName);
				var diff = newRuleLayers.Except(oldRuleLayers).ToArray();
				if (diff.Length > 0)
				{
					// Only a singular name is rewritten. An already plural name keeps its keyword
					// and just gets the extra layers appended.
					identicalClearanceRule.SetState_Name(oldRuleName.Replace("On Layer ", "On Layers: ") + ", " + string.Join(", ", diff));
				}
				var identicalScopeExpression = identicalRule.Value;
				identicalScopeExpression.AddExpression(LogicExpressionData.Operator.Or, currentScopeExpression);
				identicalClearanceRule.SetState_Scope1Expression(identicalScopeExpression.ToString());
				return null;
			}
		}
		var newClearanceRule = CreateNewClearanceRule(ruleName, netScope, parentRuleSet, currentScopeExpression.ToString(), oppositeScope);
		if (newClearanceRule is null)
		{
			return null;
		}
		// New layer rules are recorded with their condition so that later layers can merge into
		// them.
		rulesSetsUsedForClearance[parentRuleSet, ruleTypeName ?? netScope.ToString()].LayersRulesConditions.Add(newClearanceRule, currentScopeExpression);
		return newClearanceRule;
	}

	/// <summary>
	/// Returns a new rule only the first time a set is used under a key, which is the rule type if
	/// given and otherwise the net-scope text; the caller then fills it and adds it. Later calls
	/// return null. If the stored second scope is empty-equivalent or equals scope2, scope1 is ORed
	/// into the main condition; a different second scope is logged as an error.
	/// </summary>
	private RT_PCB.IPCB_ClearanceConstraint? CreateOrUpdateClearanceMainRule(string name, RT_PCB.TNetScope netScope, TAllegroSpacingRuleSet parentRuleSet, string? scope1 = null, string? scope2 = null, string? ruleTypeName = null)
	{
		var ruleDictKey = ruleTypeName ?? netScope.ToString();
		if (rulesSetsUsedForClearance.TryGetValue(new(parentRuleSet, ruleDictKey),
			out ClearanceRuleData? ruleData ))
		{
			var currentScope2 = ruleData.BaseRule.GetState_Scope2Expression();
			if (IsEmptyCondition(currentScope2) || string.Equals(scope2, currentScope2))
			{
				// Without a scope1 there is nothing to add.
				if (scope1 is null)
				{
					return null;
				}
				// A rule made without a condition applies to all objects and already covers scope1.
				if (ruleData.MainCondition is not null)
				{
					ruleData.MainCondition.AddExpression(LogicExpressionData.Operator.Or, scope1);
					ruleData.BaseRule.SetState_Scope1Expression(ruleData.MainCondition.ToString());
				}
			}
			else
			{
				fLogSection.AddLogText(RT_Importer.TLogTextType.eLogTextType_Error, string.Format(ResourceAllegro.Message_DifferentScope2ForSameRuleSet, ruleData.BaseRule.GetState_Name()));
			}

			return null;
		}

		var mainClearanceRule = CreateNewClearanceRule(name, netScope, parentRuleSet, scope1, scope2);
		if (mainClearanceRule is null)
		{
			return null;
		}
		// The main condition stays null when no scope1 was given, and later scope1 additions are
		// then not ORed in.
		rulesSetsUsedForClearance.Add(parentRuleSet, ruleDictKey, mainClearanceRule, scope1 != null ? new LogicExpressionData(scope1) : null, new Dictionary<RT_PCB.IPCB_ClearanceConstraint, LogicExpressionData>() );
		return mainClearanceRule;
	}
	
	/// <summary>
	/// Sets the net scope, the name and any given scopes on a factory-made clearance rule. A
	/// factory object of another type is logged and destroyed, and null is returned.
	/// </summary>
	private RT_PCB.IPCB_ClearanceConstraint? CreateNewClearanceRule(string name, RT_PCB.TNetScope netScope,
		TAllegroSpacingRuleSet parentRuleSet, string? scope1 = null, string? scope2 = null)
	{
		var rule = PCB.GlobalVars.PCBServer.PCBRuleFactory(RT_PCB.TRuleKind.eRule_Clearance);
		if (rule is RT_PCB.IPCB_ClearanceConstraint clearanceRule)
		{
			clearanceRule.SetState_NetScope(netScope);
			clearanceRule.SetState_Name(name);
			if (scope1 is not null)
			{
				clearanceRule.SetState_Scope1Expression(scope1);
			}

			if (scope2 is not null)
			{
				clearanceRule.SetState_Scope2Expression(scope2);
			}

			return clearanceRule;
		}
		else
		{
			fLogSection.AddLogText(RT_Importer.TLogTextType.eLogTextType_Error, string.Format(ResourceAllegro.Message_PcbFactoryWrongType, rule.GetType()));
			RT_PCB.IPCB_Primitive primitive = rule;
			PCB.GlobalVars.PCBServer.DestroyPCBObject( ref primitive );
			return null;
		}
	}

	/// <summary>
	/// Only "children" elements of kind Pin are read, and each of their elements describes one pin.
	/// </summary>
	private void CreateThermalRules( XElement rootNode )
	{
		foreach (XElement el in rootNode.Elements())
		{
			foreach (XElement child in el.Elements().Where(child => string.Equals(child.Name.LocalName, "children")))
			{
				if (string.Equals(GetNodeAttribute(child, "Kind"), "Pin", StringComparison.OrdinalIgnoreCase))
				{
					foreach (var pinNode in child.Elements())
					{
						this.ProcessThermalNode(pinNode);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Does nothing without a connection type or for pads that are not thermal-relief pads.
	/// FULL_CONTACT connects directly with air gap 0. Other types use relief spokes: 45 degrees for
	/// DIAGONAL and 30 otherwise, with 2 spokes only when the count is exactly 2 and 4 otherwise.
	/// The air gap is FindApplicableRuleValue's result plus the converted oversize when that result
	/// is positive; 100000 plus an oversize of 2 mils (20000) gives 120000.
	/// </summary>
	private void UpdatePinThermalData(RT_PCB.IPCB_Pad aDPad, string? connection, string? countStr, string? oversizeStr)
	{
		if(string.IsNullOrEmpty(connection))
			return;
		if (aDPad is RT_PCB.IPCB_PolygonThermalRelief polygonPad)
		{
			int airGap;
			RT_PCB.TPlaneConnectStyle connStyle;
			RT_PCB.TPolygonReliefAngle reliefAngle;
			int numSpokes;
			if(string.Equals(connection, "FULL_CONTACT", StringComparison.OrdinalIgnoreCase) ) // no thermals
			{
				connStyle = RT_PCB.TPlaneConnectStyle.eDirectConnectToPlane;
				reliefAngle = RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_30Degrees;
				numSpokes = 4;
				airGap = 0;
			}
			else
			{
				connStyle = RT_PCB.TPlaneConnectStyle.eReliefConnectToPlane;
				reliefAngle = string.Equals(connection, "DIAGONAL", StringComparison.OrdinalIgnoreCase)
					? RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_45
					: RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_30Degrees;
				if (int.TryParse(countStr, out var count) && count == 2)
				{
					numSpokes = count;
				}
				else
				{
					numSpokes = 4;
				}

				airGap = FindApplicableRuleValue(aDPad);
				if(airGap > 0 && ConvertToValue(oversizeStr, out var oversize))
				{
					airGap += oversize;
				}
			}

			
			// Written on each electrical layer. The air gap is left as it was when zero or less,
			// which includes every direct connection.
			foreach (var layer in fElectricalLayers)
			{
				var thermalData = polygonPad.GetProperty_ThermalReliefData(layer);
				thermalData.DefinedType = RT_PCB.TThermalReliefDefinedType.trdUser;
				thermalData.ConnectStyle = connStyle;
				thermalData.Rotation = reliefAngle;
				thermalData.Entries = (uint)numSpokes;
				if(airGap > 0)
					thermalData.AirGapWidth = airGap;
				polygonPad.SetProperty_ThermalReliefData( layer, thermalData );
			}
		}
	}

	/// <summary>
	/// Pins are matched by component name, a dot and pad name; a pad without a component gets a key
	/// that starts with the dot. Unknown pins are skipped, and a failure on one pin is logged
	/// without stopping the others.
	/// </summary>
	private void ProcessThermalNode( XElement pinNode )
	{
		string? conType = null, count = null, oversize = null;
		string pinKey = GetNodeAttribute(pinNode, "Name");
		if (fPinDict == null)
		{
			fPinDict = InitializePcbPrimitivesDict<RT_PCB.IPCB_Pad>(RT_PCB.TObjectId.ePadObject, pad => pad.GetState_Component()?.GetState_Name().GetState_Text() + "." + pad.GetState_Name());
		}
		
		if (!fPinDict.TryGetValue( pinKey, out var pinPad ))
		{
			return;
		}

		foreach (XElement attributeElement in pinNode.Elements())
		{
			// Attribute names are compared upper-cased, and the last occurrence of each one wins.
			var name = GetNodeAttribute(attributeElement, "Name").ToUpper();
			if (string.Equals(name, "DYN_THERMAL_CON_TYPE"))
			{
				conType = GetFirstChildAttribute(attributeElement, "Value");
			}
			else if (string.Equals(name, "DYN_MAX_THERMAL_CONNS"))
			{
				count = GetFirstChildAttribute(attributeElement, "Value");
			}
			else if (string.Equals(name, "DYN_CLEARANCE_OVERSIZE_ARRAY"))
			{
				oversize = GetFirstChildAttribute(attributeElement, "Value");
			}
		}

		try
		{
			UpdatePinThermalData(pinPad, conType, count, oversize);
		}
		catch (Exception ex)
		{
			fLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_CouldNotSetThermalConstraint, pinKey, ex.Message));
		}
	}

	/// <summary>
	/// Sets without width values are ignored. A set named Default, in any case, becomes the unnamed
	/// default width rule. Every other set becomes a new width rule with the given name and scope.
	/// </summary>
	private void CreateWidthRule(string name, TAllegroPhysicalRuleSet ruleSet, string query = "All") // Melnotro Scope1
	{
		if (!ruleSet.HasWidthValues)
		{
			return;
		}

		var isDefaultRule = string.Equals(ruleSet.Name, "Default", StringComparison.OrdinalIgnoreCase);
		WidthRule ruleData = new WidthRule(isDefaultRule ? null : name, query, ruleSet, V7Layers);
		if (isDefaultRule)
		{
			UpdateDefaultWidthRule(ruleData);
		}
		else
		{
			GenerateNewWidthRule(ruleData);
		}
	}

	/// <summary>
	/// Skips data equal to the recorded default. If no default has been recorded yet, the rule is
	/// still written, and a log message names it.
	/// </summary>
	private void GenerateNewWidthRule( WidthRule ruleData )
	{
		if(ruleData.Equals( defaultWidthRuleData ))
		{
			// nothing to do, same as the default rule
			return;
		}
		
		if (PCB.GlobalVars.PCBServer.PCBRuleFactory(RT_PCB.TRuleKind.eRule_MaxMinWidth) is not RT_PCB.IPCB_MaxMinWidthConstraint widthRule)
		{
			return;
		}

		if (defaultWidthRuleData == null)
		{
			// by this time, the default rule would have been figured out, if it exists
			fLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_RuleNameWasSetBeforeDefaultWidthRule, ruleData.Name));
		}

		ruleData.WriteToRule( widthRule );
		fIBoard.AddPCBObject( widthRule );
	}

	/// <summary>
	/// The latest default replaces any earlier one, with a log message when two different defaults
	/// appear. It is written into the board's existing Width rule when there is one; no new rule is
	/// added for it.
	/// </summary>
	private void UpdateDefaultWidthRule( WidthRule ruleData )
	{
		if(ruleData.Equals( defaultWidthRuleData ))
		{
			// no need to update anything
			return;
		}

		if (defaultWidthRuleData is not null)
		{
			// there is a default rule and there is another default rule
			fLogSection.AddLogMessage(ResourceAllegro.Message_MultipleDefaultWidthRules);
		}

		defaultWidthRuleData = ruleData;
		// update the existing Default rule, which is added when creating a new project
		var existingDefaultRule = (RT_PCB.IPCB_MaxMinWidthConstraint?)Common.Utils.ImporterUtil.FindRuleByName(fIBoard, WidthDefaultRuleName);
		if (existingDefaultRule != null)
		{
			ruleData.WriteToRule(existingDefaultRule);
		}
	}

	/// <summary>
	/// First reads every net element: clearance data into singleNetRulesData, starting with DEFAULT
	/// as the reference, and width or diff-pair values into netRulesData. Then, for each net, makes
	/// same-net and different-net rules named "Clearance for &lt;net&gt;" and scoped
	/// InNet('&lt;net&gt;'). The net's class is passed along so that values the class already
	/// provides are not repeated.
	/// </summary>
	private void CreateNetRules( XElement rootNode )
	{
		for (int i = 0; i < rootNode.Elements().Count(); i++)
		{
			XElement child = rootNode.Elements().ElementAt(i);
			// A net element without a Name throws here and ends the section.
			string ruleName = child.Attribute("Name")!.Value;
			if (!singleNetRulesData.TryGetValue( ruleName, out var ruleSet ))
			{
				ruleSet = new TAllegroSpacingRuleSet(ruleName);
				ruleSet.Reference.Name = cDefaultClearanceRule;
				singleNetRulesData.Add( ruleName, ruleSet );
			}

			LoadClearanceData( child, ruleSet );
			TAllegroPhysicalRuleSet? netRule = LoadSet( child );
			if (netRule is not null)
			{
				netRulesData.Add(ruleName, netRule);
			}
		}

		foreach (var (name, ruleSet) in singleNetRulesData)
		{
			var melnotroRuleName = ClearanceRuleNamePrefix + name;

			var query = $"InNet('{name}')";
			var netClassRule = CheckInNetClass(name);
			CreateRuleSN(melnotroRuleName, query, ruleSet, netClassRule);

			CreateRuleDN(melnotroRuleName, query, ruleSet, netClassRule);
		}
	}

	/// <summary>
	/// First makes a rule from the referenced spacing set, unless the net's class holds the same
	/// different-net values as that set. Then, if the net has its own values that differ from its
	/// class, they either form a new rule or are laid over the referenced one. When
	/// CreateClearanceRules has registered DEFAULT for this scope, a net that only references
	/// DEFAULT gets null from the first step.
	/// </summary>
	private RT_PCB.IPCB_ClearanceConstraint? CreateRuleDN( string name, string formatStr, TAllegroSpacingRuleSet ruleSet, TAllegroNetClassRuleSet? nC )
	{
		RT_PCB.IPCB_ClearanceConstraint? clearanceRule = null;
		if (!string.IsNullOrEmpty(ruleSet.Reference.Name) && clearanceRulesData.TryGetValue(ruleSet.Reference.Name, out var cfRuleSet))
		{
			if (nC is null || !CompareClearanceData(nC.DNClearanceData, cfRuleSet.DNClearanceData))
			{
				clearanceRule = CreateRule(name, formatStr, false, cfRuleSet);
			}
		}

		// Empty own values, or values equal to the class's, leave any referenced rule as the
		// result.
		if (ruleSet.EmptyDN || (nC is not null && CompareClearanceData(nC.DNClearanceData, ruleSet.DNClearanceData)))
		{
			return clearanceRule;
		}

		if (clearanceRule is null)
		{
			clearanceRule = CreateRule(name, formatStr, false, ruleSet);
		}
		else
		{
			UpdateRule(clearanceRule, false, ruleSet);
		}

		return clearanceRule;
	}

	/// <summary>
	/// Same steps for same-net values, but registered under the Net key. Nets referencing the same
	/// set therefore share one rule named after the first net and the set. The first call creates
	/// it, and later calls OR their InNet condition into it, because the opposite scope built from
	/// one set is the same each time.
	/// </summary>
	private RT_PCB.IPCB_ClearanceConstraint? CreateRuleSN( string name, string formatStr, TAllegroSpacingRuleSet ruleSet, TAllegroNetClassRuleSet? nC )
	{
		RT_PCB.IPCB_ClearanceConstraint? clearanceRule = null;
		if (!string.IsNullOrEmpty(ruleSet.Reference.Name) && clearanceRulesData.TryGetValue(ruleSet.Reference.Name, out var cfRuleSet))
		{
			if (nC is null || !CompareClearanceData(nC.SNClearanceData, cfRuleSet.SNClearanceData))
			{
				clearanceRule = CreateRule(name + " " + ruleSet.Reference.Name, formatStr, true, cfRuleSet, NetRuleName);
			}
		}

		if (ruleSet.EmptySN || (nC is not null && CompareClearanceData(nC.SNClearanceData, ruleSet.SNClearanceData)))
		{
			return clearanceRule;
		}

		if (clearanceRule is null)
		{
			clearanceRule = CreateRule(name, formatStr, true, ruleSet, NetRuleName);
		}
		else
		{
			UpdateRule(clearanceRule, true, ruleSet);
		}

		return clearanceRule;
	}

	/// <summary>
	/// Returns the first net class, in dictionary order, that lists the net.
	/// </summary>
	private TAllegroNetClassRuleSet? CheckInNetClass( string netName )
	{
		return netClassRulesData.Values.FirstOrDefault(netClass => netClass.Members.IndexOf( netName ) >= 0);
	}

	/// <summary>
	/// The first pass finds or creates each board net class, loads its clearance values, adds
	/// member nets that exist on the board and records references by name. The second pass makes,
	/// per class, the different-net and then same-net rules, each from the referenced spacing set
	/// overlaid with the class's own values, then a width rule from a referenced physical set.
	/// Reference.Name is reused as scratch and ends holding the physical reference.
	/// </summary>
	private void CreateNetClassRules( XElement rootNode )
	{
		foreach (XElement el in rootNode.Elements())
		{
			var netClassName = GetNodeAttribute(el, "Name");
			RT_PCB.IPCB_ObjectClass? netClass = ImporterUtil.FindNetClassByName(fIBoard, netClassName);
			if (netClass == null)
			{
				RT_PCB.IPCB_ObjectClass? newClass = PCB.GlobalVars.PCBServer.PCBClassFactoryByClassMember(RT_PCB.TClassMemberKind.eClassMemberKind_Net);
				if (newClass != null)
				{
					netClass = newClass;
					netClass.SetState_MemberKind(RT_PCB.TClassMemberKind.eClassMemberKind_Net);
					netClass.SetState_Name(netClassName);
					fIBoard.AddPCBObject(netClass);
				}
			}

			if (!netClassRulesData.TryGetValue(netClassName, out var ruleSet))
			{
				ruleSet = new TAllegroNetClassRuleSet(netClassName);
				netClassRulesData.Add(netClassName, ruleSet);
			}

			LoadClearanceData( el, ruleSet );
			foreach (XElement child in el.Elements())
			{
				if (string.Equals(child.Name.LocalName, "member", StringComparison.OrdinalIgnoreCase)
				    && string.Equals(GetNodeAttribute(child, "Kind"), NetRuleName, StringComparison.OrdinalIgnoreCase))
				{
					string netName = GetNodeAttribute(child, "Name");
					RT_PCB.IPCB_Net? net = GetNetByName(netName);
					if (net != null)
					{
						ruleSet.Members.Add( netName );
						netClass!.AddMember( net );
					}
				}

				if (string.Equals(child.Name.LocalName, "reference", StringComparison.OrdinalIgnoreCase))
				{
					string name = GetNodeAttribute(child, "Name");
					string kind = GetNodeAttribute(child, "Kind");
					// TryAdd keeps the first kind given for a reference name.
					ruleSet.References.TryAdd( name, kind );
				}
			}
		}

		// done read elements now order rules for DN and SN cases
		foreach (var (netClassName, ruleSet) in netClassRulesData)
		{
			RT_PCB.IPCB_ClearanceConstraint? clearanceRuleSN = null, clearanceRuleDN = null;
			ruleSet.Reference.Name = GetReferenceName(ruleSet, SpacingCSet);

			var queryInNetClass = string.Format(InNetClassConditionFormat, netClassName); // Melnotro Scope1
			// DN case first
			// if another Spacing CSet referenced by this Net Class is empty but current is not, then need to implement rule
			// this way we prepare base rule for layer-specific rules for a reference spacing cset
			if (!ruleSet.EmptyDN)
			{
				if (!string.IsNullOrEmpty(ruleSet.Reference.Name) &&
				    clearanceRulesData.TryGetValue(ruleSet.Reference.Name, out var nCRuleSetA))
				{
					clearanceRuleDN = CreateRule(ClearanceRuleNamePrefix + netClassName, queryInNetClass, false, nCRuleSetA);
				}

				// The rule is made from the class's own values only when no referenced rule was
				// created; otherwise those values are laid over the referenced rule.
				if (clearanceRuleDN is null)
				{
					CreateRule(ClearanceRuleNamePrefix + netClassName, queryInNetClass, false, ruleSet);
				}
				else
				{
					UpdateRule(clearanceRuleDN, false, ruleSet);
				}
			}
			else
			{
				if (!string.IsNullOrEmpty(ruleSet.Reference.Name) &&
				    clearanceRulesData.TryGetValue(ruleSet.Reference.Name, out var nCRuleSetA))
				{
					clearanceRuleDN = CreateRule(ClearanceRuleNamePrefix + netClassName, queryInNetClass, false, nCRuleSetA);
				}
			}

			ruleSet.Reference.Name = GetReferenceName(ruleSet, "SameNetSpacingCSet");
			// repeat now for SN case
			if (!ruleSet.EmptySN)
			{
				if (!string.IsNullOrEmpty(ruleSet.Reference.Name) &&
				    clearanceRulesData.TryGetValue(ruleSet.Reference.Name, out var nCRuleSetA))
				{
					clearanceRuleSN = CreateRule(ClearanceRuleNamePrefix + netClassName, queryInNetClass, true, nCRuleSetA);
				}

				if (clearanceRuleSN is null)
				{
					CreateRule(ClearanceRuleNamePrefix + netClassName, queryInNetClass, true, ruleSet);
				}
				else
				{
					UpdateRule(clearanceRuleSN, true, ruleSet);
				}
			}
			else
			{
				if (!string.IsNullOrEmpty(ruleSet.Reference.Name) &&
				    clearanceRulesData.TryGetValue(ruleSet.Reference.Name, out var nCRuleSetA))
				{
					clearanceRuleSN = CreateRule(ClearanceRuleNamePrefix + netClassName, queryInNetClass, true, nCRuleSetA);
				}
			}

			ruleSet.Reference.Name = GetReferenceName(ruleSet, PhysicalCSetName);
			if (!string.IsNullOrEmpty(ruleSet.Reference.Name))
			{
				// A physical reference missing from physicalCSet makes the indexer throw, which
				// ends the net-class section.
				TAllegroPhysicalRuleSet nCRulePSet = physicalCSet[ruleSet.Reference.Name];
				CreateWidthRule( netClassName, nCRulePSet, queryInNetClass );
			}
		}
	}

	/// <summary>
	/// Creates or extends the main rule through the registry; only a new rule is filled and added.
	/// It gets DEFAULT values first, then the set's own values and per-layer rules through
	/// UpdateRule, so the set overrides the defaults cell by cell. Without a given scope2, one is
	/// built from the object types the set's matrix uses. Returns null when an existing rule was
	/// extended.
	/// </summary>
	private RT_PCB.IPCB_ClearanceConstraint? CreateRule(string name, string scope1, bool isSameNet,
		TAllegroSpacingRuleSet ruleSet, string? ruleTypeName = null, string? scope2 = null)
	{
		// here name for Melnotro Net Rules, let's collect rules under 'Clearance for ...' filter
		var nameClearance = name + (isSameNet ? "(Same net)" : string.Empty);

		var mainRule = CreateOrUpdateClearanceMainRule(nameClearance, GetCurrentNetScope(isSameNet), ruleSet, 
			scope1, scope2 ?? CreateOppositeScope(ruleSet, isSameNet), ruleTypeName);

		if (mainRule == null)
		{
			return null;
		}

		SetClearanceDefaultValues(mainRule, isSameNet);
		fIBoard.AddPCBObject(mainRule);
		UpdateRule( mainRule, isSameNet, ruleSet );
		
		return mainRule;
	}

	/// <summary>
	/// Resolves a reference by kind from a kind-to-name map, such as a diff pair's PhysicalCSet
	/// reference. An unknown kind gives null.
	/// </summary>
	private T? GetReferencedRuleSet<T>(Dictionary<string, string> references, string kind) where T : IAllegroRuleSet
	{	
		if(!references.TryGetValue(kind, out string? referencedRuleSetName))
		{
			return default(T?);
		}
		return this.GetReferencedRuleSet<T>(kind, referencedRuleSetName);
	}

	private T? GetReferencedRuleSet<T>(string kind, string referencedRuleSetName) where T : IAllegroRuleSet
	{
		var ruleSets = GetSupportedReferenceRuleSetsByKind<T>(kind);
		if (ruleSets == null)
		{
			return default(T?);
		}
		ruleSets.TryGetValue(referencedRuleSetName, out T? referencedRuleSet);
		return referencedRuleSet;
	}

	/// <summary>
	/// Dictionary types are invariant, so the cast succeeds only when T is exactly the value type;
	/// asking for a physical set under SpacingCSet gives null. Any other kind also gives null.
	/// </summary>
	private Dictionary<string, T>? GetSupportedReferenceRuleSetsByKind<T>(string kind) where T : IAllegroRuleSet
	{
		Dictionary<string, T>? ruleSets = null;

		switch (kind)
		{
			
			case ElectricalCSetName:
				ruleSets = this.electricalCSet as Dictionary<string, T>;
				break;
			case PhysicalCSetName:
				ruleSets = this.physicalCSet as Dictionary<string, T>;
				break;
			case SpacingCSet:
				ruleSets = this.clearanceRulesData as Dictionary<string, T>;
				break;
		}

		return ruleSets;
	}

	/// <summary>
	/// If we don't have any rule set assigned to a Diff Pair, than we need to try to search in net rules
	/// </summary>
	/// <param name="ruleSet"></param>
	private void UpdateFromNetMembers( TAllegroDiffPairRuleSet ruleSet )
	{
		// For each Net member, merges values from a physical C-set named like the net. It then
		// merges the electrical or physical set that the net's rule references.
		foreach (TAllegroRuleSetMember member in ruleSet.Members
		         .Where(mS => string.Equals(mS.Kind, NetRuleName, StringComparison.OrdinalIgnoreCase)))
		{
			if(physicalCSet.TryGetValue(member.Name, out var physicalCSetRule))
			{
				ruleSet.UpdateFrom( physicalCSetRule );
			}

			if(singleNetRulesData.TryGetValue(member.Name, out var netRuleSet))
			{
				if (string.Equals(netRuleSet.Reference.Kind, ElectricalCSetName, StringComparison.OrdinalIgnoreCase)
				    && electricalCSet.TryGetValue(netRuleSet.Reference.Name, out var referencedElectricalRuleSet) )
				{
					ruleSet.UpdateFrom(referencedElectricalRuleSet);
				}
				else if (string.Equals(netRuleSet.Reference.Kind, PhysicalCSetName, StringComparison.OrdinalIgnoreCase)
				         && physicalCSet.TryGetValue(netRuleSet.Reference.Name, out var referencedPhysicalRuleSet))
				{
					ruleSet.UpdateFrom( referencedPhysicalRuleSet );
				}				
			}
		}
	}

	/// <summary>
	/// Blank names return null without a lookup, and names missing from the board also give null.
	/// </summary>
	private RT_PCB.IPCB_Net? GetNetByName( string netName )
	{
		if (fNetList == null)
		{
			fNetList = InitializePcbPrimitivesDict<RT_PCB.IPCB_Net>(RT_PCB.TObjectId.eNetObject, pad => pad.GetState_Name());
		}

		RT_PCB.IPCB_Net? net = null;
		if (!string.IsNullOrWhiteSpace(netName))
		{
			fNetList.TryGetValue(netName, out net);
		}

		return net;
	}

	/// <summary>
	/// Named children with at least one parsed value are stored under their name. A repeated name
	/// makes Add throw, and the section's catch logs it.
	/// </summary>
	private void LoadPhysicalCSet( XElement rootNode,
		Dictionary<string, TAllegroPhysicalRuleSet> dataDict )
	{
		foreach (XElement child in rootNode.Elements())
		{
			var name = GetNodeAttribute(child, "Name");
			if(string.IsNullOrWhiteSpace(name))
			{
				continue;
			}
			TAllegroPhysicalRuleSet? ruleSet = LoadSet(child);
			if (ruleSet != null)
			{
				ruleSet.Name = name;
				dataDict.Add( name, ruleSet );
			}
		}
	}

	/// <summary>
	/// Works in two passes: a PhysicalCSet reference first selects that already loaded set as the
	/// base, then named children are parsed into it. Values parsed on top of a referenced set go
	/// into the same instance held in physicalCSet. Returns the base set when it came from a
	/// reference or received a value. Returns null when neither happened or when a lookup threw.
	/// </summary>
	private TAllegroPhysicalRuleSet? LoadSet( XElement rootNode )
	{
		TAllegroPhysicalRuleSet? physicalRuleSet = null;
		try
		{
			foreach (XElement child in rootNode.Elements())
			{
				if (string.Equals(child.Name.LocalName, "reference", StringComparison.OrdinalIgnoreCase))
				{
					var refName = GetNodeAttribute(child, "Name");
					var kind = GetNodeAttribute(child, "Kind");
					if (string.Equals(kind, PhysicalCSetName, StringComparison.OrdinalIgnoreCase))
					{
						physicalRuleSet = physicalCSet[refName];
					}
				}
			}

			var ruleSetData = physicalRuleSet ?? new TAllegroPhysicalRuleSet();
			foreach (XElement child in rootNode.Elements())
			{
				if (string.IsNullOrWhiteSpace(GetNodeAttribute(child, "Name")))
				{
					continue;
				}
				if(ParsePhysicalRule( child, ruleSetData ))
				{
					physicalRuleSet = ruleSetData;
				}
			}
		}
		catch
		{
			return null;
		}

		return physicalRuleSet;
	}

	/// <summary>
	/// Reads Value from the first child and stores it in the list for the attribute name, returning
	/// true only when a number was stored. DIFFP_GATHER_CONTROL keeps the raw colon parts but
	/// returns false, so that attribute alone does not make LoadSet keep a set.
	/// </summary>
	private bool ParsePhysicalRule(XElement node, TAllegroPhysicalRuleSet ruleSet)
	{
		var attributeName = GetNodeAttribute(node, "Name");
		var hasChild = node.Elements().Any();

		if (!hasChild)
		{
			return false;
		}

		var attributeValue = GetNodeAttribute(node.Elements().ElementAt(0), "Value");
		if (string.IsNullOrWhiteSpace(attributeValue))
		{
			return false;
		}

		switch (attributeName.ToUpper())
		{
			case "DIFFP_MIN_SPACE":
				return FillValue(ruleSet.DiffpMinSpace, attributeValue);
			case "DIFFP_PRIMARY_GAP":
				return FillValue(ruleSet.DiffpPrimaryGap, attributeValue);
			case "DIFFP_NECK_GAP":
				return FillValue(ruleSet.DiffpNeckGap, attributeValue);
			case "DIFFP_COUPLED_PLUS":
				return FillValue(ruleSet.DiffpCoupledPlus, attributeValue);
			case "DIFFP_COUPLED_MINUS":
				return FillValue(ruleSet.DiffpCoupledMinus, attributeValue);
			case "DIFFP_UNCOUPLED_LENGTH":
				return FillValue(ruleSet.DiffpUnCoupledLength, attributeValue);
			case "MIN_LINE_WIDTH":
				return FillValue(ruleSet.MinLineWidth, attributeValue);
			case "MAX_LINE_WIDTH":
				return FillValue(ruleSet.MaxLineWidth, attributeValue);
			case "MIN_NECK_WIDTH":
				return FillValue(ruleSet.MinNeckWidth, attributeValue);
			case "DIFFP_GATHER_CONTROL":
				ruleSet.DiffpGatherControl = attributeValue.Split(':').ToList();
				return false;
			case "GATHER_LENGTH_IGNORED":
				return false;
			
			case "MAXIMUM_NECK_LENGTH":
				return FillValue(ruleSet.MaxNeckLength, attributeValue);
			case "DIFFP_PHASE_TOL":
				return FillValue(ruleSet.DiffpPhaseTol, attributeValue);
			default:
				return false;
		}
	}

    /// <summary>
    /// A plain value adds one entry when it converts. A colon list adds one entry per part, with -1
    /// for a part that does not convert, so positions stay aligned with layers. For example, "5::6"
    /// in mils adds 50000, -1 and 60000 and returns true; the method returns false when nothing
    /// converted.
    /// </summary>
    private bool FillValue(List<int> data, string value)
	{
		var result = false;
		if (!value.Contains(':'))
		{
			if (ConvertToValue(value, out int i))
			{
				data.Add( i );
				result = true;
			}
		}
		else
		{
			foreach (string tmp in value.Split(':'))
			{
				if (ConvertToValue( tmp, out int k ))
				{
					data.Add( k );
					result = true;
				}
				else
				{
					data.Add( -1 );
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Seeds a rule with the DEFAULT set's values for the matching net scope. Without a DEFAULT set
	/// the rule is left unchanged.
	/// </summary>
	private void SetClearanceDefaultValues( RT_PCB.IPCB_ClearanceConstraint aRule, bool aSameNet )
	{
		if (clearanceRulesData.TryGetValue(cDefaultClearanceRule, out var ruleSet))
		{
			SetClearanceMatrix(aRule, ruleSet, aSameNet);
		}
	}

	/// <summary>
	/// Single values go straight into the rule, and a value that fails to convert is logged and
	/// skipped. Colon lists are split by signal-layer position and gathered per layer name, leaving
	/// the base cell as it was. For example, "5:6:5" with layers TOP, IN1 and BOTTOM records 50000
	/// for TOP and BOTTOM and 60000 for IN1, in mils. An empty part leaves that layer at the base
	/// value.
	/// </summary>
	private Dictionary<string, ClearanceMatrixData> SetClearanceMatrix(RT_PCB.IPCB_ClearanceConstraint rule, TAllegroSpacingRuleSet ruleSet, bool isSameNet)
	{
		var dataMatrix = isSameNet ? ruleSet.SNClearanceData : ruleSet.DNClearanceData;
		var layerSpecificClearanceValues = new Dictionary<string, ClearanceMatrixData>();
		foreach (RT_PCB.TObjectClearanceId cDR in TAllegroSpacingRuleSet.ObjectClearance)
		{
			foreach (RT_PCB.TObjectClearanceId cDC in TAllegroSpacingRuleSet.ObjectClearance)
			{
				var rawValue = dataMatrix[(int)cDR, (int)cDC];
				if (!string.IsNullOrEmpty(rawValue))
				{
					if (!rawValue.Contains(':')) // colons separate specific layer values
					{
						if (ConvertToValue( rawValue, out var clearanceValue ))
						{
							rule.SetClearance( cDR, cDC, clearanceValue );
						}
						else
						{
							var warnMsg = "Unable to convert " + rawValue + " to clearance value. Skipped.";
							fLogSection.AddLogText( RT_Importer.TLogTextType.eLogTextType_Error, warnMsg );
						}
					}
					else
					{
						// we have layer-specific values so mark the object types involved to be updated later
						var layerClearanceValues = rawValue.Split(':');
						for (var i = 0; i < layerClearanceValues.Length; ++i)
						{
							var nameLayer = signalLayersNames[i];
							var cleanString = layerClearanceValues[i];
							if (ConvertToValue(cleanString, out var value))
							{
								if (!layerSpecificClearanceValues.TryGetValue(nameLayer, out var sameClearanceValueLayerData))
								{
									sameClearanceValueLayerData = new();
									layerSpecificClearanceValues[nameLayer] = sameClearanceValueLayerData;
								}
								sameClearanceValueLayerData.Add( (byte)cDR, (byte)cDC, value );
							}
						}
					}
				}
			}
		}
		return layerSpecificClearanceValues;
	}

	/// <summary>
	/// Resets the unit to mil first. Precision falls back to 2 when numberOfDecimalPlaces is
	/// missing or not an integer, and the unit stays mil when units is missing or unknown.
	/// </summary>
	private void SetUnitValues( XElement? node )
	{
		unitValue = TAllegroMeasureUnit.cUnitMil;
		if (node == null)
		{
			return;
		}

		string att = GetNodeAttribute(node, "numberOfDecimalPlaces");
		if (string.IsNullOrEmpty(att) || !int.TryParse(att, out this.unitPrec))
		{
			unitPrec = 2;
		}

		att = GetNodeAttribute(node, "units");
		if(string.IsNullOrEmpty(att))
		{
			att = "mil";
		}
		if (MeasureUnits.TryGetValue(att.Trim(), out var result))
		{
			unitValue = result;
		}
	}

	/// <summary>
	/// Writes the set's own values over the rule. It then adds layer rules that keep the rule's
	/// name, net scope and first scope, with the set's object types as their second scope.
	/// </summary>
	private void UpdateRule(RT_PCB.IPCB_ClearanceConstraint baseRule, bool isSameNet, TAllegroSpacingRuleSet ruleSet)
	{
		if(baseRule is null)
		{
			return;
		}
		// DefaultScope = <Scope=A + [class(3 items)(2)]> AllLayers([ClassList],ClearanceName [g])
		var oppositeScope = CreateOppositeScope(ruleSet, isSameNet);
		Dictionary<string, ClearanceMatrixData> layerSpecificClearanceValues =
			SetClearanceMatrix(baseRule, ruleSet, isSameNet);
		CreateLayerRule(baseRule.GetState_Name(), ruleSet, baseRule.GetState_NetScope(),
			baseRule.GetState_Scope1Expression(),
			oppositeScope, layerSpecificClearanceValues, baseRule);
	}

	/// <summary>
	/// Reads the layer stack's electrical layers once, at construction, for the thermal updates.
	/// </summary>
	private void CollectElectricalLayers()
	{
		var layerIterator = fIBoard.GetState_LayerStack().Iterator(RT_PCB.TLayerClassID.eLayerClass_Electrical);
		while (layerIterator.Next())
		{
			fElectricalLayers.Add( layerIterator.Layer() );
		}
	}
}

}
