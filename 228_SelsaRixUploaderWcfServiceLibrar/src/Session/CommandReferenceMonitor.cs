/*
 * A plain per-item record holding an item name, request ids, and success flags for thumbnail, view
 * and general file uploads.
 */
using System.Collections.Generic;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
	public class CommandReferenceMonitor
	{
		public List<string> RequestIds { get; set; } = new List<string>();
		public string ItemName { get; set; }
		public bool ThumbnailsSuccess { get; set; }
		public bool ViewsSuccess { get; set; }
		public bool GeneralFilesSuccess { get; set; }
	}
}
