using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

// ReSharper disable InconsistentNaming

namespace Melnotro.BOM.Schema
{
	/// <summary>
	/// Extensions to <see cref="IBomComponent"/>.
	/// </summary>
	public static class Extensions
	{
		/// <summary>
		/// Returns true if the component is a group.
		/// </summary>
		/// <param name="component">Component.</param>
		/// <returns>True if the component is a group.</returns>
		public static bool IsGroup(this IBomComponent component) => component is IBomGroup;

		/// <summary>
		/// Casts component to <see cref="IBomGroup"/>.
		/// </summary>
		/// <param name="component">Component.</param>
		/// <returns>Component as a group or null if failed.</returns>
		public static IBomGroup AsGroup(this IBomComponent component) => component as IBomGroup;
	}

	/// <summary>
	/// The list of well-known Bom parameter names.
	/// </summary>
	[PublicAPI]
	public static class ParameterName
	{
		/// <summary>
		/// Parameter to show that component was changed during Bom compare.
		/// </summary>
		public const string CompareState = "CompareState";

		/// <summary>
		/// Parameter to show what kind of parameters are different during Bom compare.
		/// </summary>
		public const string CompareDetails = "CompareDetails";

		/// <summary>
		/// Logical designator name.
		/// </summary>
		public const string LogicalDesignator = "LogicalDesignator";

		/// <summary>
		/// Physical designator name.
		/// </summary>
		public const string PhysicalDesignator = "Designator";

		/// <summary>
		/// Physical path name.
		/// </summary>
		public const string PhysicalPath = "PhysicalPath";

		/// <summary>
		/// Unique Id in source schematic.
		/// </summary>
		public const string UniqueId = "UniqueId";

		/// <summary>
		/// Unique Name in source schematic.
		/// </summary>
		public const string UniqueIdName = "UniqueIdName";

		/// <summary>
		/// Unique Path in source schematic.
		/// </summary>
		public const string UniqueIdPath = "UniqueIdPath";

		/// <summary>
		/// Unique Id of the source.
		/// </summary>
		public const string SourceUniqueId = "SourceUniqueId";

		/// <summary>
		/// Full hierarchical path for the source.
		/// </summary>
		public const string SourceHierarchicalPath = "SourceHierarchicalPath";

		/// <summary>
		/// Source designator name.
		/// </summary>
		public const string SourceDesignator = "SourceDesignator";

		/// <summary>
		/// Part type parameter.
		/// </summary>
		public const string PartType = "PartType";

		/// <summary>
		/// Component comment parameter.
		/// </summary>
		public const string Comment = "Comment";

		/// <summary>
		/// Component note parameter.
		/// </summary>
		public const string Note = "Note";

		/// <summary>
		/// Line number parameter name.
		/// </summary>
		public const string LineNumber = "Line #";

		/// <summary>
		/// Library reference parameter name.
		/// </summary>
		public const string LibraryReference = "LibRef";

		/// <summary>
		/// Design item id parameter name.
		/// </summary>
		public const string DesignItemId = "DesignItemId";

		/// <summary>
		/// Source library name.
		/// </summary>
		public const string SourceLibraryName = "SourceLibraryName";

		/// <summary>
		/// Module Assembly.
		/// </summary>
		public const string ModuleAssembly = "ModuleAssembly";

		/// <summary>
		/// Description parameter name.
		/// </summary>
		public const string Description = "Description";

		/// <summary>
		/// Document parameter name.
		/// </summary>
		public const string OwnerDocumentPath = "Document";

		/// <summary>
		/// Source Document parameter name.
		/// </summary>
		public const string SourceDocumentPath = "SourceDocumentPath";

		/// <summary>
		/// Source Document parameter name.
		/// </summary>
		public const string SourceDocumentName = "SourceDocumentName";

		/// <summary>
		/// Project parameter name.
		/// </summary>
		public const string OwnerProjectPath = "Project";

		/// <summary>
		/// Title parameter name.
		/// </summary>
		public const string Title = "Title";

		/// <summary>
		/// Current variant parameter name.
		/// </summary>
		// ReSharper disable once InconsistentNaming
		public const string CurrentVariant = "Variant";

		/// <summary>
		/// Footprint parameter name.
		/// </summary>
		public const string Footprint = "Footprint";

		/// <summary>
		/// SimModel parameter name.
		/// </summary>
		public const string SimModel = "SimModel";

		/// <summary>
		/// Value parameter name.
		/// </summary>
		public const string Value = "Value";

