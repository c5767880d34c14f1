/*
 * Specializes the catalog upload command by passing every constructor argument unchanged to
 * CommandCatalog, plus the fixed string "CustomObjectDocument" as the last base argument; it adds
 * no behavior of its own.
 */
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models;
using System;
using System.Management;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
	public class CommandCustomObject : CommandCatalog
	{
		public CommandCustomObject(SelsaRixWebService api, UploadConfiguration configuration, UploadDataInfo source, UploadFile[] uploadFiles,
								   System.Action saveDataStatusProvider, string pathToUploaderBackup, CommandReferenceMonitor referenceMonitorItem,
								   Func<UploadFilesRequest, bool> sendFilesProvider, Action<string> removeReferenceMonitor)
								   : base (api, configuration, source, uploadFiles, saveDataStatusProvider, pathToUploaderBackup, referenceMonitorItem, sendFilesProvider, removeReferenceMonitor, "CustomObjectDocument")
		{
		}
	}
}
