using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Project;
using RT_Library;
using System.Collections.Generic;

namespace Melnotro.Sch.SignalCreator.Model
{
	public enum SignalRange
	{
		eGlobal,
		eLocal,
	}

	/// <summary>
	/// Read-only view of a compiled part instance. Id is the only settable member and can be set
	/// directly or through InitId.
	/// </summary>
	public interface IPartInfo
	{
		Layer3Id Id { get; set; }

		PartFullDesignatorInfo FullDesignatorInfo { get; }

		string Footprint { get; }

		Part Part { get; }

		HierarchyPath HierarchyPath { get; }

		ProjectVariant ProjectVariant { get; }

		bool HasCustomAnnotation { get; }

		string UniqueId { get; }

		bool IsAlternatePart { get; }

		/// <summary>
		/// Index of this part's project variant.
		/// </summary>
		int ProjectVariantIndex { get; }

		string EsdKeyComponentId { get; }

		void InitId();

		IReadOnlyObjectInfoCollection<PinInfo> GetPins();

		IEnumerable<Variation> GetVariations();

		ParameterInfo GetParameter(string parameterName);

		IReadOnlyDictionary<string, ParameterInfo> GetParameters();

		IReadOnlyList<string> GetComponentClasses();

		IPartInfo GetOwnerPart();

		/// <summary>
		/// Returns an enumerable of Part Info items for sub parts only
		/// </summary>
		IEnumerable<PartInfo> GetSubParts();
		/// <summary>
		/// Returns the designator location of this part.
		/// </summary>
		Point GetDesignatorLocation();

		/// <summary>
		/// Gets the source library name of the current instance of the implementation.
		/// </summary>
		/// <returns>The source library name of the current instance of the implementation.</returns>
		string GetSourceLibraryName();

		/// <summary>
		/// Gets the library reference of the current instance of the implementation.
		/// </summary>
		/// <returns>The library reference of the current instance of the implementation.</returns>
		string GetLibraryReference();

		/// <summary>
		/// Gets the library identifier kind of the current instance of the implementation.
		/// </summary>
		/// <returns>The library identifier kind of the current instance of the implementation.</returns>
		TLibIdentifierKind GetLibIdentifierKind();

		/// <summary>
		/// Gets the library identifier of the current instance of the implementation.
		/// </summary>
		/// <returns>The library identifier of the current instance of the implementation.</returns>
		string GetLibraryIdentifier();

		/// <summary>
		/// Gets the design item identifier of the current instance of the implementation.
		/// </summary>
		/// <returns>The design item identifier of the current instance of the implementation.</returns>
		string GetDesignItemId();

		/// <summary>
		/// Gets the symbol reference of the current instance of the implementation.
		/// </summary>
		/// <returns>The symbol reference of the current instance of the implementation.</returns>
		string GetSymbolReference();

		/// <summary>
		/// Gets whether the library name is used by the current instance of the implementation.
		/// </summary>
		bool GetUseLibraryName();

		/// <summary>
		/// Gets whether the database table name is used by the current instance of the implementation.
		/// </summary>
		bool GetUseDbTableName();

		/// <summary>
		/// Gets the database table name of the current instance of the implementation.
		/// </summary>
		string GetDatabaseTableName();

		string GetVaultGuid();

		string GetItemGuid();

		string GetRevisionGuid();

		bool IsValidForComparison();
	}
}