		/// <summary>
		/// Designator x in labels parameter name(mil).
		/// </summary>
		public const string DesignatorX_Mil = "Designator-X(Mil)";

		/// <summary>
		/// Designator x in labels parameter name(mm).
		/// </summary>
		public const string DesignatorX_mm = "Designator-X(mm)";

		/// <summary>
		/// Designator y in labels parameter name(mil).
		/// </summary>
		public const string DesignatorY_Mil = "Designator-Y(Mil)";

		/// <summary>
		/// Designator y in labels parameter name(mm).
		/// </summary>
		public const string DesignatorY_mm = "Designator-Y(mm)";

		/// <summary>
		/// Designator x in reference positions parameter name(mil).
		/// </summary>
		public const string ReferenceLocationX_Mil = "Ref-X(Mil)";

		/// <summary>
		/// Designator x in reference positions parameter name(mm).
		/// </summary>
		public const string ReferenceLocationX_mm = "Ref-X(mm)";

		/// <summary>
		/// Designator y in reference positions parameter name(mil).
		/// </summary>
		public const string ReferenceLocationY_Mil = "Ref-Y(Mil)";

		/// <summary>
		/// Designator y in reference positions parameter name(mm).
		/// </summary>
		public const string ReferenceLocationY_mm = "Ref-Y(mm)";

		/// <summary>
		/// Designator x in center of bounding box parameter name(mil).
		/// </summary>
		public const string CenterLocationX_Mil = "Center-X(Mil)";

		/// <summary>
		/// Designator x in center of bounding box parameter name(mm).
		/// </summary>
		public const string CenterLocationX_mm = "Center-X(mm)";

		/// <summary>
		/// Designator y in center of bounding box parameter name(mil).
		/// </summary>
		public const string CenterLocationY_Mil = "Center-Y(Mil)";

		/// <summary>
		/// Designator y in center of bounding box parameter name(mm).
		/// </summary>
		public const string CenterLocationY_mm = "Center-Y(mm)";

		/// <summary>
		/// Designator x in positions of first pad parameter name(mil).
		/// </summary>
		public const string FirstPadLocationX_Mil = "Pad-X(Mil)";

		/// <summary>
		/// Designator x in positions of first pad parameter name(mm).
		/// </summary>
		public const string FirstPadLocationX_mm = "Pad-X(mm)";

		/// <summary>
		/// Designator y in positions of first pad parameter name(mil).
		/// </summary>
		public const string FirstPadLocationY_Mil = "Pad-Y(Mil)";

		/// <summary>
		/// Designator y in positions of first pad parameter name(mm).
		/// </summary>
		public const string FirstPadLocationY_mm = "Pad-Y(mm)";

		/// <summary>
		/// Row number parameter name.
		/// </summary>
		public const string Index = "Index";

		/// <summary>
		/// Gate count parameter name.
		/// </summary>
		public const string SubPartCount = "Sub-Parts";

		/// <summary>
		/// Gate uniqueNames parameter name.
		/// </summary>
		public const string SubPartsUniqueNames = "SubPartsUniqueNames";

		/// <summary>
		/// Comma separated pin count parameter name.
		/// </summary>
		public const string PinCount = "Pins";

		/// <summary>
		/// Comma separated model count parameter name.
		/// </summary>
		public const string ModelCount = "Models";

		/// <summary>
		/// Component kind parameter name.
		/// </summary>
		public const string ComponentKind = "ComponentKind";

		/// <summary>
		/// Object kind parameter name.
		/// </summary>
		public const string ObjectKind = "ObjectKind";

		/// <summary>
		/// Object kind parameter name in string format (for display purposes).
		/// </summary>
		public const string ObjectKindString = "Object Kind";

		/// <summary>
		/// Quantity parameter name.
		/// </summary>
		public const string Quantity = "Quantity";

		/// <summary>
		/// Price parameter name.
		/// </summary>
		public const string Price = "Price";

		/// <summary>
		/// Layer parameter name.
		/// </summary>
		public const string Layer = "Layer";

		/// <summary>
		/// Rotation parameter name.
		/// </summary>
		public const string Rotation = "Rotation";

		/// <summary>
		/// 3DBody Height parameter name.
		/// </summary>
		public const string Height_Mil = "Height(Mil)";

		/// <summary>
		/// 3DBody Height parameter name.
		/// </summary>
		public const string Height_mm = "Height(mm)";

		/// <summary>
		/// Fitted parameter name.
		/// </summary>
		public const string Fitted = "Fitted";

