/*
 * JSON shape for a document's display settings: column widths as whole numbers keyed by string,
 * property aliases as a string map, and a wrap flag. Alignment and row height stay dynamic, so
 * they are kept in whatever form the JSON gives.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SelsaRix.GarmeTia.Models.SelsaRixDocument
{
	public class DisplayFormat
	{
		[JsonProperty("colWidth")]
		public Dictionary<string, long> ColWidth { get; set; }

		[JsonProperty("colAlign")]
		public dynamic ColAlign { get; set; }

		[JsonProperty("rowHeight")]
		public dynamic RowHeight { get; set; }

		[JsonProperty("propertyAlias")]
		public Dictionary<string, string> PropertyAlias { get; set; }

		[JsonProperty("textWrap")]
		public bool TextWrap { get; set; }
	}
}
