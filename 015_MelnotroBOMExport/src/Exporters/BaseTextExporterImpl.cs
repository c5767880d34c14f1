/*
 * Writes a BomGrid as delimited text. Any existing output file is deleted first. A header line of
 * column captions is then written, followed by one line per row, with every cell wrapped in double
 * quotes. Subclasses choose the divider and can override EscapeValue to change the text inside the
 * quotes.
 */
using System.Text;

namespace Melnotro.BOM.Export.Exporters;

internal class BaseTextExporterImpl : BomExporterAsyncImpl
{
	private readonly string parameterDivider;

	protected BaseTextExporterImpl(string parameterDivider)
	{
		this.parameterDivider = parameterDivider;
	}

	public override async Task<string[]> ExportAsync()
	{
		var bomGrid = new BomGrid(Manager);

		var outputFile = Configuration.OutputFile;
		// Any failure to delete is reported as FileLockedCannotWriteException, so the exporter
		// never writes over a file it could not remove.
		if (File.Exists(outputFile))
		{
			try
			{
				File.Delete(outputFile);
			}
			catch (Exception)
			{
				throw new FileLockedCannotWriteException(outputFile);
			}
		}

		using var stream = FileUtils.CreateWithDirectories(outputFile);
		using var writer = new StreamWriter(stream, Configuration.Encoding);

		await WriteHeader(writer, bomGrid).ConfigureAwait(false);
		await WriteData(writer, bomGrid).ConfigureAwait(false);

		return [outputFile];
	}

	public override bool SupportsTemplate => false;

	protected virtual string EscapeValue(string value) => value;

	private async Task WriteHeader(TextWriter writer, BomGrid grid)
	{
		var header = new StringBuilder();
		foreach (var column in grid.Columns)
		{
			if (header.Length > 0)
			{
				header.Append(parameterDivider);
			}

			header.Append(column.Caption);
		}

		// The header already ends in CRLF and WriteLineAsync adds its own line ending, so an empty
		// line separates the header from the data.
		await writer.WriteLineAsync(header + "\r\n").ConfigureAwait(false);
	}

	private async Task WriteData(TextWriter writer, BomGrid grid)
	{
		foreach (var row in grid.Rows)
		{
			var rowBuilder = new StringBuilder();
			foreach (var rowValue in row.Values)
			{
				if (rowBuilder.Length > 0)
				{
					rowBuilder.Append(parameterDivider);
				}

				// Quotes are added whatever the value holds; EscapeValue only changes the text
				// between them.
				rowBuilder.Append($"\"{EscapeValue(ConvertFrom<object>.ToString(rowValue.Value))}\"");
			}

			await writer.WriteLineAsync(rowBuilder.ToString()).ConfigureAwait(false);
		}
	}
}