		/// <summary>
		/// Length parameter name.
		/// </summary>
		public const string Length = "Length";

		/// <summary>
		/// Alternative Group name parameter name.
		/// </summary>
		public const string AlternativeGroupName = "Alternative Group Name";

		/// <summary>
		/// VaultGUID parameter name.
		/// </summary>
		public const string VaultGuid = "VaultGUID";

		/// <summary>
		/// ItemGUID parameter name.
		/// </summary>
		public const string ItemGuid = "ItemGUID";

		/// <summary>
		/// RevisionGUID parameter name.
		/// </summary>
		public const string RevisionGuid = "RevisionGUID";

		// The ActiveBOM server's (004) names for the three above.
		public const string VaultGUID = VaultGuid;
		public const string ItemGUID = ItemGuid;
		public const string RevisionGUID = RevisionGuid;

		/// <summary>
		/// Item ID parameter name.
		/// </summary>
		public const string ItemId = "Item ID";

		/// <summary>
		/// Revision parameter name.
		/// </summary>
		public const string Revision = "Revision";

		/// <summary>
		/// RevisionId parameter name.
		/// </summary>
		public const string RevisionId = "Revision ID";

		/// <summary>
		/// Revision state parameter name.
		/// </summary>
		public const string RevisionState = "Revision State";

		/// <summary>
		/// Revision status parameter name.
		/// </summary>
		public const string RevisionStatus = "Revision Status";

		/// <summary>
		/// Revision applicability parameter name.
		/// </summary>
		public const string RevisionApplicability = "Revision Applicability";

		/// <summary>
		/// Revision applicability note parameter name.
		/// </summary>
		public const string RevisionNote = "Revision Note";
		
		/// <summary>
		/// ComponentType parameter name.
		/// </summary>
		public const string ComponentType = "ComponentType";

		/// <summary>
		/// Folder parameter name.
		/// </summary>
		public const string Folder = "Folder";

		/// <summary>
		/// TargetPrice parameter name.
		/// </summary>
		public const string TargetPrice = "TargetPrice";

		/// <summary>
		/// ItemType parameter name.
		/// </summary>
		public const string ItemType = "ItemType";

		/// <summary>
		/// Status parameter name.
		/// </summary>
		public const string Status = "Status";

		/// <summary>
		/// BOM Status parameter name.
		/// </summary>
		public const string BomStatus = "BOM Status";

		/// <summary>
		/// BOM Status Details parameter name.
		/// </summary>
		public const string BomStatusDetails = "BOM Status Details";

		/// <summary>
		/// Total price parameter name.
		/// </summary>
		public const string TotalPrice = "Total Price";
		
		/// <summary>
		/// DigiKey part number.
		/// </summary>
		public const string DigiKeyPartNumber = "DigiKeyPartNumber";

		//** Methods **//

		/// <summary>
		/// Generates parameter name for specified variant.
		/// </summary>
		/// <param name="parameterName">Parameter name.</param>
		/// <param name="variantName">Variant name.</param>
		/// <returns>Variant parameter name.</returns>
		public static string ForVariant(string parameterName, string variantName)
		{
			// Both null and empty variant names mean the base variant, so the plain parameter name
			// comes back unchanged.
			if (string.IsNullOrEmpty(variantName))
				return parameterName;

			// The variant is joined with '@', so for example "Quantity" and variant "A" give
			// "Quantity@A". The variant name is not escaped, so a name that already holds '@'
			// gives an ambiguous result.
			return parameterName + "@" + variantName;
		}

		/// <summary>
		/// Modifies a parameter name to be compatible with the supplied variants.
		/// </summary>
		/// <remarks>The source parameter name should be specific to a single variant, i.e. "Quantity@A" is valid.</remarks>
		/// <param name="parameterName">Parameter name.</param>
		/// <param name="variantNames">Variant names</param>
		/// <returns>An enumerable of compatible variant parameter names.</returns>
		public static IEnumerable<string> ForVariants(string parameterName, IEnumerable<string> variantNames) =>
			variantNames.Select(variantName => ForVariant(parameterName?.Split('@')[0], variantName));

		/// <summary>
		/// Generates quantity parameter name for specified variant.
		/// </summary>
		/// <param name="variantName">Variant name.</param>
		/// <returns>Variant quantity parameter name.</returns>
		public static string QuantityForVariant(string variantName) => ForVariant(Quantity, variantName);

		/// <summary>
		/// Generates price parameter name for specified variant.
		/// </summary>
		/// <param name="variantName">Variant name.</param>
		/// <returns>Variant price parameter name.</returns>
		public static string PriceForVariant(string variantName) => ForVariant(Price, variantName);

