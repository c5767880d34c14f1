using JetBrains.Annotations;

// ReSharper disable InconsistentNaming
namespace Melnotro.BOM
{
	/// <summary>
	/// Represents BomDocument compare state for the <see cref="IBomRepository" /> items.
	/// </summary>
	[PublicAPI]
	public enum BomCompareState : byte
	{
		/// <summary>
		/// Component is unknown.
		/// </summary>
		Unknown,

		/// <summary>
		/// Component was added.
		/// </summary>
		Added,

		/// <summary>
		/// Component was deleted.
		/// </summary>
		Deleted,

		/// <summary>
		/// Component was changed.
		/// </summary>
		Updated,

		// The states under the names the BOM export's comparison (015) reads them by.
		Add = Added,
		Remove = Deleted,
		Change = Updated,
		Same = Unknown
	}

	/// <summary>
	/// The list of well-known Bom report export modes.
	/// </summary>
	[PublicAPI]
	public enum BomReportMode : byte
	{
		/// <summary>
		/// BOM report export mode is CSV text.
		/// </summary>
		CSV,

		/// <summary>
		/// BOM report export mode is tabbed text.
		/// </summary>
		TabText,

		/// <summary>
		/// BOM report export mode is legacy Excel export routine.
		/// </summary>
		Excel,

		/// <summary>
		/// BOM report export mode is HTML.
		/// </summary>
		HTML,

		/// <summary>
		/// BOM report export mode is XML.
		/// </summary>
		XML,

		/// <summary>
		/// BOM report export mode is Excel automation.
		/// </summary>
		ExcelAutomation,

		/// <summary>
		/// BOM report export mode is Portable Document Format (PDF).
		/// </summary>
		PDF,

		/// <summary>
		/// The output job's default (020): the mode the report was last exported in.
		/// </summary>
		UsePreviousSettings,

		/// <summary>
		/// The output job's (020) name for the Excel workbook its supplier preview writes.
		/// </summary>
		Supliers = Excel
	}

	/// <summary>
	/// The list of well-known BOM report export encoding.
	/// </summary>
	[PublicAPI]
	public enum BomExportEncoding : byte
	{
		/// <summary>
		/// Current system encoding is used for export.
		/// </summary>
		Default,

		/// <summary>
		/// ASCII (7-bit) encoding is used for export.
		/// </summary>
		ASCII,

		/// <summary>
		/// Little-endian UTF-16 encoding is used for export.
		/// </summary>
		Unicode,

		/// <summary>
		/// Big-endian UTF-16 encoding is used for export.
		/// </summary>
		BigEndianUnicode,

		/// <summary>
		/// UTF-7 encoding is used for export.
		/// </summary>
		UTF7,

		/// <summary>
		/// UTF-8 encoding is used for export.
		/// </summary>
		UTF8,

		/// <summary>
		/// UTF-32 encoding is used for export.
		/// </summary>
		UTF32
	}
}
