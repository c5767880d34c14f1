/*
 * Comma-separated variant of the text exporter that doubles embedded double quotes, so the text
 * a"b is written as "a""b".
 */
namespace Melnotro.BOM.Export.Exporters;

internal sealed class CsvExporterImpl : BaseTextExporterImpl
{
	public CsvExporterImpl() : base(",")
	{
	}

	protected override string EscapeValue(string value)
	{
		const string Quotes = "\"";
		if (value is null)
		{
			return base.EscapeValue(value);
		}

		if (value.Contains(Quotes))
		{
			return value.Replace(Quotes, Quotes + Quotes);
		}

		return base.EscapeValue(value);
	}
}
