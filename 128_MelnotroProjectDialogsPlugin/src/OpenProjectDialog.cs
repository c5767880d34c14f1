/*
 * Exposes two open-project entry points that return the same project details through out
 * parameters. Both forward to DoRun: Run discards the final history flag, and Run2 returns it as
 * argNeedLoadHistory.
 */
using System.Runtime.InteropServices;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal partial class OpenProjectDialog : IOpenProjectDialog
	{
		/// <summary>
		/// The last DoRun output goes to a discard, so callers of Run never learn whether history
		/// needs loading.
		/// </summary>
		public bool Run(
			string argFocusedCategory,
			out string argDocumentPath,
			out string argVCSProjectFileName,
			out string argManagedProjectGUID,
			out string argSubjectGUID,
			out string argServerGUID,
			out string argDocumentKind,
			out string argProjectRepositoryPath,
			out string argWorkingCopyDir,
			out RT_VcsInterfaces.IVcsDesignVault argVcsDesignVault,
			out RT_CommonInterfaces.IInterfaces argProjectParameters,
			out Rt_EDMS.TManagedProjectSource argProjectSource)
		{
			return DoRun(
				argFocusedCategory,
				out argDocumentPath,
				out argVCSProjectFileName,
				out argManagedProjectGUID,
				out argSubjectGUID,
				out argServerGUID,
				out argDocumentKind,
				out argProjectRepositoryPath,
				out argWorkingCopyDir,
				out argVcsDesignVault,
				out argProjectParameters,
				out argProjectSource,
				out _);
		}

		/// <summary>
		/// Gives the same outputs as Run plus argNeedLoadHistory, taken straight from DoRun. The
		/// arguments must follow DoRun's parameter order, because every value is a positional out
		/// argument.
		/// </summary>
		public bool Run2(
			string argFocusedCategory, out string argDocumentPath,
			out string argVCSProjectFileName, out string argManagedProjectGUID,
			out string argSubjectGUID,
			out string argServerGUID,
			out string argDocumentKind,
			out string argProjectRepositoryPath,
			out string argWorkingCopyDir,
			out RT_VcsInterfaces.IVcsDesignVault argVcsDesignVault,
			out RT_CommonInterfaces.IInterfaces argProjectParameters,
			out Rt_EDMS.TManagedProjectSource argProjectSource,
			out bool argNeedLoadHistory)
		{
			return DoRun(argFocusedCategory, out argDocumentPath, out argVCSProjectFileName,
				out argManagedProjectGUID, out argSubjectGUID, out argServerGUID, out argDocumentKind,
				out argProjectRepositoryPath, out argWorkingCopyDir, out argVcsDesignVault,
				out argProjectParameters, out argProjectSource, out argNeedLoadHistory);
		}
	}
}