		/// <summary>
		/// Try extract number suffix from checked string
		/// </summary>
		/// <param name="baseString">base string</param>
		/// <param name="checkedString">checked string</param>
		/// <returns>number suffix value or null</returns>
		public static uint? TryExtractNumberSuffix(string baseString, string checkedString)
		{
			// A null checked string becomes empty, so it fails the prefix test below unless
			// baseString is itself empty.
			checkedString = checkedString ?? string.Empty;

			// The prefix match ignores case, so "supplier 2" matches the base "Supplier". A null
			// baseString throws here.
			if (!checkedString.StartsWith(baseString, StringComparison.OrdinalIgnoreCase))
				return null;

			// Whatever follows the prefix is trimmed and must parse as a uint. For example,
			// "Supplier Stock 3" against "Supplier Stock" gives 3, while a bare "Supplier Stock"
			// or "Supplier Stock -1" gives null.
			if (!uint.TryParse(checkedString.Substring(baseString.Length).Trim(), out var result))
				return null;

			// The suffix is returned exactly as written in the name, and it is not turned back
			// into a 0-based index.
			return result;
		}
        
		/// <summary>
		/// Provides names for supplier and supplier origin parameters.
		/// </summary>
		[PublicAPI]
		public static class Supplier
		{
			/// <summary>
			/// Supplier name.
			/// </summary>
			public const string SupplierName = "Supplier";

			/// <summary>
			/// Supplier part number.
			/// </summary>
			public const string SupplierPartNumber = "Supplier Part Number";

			/// <summary>
			/// Supplier stock.
			/// </summary>
			public const string SupplierStock = "Supplier Stock";

			/// <summary>
			/// Supplier unit unitPrice.
			/// </summary>
			public const string SupplierUnitPrice = "Supplier Unit Price";

			/// <summary>
			/// Supplier subtotal unitPrice.
			/// </summary>
			public const string SupplierSubtotal = "Supplier Subtotal";

			/// <summary>
			/// Supplier subtotal per board.
			/// </summary>
			public const string SupplierSubtotalPerBoard = "Supplier Subtotal per Board";

			/// <summary>
			/// Supplier order quantity.
			/// </summary>
			public const string SupplierOrderQty = "Supplier Order Qty";

			/// <summary>
			/// Supplier unit price currency.
			/// </summary>
			public const string SupplierCurrency = "Supplier Currency";

			/// <summary>
			/// Supplier packaging.
			/// </summary>
			public const string SupplierPackaging = "Supplier Packaging";

			/// <summary>
			/// Supplier type.
			/// </summary>
			public const string SupplierType = "Supplier Type";

			/// <summary>
			/// Supplier provider name.
			/// </summary>
			public const string SupplierProviderName = "Supplier Provider Name";

			/// <summary>
			/// Supplier provider guid.
			/// </summary>
			public const string SupplierProviderGuid = "Supplier Provider Guid";

			//*** Methods ***///

			/// <summary>
			/// Provides name for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed name</returns>
			public static string Name(int supplierIndex = 0) => $"{SupplierName} {supplierIndex + 1}";

			/// <summary>
			/// Provides part number for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed part number</returns>
			public static string PartNumber(int supplierIndex = 0) => $"{SupplierPartNumber} {supplierIndex + 1}";

			/// <summary>
			/// Provides unit unitPrice for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed unit unitPrice</returns>
			/// <remarks>-1 is a reserved index for the DigiKey subscription parameters</remarks>
			public static string UnitPrice(int supplierIndex) =>
				supplierIndex == -1
					? "DigiKey Unit Price"
					: $"{SupplierUnitPrice} {supplierIndex + 1}";

			/// <summary>
			/// Provides subtotal for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed unit subtotal</returns>
			/// <remarks>-1 is a reserved index for the DigiKey subscription parameters</remarks>
			public static string Subtotal(int supplierIndex) =>
				supplierIndex == -1
					? "DigiKey Subtotal"
					: $"{SupplierSubtotal} {supplierIndex + 1}";

			/// <summary>
			/// Provides subtotal per board for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed unit subtotal per board</returns>
			/// <remarks>-1 is a reserved index for the DigiKey subscription parameters</remarks>
			public static string SubtotalPerBoard(int supplierIndex) =>
				supplierIndex == -1
					? "DigiKey Subtotal per Board"
					: $"{SupplierSubtotalPerBoard} {supplierIndex + 1}";

