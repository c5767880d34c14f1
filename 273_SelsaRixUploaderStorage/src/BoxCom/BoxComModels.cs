namespace SelsaRix.UploaderStorage.BoxCom
{
	using System.Collections.Generic;
	using Newtonsoft.Json;

	/// <summary>A file or folder of the Box content API.</summary>
	public class BoxComItem
	{
		[JsonProperty("type")]
		public BoxComItemType Type { get; set; }

		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }
	}

	/// <summary>A list of items ("entries") as folder listings and uploads answer it.</summary>
	public class BoxComItemCollection
	{
		[JsonProperty("total_count")]
		public int TotalCount { get; set; }

		[JsonProperty("entries")]
		public List<BoxComItem> Entries { get; set; }
	}

	/// <summary>A chunked upload session: the parts are sent PartSize bytes each.</summary>
	public class BoxComSession
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("total_parts")]
		public int TotalParts { get; set; }

		[JsonProperty("part_size")]
		public int PartSize { get; set; }
	}

	/// <summary>One uploaded part of a session, as the commit lists it back.</summary>
	public class BoxComSessionPart
	{
		[JsonProperty("part_id")]
		public string PartId { get; set; }

		[JsonProperty("offset")]
		public long Offset { get; set; }

		[JsonProperty("size")]
		public long Size { get; set; }

		[JsonProperty("sha1")]
		public string Sha1 { get; set; }
	}

	internal class BoxComSessionPartResponse
	{
		[JsonProperty("part")]
		public BoxComSessionPart Part { get; set; }
	}
}
