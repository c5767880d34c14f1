/*
 * Upload session reply: the URL that chunks are sent to and deleted through, its expiry time, and
 * the byte ranges still expected.
 */
namespace SelsaRix.UploaderStorage.OneDrive.Models
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;

	public class OneDriveUploadSession
	{
		[JsonProperty("uploadUrl")]
		public string UploadUrl { get; set; }

		[JsonProperty("expirationDateTime")]
		public DateTime ExpirationDateTime { get; set; }

		[JsonProperty("nextExpectedRanges")]
		public List<string> NextExpectedRanges { get; set; }
	}
}