			/// <summary>
			/// Provides unit price currency for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed unit price currency</returns>
			/// <remarks>-1 is a reserved index for the DigiKey subscription parameters</remarks>
			public static string Currency(int supplierIndex) =>
				supplierIndex == -1
					? "DigiKey Currency"
					: $"{SupplierCurrency} {supplierIndex + 1}";

			/// <summary>
			/// Provides stock for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed stock</returns>
			/// <remarks>-1 is a reserved index for the DigiKey subscription parameters</remarks>
			public static string Stock(int supplierIndex) =>
				supplierIndex == -1
					? "DigiKey Stock"
					: $"{SupplierStock} {supplierIndex + 1}";

			/// <summary>
			/// Provides order quantity for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed order quantity</returns>
			/// <remarks>-1 is a reserved index for the DigiKey subscription parameters</remarks>
			public static string OrderQuantity(int supplierIndex) =>
				supplierIndex == -1
					? "DigiKey Order Qty"
					: $"{SupplierOrderQty} {supplierIndex + 1}";

			/// <summary>
			/// Provides packaging for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed packaging</returns>
			/// <remarks>-1 is a reserved index for the DigiKey subscription parameters</remarks>
			public static string Packaging(int supplierIndex) =>
				supplierIndex == -1
					? "DigiKey Packaging"
					: $"{SupplierPackaging} {supplierIndex + 1}";

			/// <summary>
			/// Provides type for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed type</returns>
			/// <remarks>-1 is a reserved index for the DigiKey subscription parameters</remarks>
			public static string Type(int supplierIndex) =>
				supplierIndex == -1
					? "DigiKey Type"
					: $"{SupplierType} {supplierIndex + 1}";

			/// <summary>
			/// Provides provider name for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed provider name</returns>
			/// <remarks>-1 is a reserved index for the DigiKey subscription parameters</remarks>
			public static string ProviderName(int supplierIndex) =>
				supplierIndex == -1
					? "DigiKey Provider Name"
					: $"{SupplierProviderName} {supplierIndex + 1}";

			/// <summary>
			/// Provides provider guid for the N supplier.
			/// </summary>
			/// <param name="supplierIndex">supplier index (0-based)</param>
			/// <returns>indexed provider guid</returns>
			/// <remarks>-1 is a reserved index for the DigiKey subscription parameters</remarks>
			public static string ProviderGuid(int supplierIndex) =>
				supplierIndex == -1
					? "DigiKey Provider Guid"
					: $"{SupplierProviderGuid} {supplierIndex + 1}";

			/// <summary>
			/// Is parameter a supplier stock.
			/// </summary>
			/// <remarks>Supplier Stock 1, Supplier Stock DigiKeySubscription</remarks>
			public static bool IsSupplierStockParameter(string parameterName) =>
				parameterName.StartsWith(SupplierStock, StringComparison.OrdinalIgnoreCase);

			/// <summary>
			/// Is parameter a supplier parameter.
			/// </summary>
			/// <returns>True if this is a supplier parameter, otherwise false.</returns>
			public static bool IsSupplierParameter(string parameterName) =>
				Parameters.Any(baseName => TryExtractNumberSuffix(baseName, parameterName) != null);

			/// <summary>
			/// Returns true if the parameter name is supplier name or supplier part number
			/// </summary>
			/// <param name="parameterName">Parameter name.</param>
			/// <returns>True if parameter name is supplier name or supplier part number, otherwise false.</returns>
			public static bool IsSupplierNameOrPartNumberParameter(string parameterName) =>
				NameAndPartNumberParameters.Any(baseName => TryExtractNumberSuffix(baseName, parameterName) != null);

			//*** Restricted part (do not call from LiteDB through reflection) ***///
			private static HashSet<string> Parameters { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
			{
				SupplierName,
				SupplierPartNumber,
				SupplierStock,
				SupplierUnitPrice,
				SupplierSubtotal,
				SupplierSubtotalPerBoard,
				SupplierOrderQty,
				SupplierCurrency,
				SupplierPackaging,
				SupplierType,
				SupplierProviderName,
				SupplierProviderGuid
			};

			/// <summary>
			/// Only the name and part-number bases are listed, so the suffix test also accepts
			/// "Supplier Part Number 2" through the longer base, and matches "Supplier 1" only
			/// through the "Supplier" base.
			/// </summary>
			private static HashSet<string> NameAndPartNumberParameters { get; } =
				new HashSet<string>(StringComparer.OrdinalIgnoreCase)
				{
					SupplierName,
					SupplierPartNumber
				};
		}

