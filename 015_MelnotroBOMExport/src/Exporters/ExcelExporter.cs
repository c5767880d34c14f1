/*
 * Excel exporter offering .xls, .xlsx and .xlsm output. It picks the output extension from the
 * template's extension, ignoring case, and maps each template format to its workbook format, so
 * .xltm gives .xlsm.
 */
using Melnotro.BOM.Export.Excel;
using System.IO;

namespace Melnotro.BOM.Export.Exporters;

internal sealed class ExcelExporter(string name, string description, Func<ExcelExporterImplBase> implementationFactory)
	: BomExporter<ExcelExporterImplBase>(name, description, [".xls", ".xlsx", ".xlsm"], false, implementationFactory)
{
	public override string GetOutputFileExtension(IBomExportConfiguration configuration)
	{
		return GetExcelFileExtension(configuration.TemplateFilePath);
	}

	private static string GetExcelFileExtension(string templateFileName)
	{
		switch (Path.GetExtension(templateFileName)?.ToLower())
		{
			case ".xltx":
			case ".xlsx":
				return ".xlsx";
			case ".xltm":
			case ".xlsm":
				return ".xlsm";
			case ".xlt":
			case ".xls":
				return ".xls";
			// A null template path or an unlisted extension gives .xlsx.
			default:
				return ".xlsx";
		}
	}
}
