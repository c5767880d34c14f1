/*
 * Polls for a file through the file and thread wrappers, so tests can replace the disk and
 * sleeping.
 */
using System;
using Workflow.EDA.Wrappers;

namespace Workflow.EDA {
	public interface IFileUtils {
		bool WaitForFile(string fileUri, int retryCount, TimeSpan timeout);
		bool FileExists(string fileUri);
	}

	public class FileUtils : IFileUtils
	{
		private readonly IFileWrapper fileWrapper;
		private readonly IThreadWrapper threadWrapper;

		public FileUtils(IFileWrapper fileWrapper, IThreadWrapper threadWrapper)
        {
            this.fileWrapper = fileWrapper;
            this.threadWrapper = threadWrapper;
        }

		public bool WaitForFile(string fileUri, int retryCount, TimeSpan timeout) {
			// Checks retryCount times and sleeps after each miss. For example, retryCount 3 with a
			// 1 s timeout gives false after about 3 s; with 0 it gives false without checking.
			for (var i = 0; i < retryCount; i++) {
				if (FileExists(fileUri)) return true;
				threadWrapper.Sleep(timeout);
			}

			return false;
		}

		public bool FileExists(string fileUri) {
			return fileWrapper.Exists(fileUri);
		}
	}
}