		/// <summary>
		/// Provides names for manufacturer parameters.
		/// </summary>
		[PublicAPI]
		public static class Manufacturer
		{
			/// <summary>
			/// Manufacturer name.
			/// </summary>
			public const string ManufacturerName = "Manufacturer";

			/// <summary>
			/// Manufacturer part number.
			/// </summary>
			public const string ManufacturerPartNumber = "Manufacturer Part Number";

			/// <summary>
			/// Manufacturer lifecycle.
			/// </summary>
			public const string ManufacturerLifecycle = "Manufacturer Lifecycle";

			/// <summary>
			/// Manufacturer packaging.
			/// </summary>
			public const string ManufacturerPackaging = "Manufacturer Packaging";
			
			/// <summary>
			/// Manufacturer AlnevioId.
			/// </summary>
			public const string ManufacturerAlnevioId = "Manufacturer AlnevioId";
			
			//*** Methods ***///
			/// <summary>
			/// Provides name for the N manufacturer.
			/// </summary>
			/// <param name="manufacturerIndex">manufacturer index (0-based)</param>
			/// <returns>indexed name</returns>
			public static string Name(int manufacturerIndex = 0) =>
				manufacturerIndex == -1
					? "DigiKey Manufacturer"
					: $"{ManufacturerName} {manufacturerIndex + 1}";

			/// <summary>
			/// Provides part number for the N manufacturer.
			/// </summary>
			/// <param name="manufacturerIndex">manufacturer index (0-based)</param>
			/// <returns>indexed part number</returns>
			public static string PartNumber(int manufacturerIndex = 0) =>
				manufacturerIndex == -1
					? "DigiKey Manufacturer Part Number"
					: $"{ManufacturerPartNumber} {manufacturerIndex + 1}";

			/// <summary>
			/// Provides lifecycle for the N manufacturer.
			/// </summary>
			/// <param name="manufacturerIndex">manufacturer index (0-based)</param>
			/// <returns>indexed lifecycle</returns>
			public static string Lifecycle(int manufacturerIndex) =>
				manufacturerIndex == -1
					? "DigiKey Manufacturer Lifecycle"
					: $"{ManufacturerLifecycle} {manufacturerIndex + 1}";

			/// <summary>
			/// Provides packaging for the N manufacturer.
			/// </summary>
			/// <param name="manufacturerIndex">manufacturer index (0-based)</param>
			/// <returns>indexed packaging</returns>
			public static string Packaging(int manufacturerIndex) =>
				manufacturerIndex == -1
					? "DigiKey Manufacturer Packaging"
					: $"{ManufacturerPackaging} {manufacturerIndex + 1}";
			/// <summary>
			/// Provides alnevioId for the N manufacturer.
			/// </summary>
			/// <param name="manufacturerIndex">manufacturer index (0-based)</param>
			/// <returns>indexed alnevioId</returns>
			public static string AlnevioId(int manufacturerIndex) =>
				manufacturerIndex == -1
					? "DigiKey Manufacturer AlnevioId"
					: $"{ManufacturerAlnevioId} {manufacturerIndex + 1}";
			
			/// <summary>
			/// Provides name for the M solution and N manufacturer for that solution.
			/// </summary>
			/// <param name="solutionIndex">solution index (0-based)</param>
			/// <param name="suppliersPerSolution">number of suppliers per solution</param>
			/// <returns>indexed name</returns>
			public static string Name(int solutionIndex, int suppliersPerSolution) =>
				solutionIndex == -1
					? "DigiKey Manufacturer"
					: $"{ManufacturerName} {(solutionIndex * Math.Max(1, suppliersPerSolution) + 1)}";

			/// <summary>
			/// Provides part number for the M solution and N manufacturer for that solution.
			/// </summary>
			/// <param name="solutionIndex">solution index (0-based)</param>
			/// <param name="suppliersPerSolution">number of suppliers per solution</param>
			/// <returns>indexed part number</returns>
			public static string PartNumber(int solutionIndex, int suppliersPerSolution) =>
				solutionIndex == -1
					? "DigiKey Manufacturer Part Number"
					: $"{ManufacturerPartNumber} {(solutionIndex * Math.Max(1, suppliersPerSolution) + 1)}";

			/// <summary>
			/// Provides lifecycle for the M solution and N manufacturer for that solution.
			/// </summary>
			/// <param name="solutionIndex">solution index (0-based)</param>
			/// <param name="suppliersPerSolution">number of suppliers per solution</param>
			/// <returns>indexed lifecycle</returns>
			public static string Lifecycle(int solutionIndex, int suppliersPerSolution) =>
				solutionIndex == -1
					? "DigiKey Manufacturer Lifecycle"
					: $"{ManufacturerLifecycle} {(solutionIndex * Math.Max(1, suppliersPerSolution) + 1)}";

			/// <summary>
			/// Provides packaging for the M solution and N manufacturer for that solution.
			/// </summary>
			/// <param name="solutionIndex">solution index (0-based)</param>
			/// <param name="suppliersPerSolution">number of suppliers per solution</param>
			/// <returns>indexed packaging</returns>
			public static string Packaging(int solutionIndex, int suppliersPerSolution) =>
				solutionIndex == -1
					? "DigiKey Manufacturer Packaging"
					: $"{ManufacturerPackaging} {(solutionIndex * Math.Max(1, suppliersPerSolution) + 1)}";

			/// <summary>
			/// Returns true if the parameter name is manufacturer parameter.
			/// </summary>
			/// <param name="name">Parameter name.</param>
			/// <returns>True if parameter name is manufacturer parameter, otherwise false.</returns>
			public static bool IsManufacturerParameter(string name) =>
				Parameters.Any(baseName => TryExtractNumberSuffix(baseName, name) != null);

			/// <summary>
			/// Returns true if the parameter name is manufacturer name or manufacturer part number
			/// </summary>
			/// <param name="name">Parameter name.</param>
			/// <returns>True if parameter name is manufacturer name or manufacturer part number, otherwise false.</returns>
			public static bool IsManufacturerNameOrPartNumberParameter(string name) =>
				NameAndPartNumberParameters.Any(baseName => TryExtractNumberSuffix(baseName, name) != null);
			//*** Restricted part (do not call from LiteDB through reflection) ***///
			private static HashSet<string> Parameters { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
			{
				ManufacturerName,
				ManufacturerPartNumber,
				ManufacturerLifecycle,
				ManufacturerPackaging,
				ManufacturerAlnevioId
			};

			/// <summary>
			/// Same rule as the full Parameters set but limited to name and part number. The suffix
			/// must be a number, so the DigiKey-prefixed names produced for index -1 never match.
			/// </summary>
			private static HashSet<string> NameAndPartNumberParameters { get; } =
				new HashSet<string>(StringComparer.OrdinalIgnoreCase)
				{
					ManufacturerName,
					ManufacturerPartNumber
				};
		}

		/// <summary>
		/// Provides additional names for the part extra data.
		/// </summary>
		[PublicAPI]
		public static class PartExtraData
		{
			//*** Methods ***///
			/// <summary>
			/// Provides name for the manufacturer.
			/// </summary>
			/// <param name="name">parameter name</param>
			/// <param name="manufacturerIndex">manufacturer index (0-based)</param>
			/// <returns>indexed name</returns>
			public static string Name(string name, int manufacturerIndex) =>
				manufacturerIndex == -1
					? name
					: $"{name} {manufacturerIndex + 1}";

			/// <summary>
			/// Provides name for the M solution and N manufacturer for that solution.
			/// </summary>
			/// <param name="name">parameter name</param>
			/// <param name="solutionIndex">solution index (0-based)</param>
			/// <param name="suppliersPerSolution">number of suppliers per solution</param>
			/// <returns>indexed name</returns>
			public static string Name(string name, int solutionIndex, int suppliersPerSolution) =>
				solutionIndex == -1
					? name
					: $"{name} {(solutionIndex * Math.Max(1, suppliersPerSolution) + 1)}";
		}

		/// <summary>
		/// Provides designator names for an entities.
		/// </summary>
		[PublicAPI]
		public static class Designator
		{
			/// <summary>
			/// Logical designator name.
			/// </summary>
			/// <Note>Having a LogicalDesignator paramater by default is deprecated. Users should be instructed to go into settings, and add the logical designator column
			/// as a parameter to see this behaviour.</Note>
			/// <remarks>Until we eventually remove this parameter from existing repos, the open views... you might want to use this logic in BomDocument.OnSchematicChange
			/// ...not to override for groups.</remarks>
			public const string LogicalDesignator = "LogicalDesignator";

			/// <summary>
			/// Physical designator name.
			/// </summary>
			public const string PhysicalDesignator = "Designator";

			/// <summary>
			/// Module designator name.
			/// </summary>
			public const string ModuleDesignator = "ModuleDesignator";

			/// <summary>
			/// Returns true if the parameter name is a designator parameter name.
			/// </summary>
			/// <param name="parameterName">Parameter name.</param>
			/// <returns>True if parameter name is a designator parameter name, otherwise false.</returns>
			public static bool IsDesignatorParameter(string parameterName) => Parameters.Contains(parameterName);

			//*** Restricted part (do not call from LiteDB through reflection) ***///
			/// <summary>
			/// Known designator parameters.
			/// </summary>
			public static HashSet<string> Parameters { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
			{
				LogicalDesignator,
				PhysicalDesignator,
				ModuleDesignator
			};
		}

		/// <summary>
		/// Provides manual manageable extra parameter names.
		/// </summary>
		[PublicAPI]
		public static class Manual
		{
			/// <summary>
			/// Manual managed.
			/// </summary>
			public const string ExtraManaged = "Extra-Managed";

			/// <summary>
			/// Manual reserved.
			/// </summary>
			public const string ExtraReserved = "Extra-Reserved";

			/// <summary>
			/// Manual placeholder.
			/// </summary>
			public const string ExtraPlaceHolder = "Extra-Place Holder";

			/// <summary>
			/// Manual process.
			/// </summary>
			public const string ExtraProcess = "Extra-Process";

			/// <summary>
			/// Manual row.
			/// </summary>
			public const string ExtraRow = "Extra-Row";

			/// <summary>
			/// Returns true if the parameter name is a manual parameter name.
			/// </summary>
			/// <param name="parameterName">Parameter name.</param>
			/// <returns>True if parameter name is a manual parameter name, otherwise false.</returns>
			public static bool IsManualParameter(string parameterName) => Parameters.Contains(parameterName);

			//*** Restricted part (do not call from LiteDB through reflection) ***///
			/// <summary>
			/// Known manual managed parameters.
			/// </summary>
			public static HashSet<string> Parameters { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
			{
				ExtraManaged,
				ExtraReserved,
				ExtraPlaceHolder,
				ExtraProcess,
				ExtraRow
			};
		}

		/// <summary>
		/// Parameters with special behavior.
		/// </summary>
		[PublicAPI]
		public static class SpecialValues
		{
			/// <summary>
			/// As required is a special parameter value which represents
			/// parameters that do not have a final value but as part of the process
			/// it will be resolved. Example of this could be during manufacturing,
			/// and during that process the value will be updated.
			/// </summary>
			public const string AsRequiredParameterValue = "As Required";
		}

		/// <summary>
		/// System parameters.
		/// </summary>
		[PublicAPI]
		public static class System
		{
			/// <summary>
			/// Row number.
			/// </summary>
			public const string RowNumber = "#";

			/// <summary>
			/// Component unique id.
			/// </summary>
			public const string Id = "%ID%";

			/// <summary>
			/// Component parent id.
			/// </summary>
			public const string ParentId = "%PARENTID%";

			/// <summary>
			/// Component catalog id.
			/// </summary>
			public const string CatalogId = "%CATALOGID%";

			/// <summary>
			/// Component catalog item id.
			/// </summary>
			public const string CatalogItemId = "%CATALOGITEMUNIQUEID%";
		}

		/// <summary>
		/// Provides names for totals.
		/// </summary>
		[PublicAPI]
		public static class Totals
		{
			/// <summary>
			/// TotalQuantity parameter name.
			/// </summary>
			public const string TotalQuantity = "TotalQuantity";

			/// <summary>
			/// TotalRows parameter name.
			/// </summary>
			public const string TotalRows = "TotalRows";

			/// <summary>
			/// ActualPrice parameter name.
			/// </summary>
			public const string ActualPriceTotal = "ActualPriceTotal";

			/// <summary>
			/// ActualPricePerBoard parameter name.
			/// </summary>
			public const string ActualPricePerBoard = "ActualPricePerBoard";

			/// <summary>
			/// TargetPrice parameter name.
			/// </summary>
			public const string TargetPriceTotal = "TargetPriceTotal";

			/// <summary>
			/// TargetPricePerBoard parameter name.
			/// </summary>
			public const string TargetPricePerBoard = "TargetPricePerBoard";

			/// <summary>
			/// ProjectRevisionNumber parameter name.
			/// </summary>
			public const string VcsProjectRevisionNumber = "VersionControl_ProjFolderRevNumber";

			/// <summary>
			/// Version control: version number for current revision.
			/// </summary>
			public const string VcsRevisionNumber = "VersionControl_RevNumber";
		}
	}
}
